/*
 * Configures the Brand settlement map in its constructor: map file, background, music, level, six
 * atlases and one lava parallax layer. It then fills the loot list and creates two text events.
 * The loot and both events repeat those of Brand_field, including the bnd1 and bnd2 save names;
 * only the map file and save key differ.
 */
using UnityEngine;

public class Brand_settlement:PlanetMap
{
	
	public Brand_settlement()
	{
		backgroundstring = "brandbg";
		mapToGenerate = "brand_settlement.tmx";
		musicString = "planet_brand";
		level = "brand_lab";
		this.setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/","tileset_lava");
		this.setAtlasesToUse("Atlases/","images_planetItems");
		this.setAtlasesToUse("Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/","humanparallax");
		this.setAtlasesToUse("Atlases/","images_stationsitems");
		
		ParallaxNode theLava = new ParallaxNode("brandpara", true, false, false, 0f, 1f, false, 0f);
		// startY is set from half the screen height plus 116. A 640-high screen gives -320 + 116 =
		// -204.
		theLava.startY = -Futile.screen.halfHeight +116;
		parallaxLayers.addNodeToManager(theLava);
		
		
		saveString = "brand_settlement";
		planetString = "planet_lava_medium";
		stationString = "";
		
		
		
		// Thirteen entries, four each of ammo and healthpack, then five distinct drops.
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("drop_shrapgun");
		lootList.Add("drop_klaatulegs");
		lootList.Add("drop_klaatuchest");
		lootList.Add("drop_klaatuhelmet");
		lootList.Add("drop_healthpack20");
		// events starts as a new list, so it holds exactly the two events added below.
		this.events = new System.Collections.Generic.List<CRevent>();
		
		CRevent firstevent = new CRevent();
		firstevent.isTextEvent = true;
		firstevent.eventTitle = "Lava Pool";
		firstevent.numberOfOptions = 1;
		firstevent.eventText = "Our silly ship computer did a silly thing and landed our ship into a lava puddle, dealing 50 damage to the ship.";
		firstevent.option1 = "That's not silly";
		firstevent.isDamagePlayer = true;
		firstevent.BadSound();
		// With a single option, option 1 is always the one that applies the 50 damage named in the
		// text.
		firstevent.damagePlayerOption = 1;
		firstevent.amountToDamage = 50;
		firstevent.eventAnimation = "lavapool";
		firstevent.eventSaveName = "bnd1";
		events.Add(firstevent);
		
		CRevent secondevent = new CRevent();
		secondevent.isTextEvent = true;
		secondevent.eventTitle="Molten Dynium";
		secondevent.numberOfOptions = 2;
		secondevent.eventText = "Dynium in its raw form is simply a powder. When exposed to intense heat it undergoes a chemical process making it one of the hardest substances in the galaxy. You can only smelt dynium once. This stream of molten dynium can't be taken with us, but perhaps we could patch the ship up with it?";
		secondevent.option1 = "Try reparing";
		secondevent.isLeave = true;
		// leaveOPtion points at option 2 ("Leave It"), and damagePlayerOption at option 1 ("Try
		// reparing").
		secondevent.leaveOPtion = 2;
		secondevent.option2 = "Leave It";
		secondevent.isDamagePlayer = true;
		secondevent.MysteriousSound();
		secondevent.damagePlayerOption = 1;
		// A negative amount, -50, the opposite of the lava pool's 50. afterText1 states the hull
		// was repaired by 50.
		secondevent.amountToDamage = -50;
		secondevent.eventAnimation = "dyniumpool";
		secondevent.eventSaveName = "bnd2";
		secondevent.afterText1 = "We were able to expose several of our hull plates to the small stream of dynium, creating very effective patches. We've repaired our hull up to 50 points (click anywhere to continue)";
		// afterText2 is the text for option 2, matching the leave choice.
		secondevent.afterText2 = "THe damage we could cause to our ship would be too much. It's best we left it behind us (click anywhere to continue)";
		events.Add(secondevent);
	}
}
