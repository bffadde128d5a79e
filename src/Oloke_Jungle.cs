/*
 * Builds the Oloke_Jungle map in its constructor, filling inherited PlanetMap fields. It shares
 * Oloke_City's level "oloke_city", parallax node, tileset and loot pool, and its two events use
 * the same save names. It adds objective settings on top of that. The events list is created
 * before events are added, then each CRevent is filled and appended in turn.
 */
using System.Collections.Generic;
using System.Linq;

public class Oloke_Jungle : PlanetMap {

    public Oloke_Jungle () {
		backgroundstring = "oloke";
		mapToGenerate = "oloke_jungle.tmx";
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
		saveString = "oloke_jungle";
		
		ParallaxNode p = new ParallaxNode("olokepara",true,false,false,0,1,true,0);
		parallaxLayers.addNodeToManager(p);
		
		events = new List<CRevent>();
		
		CRevent c = new CRevent();
		c.isTextEvent = true;
		
		// "lfaw" is also the eventSaveName of Oloke_City's matching event.
		c.eventSaveName = "lfaw";
		c.eventTitle = "Life Finds A Way";
		c.numberOfOptions = 2;
		
		// This text ends in "?." where Oloke_City's copy ends in "?".
		c.eventText = "There are many nests of eggs nearby. They seem to all be hatched though. What could it mean?."; 
		c.option1 = "Understood";

        c.itemsOrLevelToGenerate = new List<string>();
				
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
		
		// These five fields configure an objective that Oloke_City does not set. maxObjective is
		// 2, completedString holds the message to show, and objectivePlanet names "Oloke". The
		// constructor itself only stores these values; it counts nothing.
		hasObjective=true;
		maxObjective = 2;		
		completedString="You have eliminated the rogue animals";
		objectiveIsGeneric=true;
		objectivePlanet = "Oloke";
		
		CRevent c2 = new CRevent();
		c2.eventSaveName = "oddsignalman";
		c2.isTextEvent = true;
		
		c2.eventTitle = "Odd Signal";
		c2.numberOfOptions = 2;
		
		c2.eventText = "There is a strange probe here. It doesn't have any markings or composition that tells us where it came from. We could activate it, or leave it.";			
		c2.option1 = "Activate it";
		c2.option2 = "Leave it";
		c2.eventAnimation="beacon";
		
		// Option 1, "Activate it", is tied to the nothing outcome, and option 2, "Leave it", to
		// the leave outcome.
		c2.isNOthing = true;
		c2.nothingOption = 1;
		
		c2.isLeave = true;
		c2.leaveOPtion = 2;
		
		c2.afterText1 = "The signal is far stronger than we guessed. We won't really know what it did for a while.";
		c2.afterText2 = "It's better to be safe then to be sorry.";

		events.Add(c2);
		
		// Duplicate names stay in the list, so it ends with twelve entries, four of them ammo and
		// four healthpack.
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
