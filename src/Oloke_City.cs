/*
 * Builds the Oloke_City jungle map in its constructor, setting inherited PlanetMap fields. These
 * cover the map file, music, jungle tileset and other atlases, one parallax layer and two text
 * events. They also turn off usesFoW and build a twelve-entry loot pool. Oloke_Jungle uses the
 * same level, parallax and event save names, "lfaw" and "oddsignalman".
 */
using System.Collections.Generic;
using System.Linq;

public class Oloke_City : PlanetMap {

    public Oloke_City () {
		backgroundstring = "oloke";
		mapToGenerate = "oloke_city.tmx";
		musicString = "planet_oloke";
		level = "oloke_city";
		
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_jungle");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		
		planetString = "planet_mclass_jungle2";
		stationString = "";
		
		saveString = "oloke_city";
		
		// Oloke's only parallax node takes no startY, unlike the New Terra maps. It differs from
		// their constructor arguments in the seventh argument, true here.
		ParallaxNode p = new ParallaxNode("olokepara",true,false,false,0,1,true,0);
		parallaxLayers.addNodeToManager(p);

		events = new List<CRevent>();
		
		CRevent c = new CRevent();
		c.isTextEvent = true;
		
		c.eventTitle = "Life Finds A Way";
		c.eventSaveName = "lfaw";
		c.numberOfOptions = 2;
		
		c.eventText = "There are many nests of eggs nearby. They seem to all be hatched though. What could it mean?"; 
		c.option1 = "Understood";

        c.itemsOrLevelToGenerate = new List<string>();
				
		// These are nine identical "spitlizard" entries, four then five, and every one stays in
		// the list.
		c.itemsOrLevelToGenerate.Add("spitlizard");
		c.itemsOrLevelToGenerate.Add("spitlizard");
		c.itemsOrLevelToGenerate.Add("spitlizard");
		c.itemsOrLevelToGenerate.Add("spitlizard");
		
		c.itemsOrLevelToGenerate.Add("spitlizard");
		c.itemsOrLevelToGenerate.Add("spitlizard");
		c.itemsOrLevelToGenerate.Add("spitlizard");
		c.itemsOrLevelToGenerate.Add("spitlizard");
		c.itemsOrLevelToGenerate.Add("spitlizard");
		c.eventAnimation = "eggs";
		c.generatesPlanetEnemies = true;
		c.planetEnemyOPtion = 1;
		events.Add(c);
		
		CRevent c3 = new CRevent();
		c3.isTextEvent = true;
		
		c3.eventTitle = "Odd Signal";
		c3.numberOfOptions = 2;
		
		c3.eventText = "There is a strange probe here. It doesn't have any markings or composition that tells us where it came from. We could activate it, or leave it.";			
		c3.option1 = "Activate it";
		c3.option2 = "Leave it";
		c3.eventAnimation = "beacon";
		c3.eventSaveName = "oddsignalman";
		// Choosing option 1, "Activate it", maps to the nothing outcome, while option 2 is the
		// leave option. afterText1 and afterText2 are worded to follow those two choices in the
		// same order.
		c3.isNOthing = true;
		c3.nothingOption = 1;
		c3.isLeave = true;
		c3.leaveOPtion = 2;
		c3.afterText1 = "The signal is far stronger than we guessed. We won't really know what it did for a while.";
		c3.afterText2 = "It's better to be safe then to be sorry.";

		events.Add(c3);
		
		usesFoW = false;
		
		// The pool has twelve entries: four ammo, four healthpack and the four tribal items.
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("drop_tribal_chest");
		lootList.Add("drop_tribal_legs");
		lootList.Add("drop_tribal_head");
		lootList.Add("drop_spear");

	}

}
