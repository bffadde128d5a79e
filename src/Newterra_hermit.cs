/*
 * Builds the Newterra_hermit map in its constructor by filling fields inherited from PlanetMap.
 * Those fields name the tile map, music, level, sprite atlases, two parallax layers, a loot pool
 * and two text events with choices. No method runs after construction; the values stay in the
 * fields for the rest of the program to read. Newterra_village sets nearly the same values and
 * differs mainly in its map file and save key.
 */
using System.Collections.Generic;

public class Newterra_hermit : PlanetMap {

    public Newterra_hermit () {
		backgroundstring = "tempalien";
		mapToGenerate = "newterra_hermit.tmx";
		musicString = "planet_newterra";
		level = "gadaad_facility";
		
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_desert");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		
		planetString = "planet_barren_desert";
		stationString = "";
		
		ParallaxNode p = new ParallaxNode("ntparasmall",true,false,false,0,1,false,0);
		// Futile puts the screen origin at the centre, so -halfHeight + 35 lands 35 units above
		// the bottom edge. On a 640-high screen that is -320 + 35 = -285. Futile.screen is read at
		// construction, so it must already exist when this map is created.
		p.startY = -Futile.screen.halfHeight + 35;
		parallaxLayers.addNodeToManager(p);
		ParallaxNode p2 = new ParallaxNode("ntparabig",true,false,false,0,1,false,0);
		// This node sits 15 units higher than the first one: on a 640-high screen, -320 + 50 =
		// -270.
		p2.startY = -Futile.screen.halfHeight + 50;
		parallaxLayers.addNodeToManager(p2);
		
		saveString = "newterra_hermit";
				
		// Every Add appends, even a repeated name. The pool ends with ten entries: four ammo, four
		// healthpack and one each of the two drops.
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("drop_scanarmor");
		lootList.Add("drop_larifle");

		events = new List<CRevent>();
		CRevent c = new CRevent();
		c.isTextEvent = true;
		c.eventTitle = "Nest";
		c.numberOfOptions = 2;
		c.eventSaveName = "snest";
		
		c.eventText = "New Terra is a treasure trove of giant insect life. Many of these life forms are poisonous. We've unearthed a big swarm of them purely by accident."; 
		c.option1 = "Understood";

        c.itemsOrLevelToGenerate = new List<string>();
				
		c.itemsOrLevelToGenerate.Add("scorpion");
		c.itemsOrLevelToGenerate.Add("scorpion");
		c.itemsOrLevelToGenerate.Add("scorpion");
		c.itemsOrLevelToGenerate.Add("scorpion");
		
		c.itemsOrLevelToGenerate.Add("scorpion");
		c.itemsOrLevelToGenerate.Add("scorpion");
		c.itemsOrLevelToGenerate.Add("scorpion");
		c.itemsOrLevelToGenerate.Add("scorpion");
		c.itemsOrLevelToGenerate.Add("scorpion");
		c.eventAnimation = "scorp";
		c.generatesPlanetEnemies = true;
		c.planetEnemyOPtion = 1;
		events.Add(c);
		
		CRevent c2 = new CRevent();
		c2.isTextEvent = true;
		c2.eventTitle = "Bandy Tract";
		c2.eventSaveName = "bandytrack";
		
		c2.numberOfOptions = 2;
		
		c2.eventText = "We've struck oil! Fossil fuels haven't been used for a very long time. Only primitive cultures find any value in it. New Terra struggles with resouces, perhaps we can take the oil and put it up on the local network for sale?"; 
		c2.option1 = "Sell it";
		c2.option2 = "Leave it";
		c2.isLeave=true;
		c2.leaveOPtion = 2;
		c2.eventAnimation = "oil";
		c2.isGetMoney = true;
		c2.moneyOption = 1;
		// This event has isGetMoney set, and amountToDamage is 2000, the same sum afterText1
		// quotes, so keep the two in step.
		c2.amountToDamage = 2000;
		events.Add(c2);
		c2.afterText1 = "It was bought up pretty quickly, bring in $2000dy! (Press anywhere to continue).";
		c2.afterText2 = "No room for Texas Tea (Press anywhere to continue).";
		
		
	}

}
