/*
 * Builds the Newterra_village map in its constructor by assigning inherited PlanetMap fields.
 * Those fields cover map file, music, level and planet art, six atlases, two parallax layers
 * placed from the screen height, a ten-entry loot pool and two events. Newterra_hermit assigns
 * almost identical values, including the event save names "snest" and "bandytrack". Only the tmx
 * file and saveString set the two apart.
 */
using System.Collections.Generic;

public class Newterra_village : PlanetMap {

    public Newterra_village () {
		backgroundstring = "tempalien";
		mapToGenerate = "newterra_town.tmx";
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
		// -halfHeight + 35 counts up from Futile's bottom screen edge, since Futile's origin is
		// the screen centre. For example, a 720-high screen gives -360 + 35 = -325. This layer is
		// placed 15 units below the second one.
		p.startY = -Futile.screen.halfHeight + 35;
		parallaxLayers.addNodeToManager(p);
		ParallaxNode p2 = new ParallaxNode("ntparabig",true,false,false,0,1,false,0);
		p2.startY = -Futile.screen.halfHeight + 50;
		parallaxLayers.addNodeToManager(p2);
		
		saveString = "newterra_village";
				
		// The list keeps duplicates, so it holds four "ammo", four "healthpack", "drop_scanarmor"
		// and "drop_larifle": ten entries.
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
				
		// The nine "scorpion" entries, four then five, are kept as separate list items. The count
		// matters to whatever reads itemsOrLevelToGenerate.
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
		// amountToDamage is 2000 here, on the event flagged isGetMoney. afterText1 also states
		// $2000, so a change to one calls for the same change in the other.
		c2.amountToDamage = 2000;
		events.Add(c2);
		c2.afterText1 = "It was bought up pretty quickly, bring in $2000dy! (Press anywhere to continue).";
		c2.afterText2 = "No room for Texas Tea (Press anywhere to continue).";
		
		
	}

}
