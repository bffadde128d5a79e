/*
 * Builds the Sakari_coloyA map in its constructor, assigning PlanetMap's inherited fields for map
 * file, music, level "sakari_a", planet art and six atlases. It adds three parallax nodes, two
 * events and a loot pool of twelve. Its events match Sakari_colonyB and Sakari_plains field for
 * field, including save names "sakari1" and "sakari2". Here the events come before the loot, the
 * reverse of Sakari_colonyB.
 */
using System.Collections.Generic;

public class Sakari_coloyA : PlanetMap {

    public Sakari_coloyA () {
		backgroundstring = "sky2";
		mapToGenerate = "sakari_colonya.tmx";
		musicString = "planet_sakari-sad";
		planetString = "planet_mclass_minorcontinents";
		stationString = "";
		saveString = "sakari_colonya";
		level = "sakari_a";
		
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_colony");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		
		// "back2" is the backdrop node, added first and before the two cloud layers.
		ParallaxNode p = new ParallaxNode("back2",true,false,false,0,1,true,0);
		parallaxLayers.addNodeToManager(p);
		// p2 and p3 differ only in the final constructor argument, 0 against 960, and both go into
		// parallaxLayers before their followIndex values are set.
		ParallaxNode p2 = new ParallaxNode("cloudpara",false,true,true,0.2f,0.9f,false,0);
		ParallaxNode p3 = new ParallaxNode("cloudpara",false,true,true,0.2f,0.9f,false,960);
		parallaxLayers.addNodeToManager(p2);
		parallaxLayers.addNodeToManager(p3);
		p2.followIndex = 2;
		p3.followIndex=1;
		
		events = new List<CRevent>();
		CRevent c = new CRevent();
		c.isTextEvent = true;
		c.eventTitle = "Deactivated Robot";
		c.eventSaveName = "sakari1";
		c.numberOfOptions = 2;
		
		c.eventText = "We've found a deactivated robot on the planet surface. It'd be trivial to repair and activate the robot, but there is no way of knowing if it'll be locked into defense mode."; 
		c.option1 = "Active the robot";
		c.option2 = "Leave it";
		c.isLeave = true;
		c.leaveOPtion = 2;
		// When option 1 is taken, the crewman flags with thingToGenerate "robot" apply. Option 2
		// carries the leave flag.
		c.isGenerateRandomCrewman = true;
		c.generateCrewmanOption = 1;
		c.thingToGenerate = "robot";
		c.eventAnimation = "brokenandroid";
		
		events.Add(c);
		c.afterText1 = "Rescue attempt successful! New crewmate added (Press anywhere to continue).";
		c.afterText2 = "Scanners show the majority of robots are in defense mode, so this is probably for the best.";
		
		
		CRevent c2 = new CRevent();
		c2.isTextEvent = true;
		c2.eventSaveName = "sakari2";
		c2.eventTitle = "Tech Cache";
		c2.numberOfOptions = 2;
		c2.eventAnimation = "scrap";
		
		c2.eventText = "There seems to be a pile of unused tech nearby. There are powerful readings that indicate it should have something valuable."; 
		c2.option1 = "Search the pile";
		c2.option2 = "Leave it";
		c2.isLeave = true;
		c2.leaveOPtion = 2;
		
		// The damage outcome is tied to option 1, and its amount, 20, must agree with the figure
		// written in afterText1.
		c2.isDamagePlayer  =true;
		c2.damagePlayerOption = 1;
		c2.amountToDamage = 20;
		
		
		events.Add(c2);
		c2.afterText1 = "The power source seems to have been unstable, and dealt 20 damage to our ship!(Press anywhere to continue).";
		c2.afterText2 = "The pile has been abandoned. Forever you will look upon the pile with a heavy heart - not for what was, but for what could have been.";


        // Repeated names are kept, giving twelve entries: four ammo, four healthpack and four
        // equipment drops.
        lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("drop_standardarmor_head");
		lootList.Add("drop_standardarmor_chest");
		lootList.Add("drop_standardarmor_legs");
		lootList.Add("drop_riotshield");
	}

}
