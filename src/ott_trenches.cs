/*
 * Sets up a war planet map in one constructor that fills PlanetMap fields: map file, music, level
 * and save keys, atlases and a planet sprite. It adds two smoke parallax layers pinned near the
 * bottom of the screen, and a loot list heavy on ammo and healthpacks. It then replaces the events
 * list with two text events, each with two options. Fog of war is not set here, so it keeps
 * whatever value PlanetMap gives it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ott_trenches : PlanetMap
{
	public ott_trenches()
	{
		// Unlike the star maps, this background is a plain string key rather than a
		// BackgroundCamera.BGImageTypes name.
		backgroundstring = "ottbg";
		this.mapToGenerate = "ott_trenches.tmx";
		this.musicString = "planet_ott";
		this.level = "ott_trenches";
		this.setAtlasesToUse ("Atlases/", "sprites_enemyPlanet");
		this.setAtlasesToUse (@"Atlases/", "tileset_war");
		this.setAtlasesToUse (@"Atlases/", "images_planetItems");
		this.setAtlasesToUse (@"Backgrounds/", "humanbackgrounds");
		this.setAtlasesToUse (@"Backgrounds/", "humanparallax");
		this.setAtlasesToUse (@"Atlases/", "images_stationsitems");

		// Both smoke layers use the same image and the same 0.2f, 0.2f pair. The second adds false
		// and 960.
		ParallaxNode ottp = new ParallaxNode("ottsmoke", false, true, true, 0.2f, 0.2f);
		parallaxLayers.addNodeToManager(ottp);
		// The layer sits 138 units above the screen's bottom edge in Futile's centered
		// coordinates. For a screen 640 high, halfHeight is 320, so y = -320 + 138 = -182.
		ottp.y = -Futile.screen.halfHeight + 138;

		ParallaxNode ottp2 = new ParallaxNode("ottsmoke", false, true, true, 0.2f, 0.2f,false,960);
		parallaxLayers.addNodeToManager(ottp2);
		// The second layer copies the first's height, so the two stay level.
		ottp2.y = ottp.y;
		this.planetString = "planet_mclass_war";
		this.stationString = "";
		// startY is read after y has been positioned, so it records the lifted height rather than
		// the node's earlier y.
		ottp.startY = ottp.y;
		ottp2.startY = ottp2.y;
		this.saveString = "ott_trenches";

        // The followIndex values run opposite to the add order: ottp was added first and gets 1,
        // and ottp2 was added second and gets 0.
        ottp.followIndex = 1;
        ottp2.followIndex = 0;

		// The list holds 30 entries: 12 ammo, 12 healthpack, 3 rocket launchers, 1 mech suit and 2
		// healthpack20 drops. The ammo and healthpack blocks repeat three times, each followed by
		// a rocket launcher.
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.drop_rocketlauncher.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.drop_rocketlauncher.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.drop_rocketlauncher.ToString());
		lootList.Add(PickUp.PickUpTypes.drop_mechsuit.ToString());
		lootList.Add(PickUp.PickUpTypes.drop_healthpack20.ToString());
		lootList.Add(PickUp.PickUpTypes.drop_healthpack20.ToString());


		// A new list is assigned, so any events set before this constructor body runs are dropped.
		this.events = new List<CRevent>();
		CRevent cr = new CRevent();
		cr.isTextEvent = true;
		cr.eventTitle = "War Treasure";
		cr.eventSaveName = "wartreasure";
		// Option 1 is the money option and option 2 is the leave option. The 5000 in
		// amountToDamage is the same sum named in afterText1.
		cr.numberOfOptions = 2;
		cr.eventText = "The planet is full of lost treasures. The spoils of conflicts long forgotten. The problem? It has long been a tactic of the Old Empire to place traps underneath treasure to get rid of greedy enemies. This treasure could be valuable, or it could blow up?";
		cr.option1 = "Take it";
		cr.option2 = "Leave it";
		cr.isLeave = true;
		cr.leaveOPtion = 2;
		cr.eventAnimation = "treasure";
		cr.isGetMoney = true;
		cr.moneyOption = 1;
		cr.amountToDamage = 5000;
		this.events.Add(cr);
		cr.afterText1 = "We've looted a bounty of Dynium pennies. It was worth $5000dy! (Press anywhere to continue).";
		cr.afterText2 = "The coins and relics glimmer menacingly. Their gold is simply a web of lies (Press anywhere to continue).";

		CRevent cr2 = new CRevent();
		cr2.isTextEvent = true;
		cr2.eventSaveName = "oldnuke";
		cr2.eventTitle = "Old Nuke";
		// Option 1 triggers player damage and option 2 is the leave option. The 100 in
		// amountToDamage matches the damage quoted in afterText1, and afterText2 is the text for
		// ignoring the nuke.
		cr2.numberOfOptions = 2;
		cr2.eventAnimation = "oldnuke";
		cr2.eventText = "The nuclear weapons the humans used while in servitude to the Old Empire were some of the most dangerous and powerful weapons of their time. Precisions missiles could simply turn a building in a radioactive heap, or death missiles could wipe out cities. This one seems to have been lodged against some webs, and will explode. Shall we attempt to disarm it?";
		cr2.option1 = "Disarm It";
		cr2.option2 = "Carefully ignore it";
		cr2.isLeave = true;
		cr2.isDamagePlayer = true;
		cr2.leaveOPtion = 2;
		cr2.damagePlayerOption = 1;
		cr2.isNOthing = true;
		cr2.amountToDamage = 100;
		cr2.afterText1 = "I don't know why we decided to try and disarm it, no one is an explosives expert. The missile as a precision missle dealing 100 damage to our ship.(Press anywhere to continue).";
		cr2.afterText2 = "The webs holding the bomb up seem a bit flimsy (Press anywhere to continue).";
		this.events.Add(cr2);
		

	}
}
