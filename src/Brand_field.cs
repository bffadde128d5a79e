/*
 * Configures a lava-planet map in its constructor: map file, background, music, level, six atlases
 * and one lava parallax layer. It then fills the loot list and builds two text events, one forced
 * and one with a choice. Brand_settlement and Brand_warehouse repeat the same loot and events
 * under their own map and save names.
 */
using UnityEngine;

public class Brand_field:PlanetMap
{
	
	public Brand_field()
	{
		backgroundstring = "brandbg";
		mapToGenerate = "brand_field.tmx";
		musicString = "planet_brand";
		level = "brand_lab";
		this.setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/","tileset_lava");
		this.setAtlasesToUse("Atlases/","images_planetItems");
		this.setAtlasesToUse("Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/","humanparallax");
		this.setAtlasesToUse("Atlases/","images_stationsitems");
		
		ParallaxNode theLava = new ParallaxNode("brandpara", true, false, false, 0f, 1f, false, 0f);
		parallaxLayers.addNodeToManager(theLava);
		// startY is 116 above -halfHeight. On a 640-high screen, halfHeight is 320, so startY is
		// -204.
		theLava.startY = -Futile.screen.halfHeight +116;
		
		
		
		planetString = "planet_lava_medium";
		stationString = "";
		saveString = "brand_field";
		
		
		// Thirteen entries: ammo and healthpack appear four times each, followed by five distinct
		// drops.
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
		
		this.events = new System.Collections.Generic.List<CRevent>();
		
		CRevent firstevent = new CRevent();
		firstevent.isTextEvent = true;
		firstevent.eventTitle = "Lava Pool";
		firstevent.numberOfOptions = 1;
		firstevent.eventText = "Our silly ship computer did a silly thing and landed our ship into a lava puddle, dealing 50 damage to the ship.";
		firstevent.option1 = "That's not silly";
		firstevent.isDamagePlayer = true;
		firstevent.BadSound();
		// The damage is tied to option 1, the only option, and the 50 in amountToDamage matches
		// the number given in eventText.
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
		// Option 2 is the leave choice through leaveOPtion, while damagePlayerOption below ties
		// the hull change to option 1.
		secondevent.isLeave = true;
		secondevent.leaveOPtion = 2;
		secondevent.option2 = "Leave It";
		secondevent.isDamagePlayer = true;
		secondevent.MysteriousSound();
		secondevent.damagePlayerOption = 1;
		// This is the negative of the lava pool's 50, and afterText1 reports a hull repair of 50.
		// afterText1 and afterText2 pair with option1 and option2.
		secondevent.amountToDamage = -50;
		secondevent.eventAnimation = "dyniumpool";
		// bnd1 and bnd2 are the same save names used by Brand_settlement and Brand_warehouse.
		secondevent.eventSaveName = "bnd2";
		secondevent.afterText1 = "We were able to expose several of our hull plates to the small stream of dynium, creating very effective patches. We've repaired our hull up to 50 points (click anywhere to continue)";
		secondevent.afterText2 = "THe damage we could cause to our ship would be too much. It's best we left it behind us (click anywhere to continue)";
		events.Add(secondevent);
	}
}
