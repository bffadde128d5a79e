/*
 * Configures the Brand warehouse map in its constructor. It sets the map, background, music, level
 * and six atlases, then adds one lava parallax layer. It then fills the loot list and builds two
 * text events identical to the other Brand maps. The tile map loaded is brand_lab.tmx, while the
 * save key is brand_warehouse.
 */
using UnityEngine;

public class Brand_warehouse:PlanetMap
{
	
	public Brand_warehouse()
	{
		backgroundstring = "brandbg";
		mapToGenerate = "brand_lab.tmx";
		musicString = "planet_brand";
		level = "brand_lab";
		this.setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/","tileset_lava");
		this.setAtlasesToUse("Atlases/","images_planetItems");
		this.setAtlasesToUse("Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/","humanparallax");
		this.setAtlasesToUse("Atlases/","images_stationsitems");
		
		// The save key differs from both the map file name and level, which are both based on
		// brand_lab.
		saveString = "brand_warehouse";
		ParallaxNode theLava = new ParallaxNode("brandpara", true, false, false, 0f, 1f, false, 0f);
		parallaxLayers.addNodeToManager(theLava);
		// Same lava offset as the other Brand maps: -halfHeight + 116, so -204 when the screen is
		// 640 high.
		theLava.startY = -Futile.screen.halfHeight +116;
		
		
		planetString = "planet_lava_medium";
		stationString = "";
		
		
		
		// Thirteen entries in total, with ammo and healthpack four times each.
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
		// A new list replaces events, so only these two events are present.
		this.events = new System.Collections.Generic.List<CRevent>();
		
		CRevent firstevent = new CRevent();
		firstevent.isTextEvent = true;
		firstevent.eventTitle = "Lava Pool";
		firstevent.numberOfOptions = 1;
		firstevent.eventText = "Our silly ship computer did a silly thing and landed our ship into a lava puddle, dealing 50 damage to the ship.";
		firstevent.option1 = "That's not silly";
		firstevent.isDamagePlayer = true;
		firstevent.BadSound();
		// The only option, option 1, carries the 50 damage described in eventText.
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
		// Option 2 leaves; option 1, through damagePlayerOption, applies amountToDamage.
		secondevent.leaveOPtion = 2;
		secondevent.option2 = "Leave It";
		secondevent.isDamagePlayer = true;
		secondevent.MysteriousSound();
		secondevent.damagePlayerOption = 1;
		// -50 is the negative of the lava pool's 50, and afterText1 reports a repair of 50.
		secondevent.amountToDamage = -50;
		secondevent.eventAnimation = "dyniumpool";
		secondevent.eventSaveName = "bnd2";
		secondevent.afterText1 = "We were able to expose several of our hull plates to the small stream of dynium, creating very effective patches. We've repaired our hull up to 50 points (click anywhere to continue)";
		secondevent.afterText2 = "THe damage we could cause to our ship would be too much. It's best we left it behind us (click anywhere to continue)";
		events.Add(secondevent);
	}
}
