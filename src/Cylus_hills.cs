/*
 * Configures the Cylus hills map in its constructor: map file, background, music, level and six
 * atlases. It adds two parallax layers, one of which uses both setAsRain and setAsBlink. It then
 * builds two two-option text events, one that gives an item and one that deals damage, and fills a
 * twelve-entry loot list. The level name and save key both equal cylus_hills.
 */
using UnityEngine;

public class Cylus_hills:PlanetMap
{
	
	public Cylus_hills()
	{
		backgroundstring = "extalien";
		mapToGenerate = "cylus_hills.tmx";
		musicString = "planet_cylus";
		level = "cylus_hills";
		this.setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/","tileset_exteris");
		this.setAtlasesToUse("Atlases/","images_planetItems");
		this.setAtlasesToUse("Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/","humanparallax");
		this.setAtlasesToUse("Atlases/","images_stationsitems");
		
		saveString = "cylus_hills";
		// Compared with the lava layer of the Brand maps, this node sets the seventh argument to
		// true.
		ParallaxNode thePara1 = new ParallaxNode("extpara", true, false, false, 0f, 1f, true, 0f);
		parallaxLayers.addNodeToManager(thePara1);
		
		planetString = "planet_aclass_bluelandmass";
		stationString = "";
		
		// The setAsRain height argument here is negative: -(height/2)+8, which is -312 on a
		// 640-high screen, against +height/2 on the Aibit rain. This node also gets
		// setAsBlink(0.005f).
		ParallaxNode  theRain = new ParallaxNode ("glob", false, true, false, -0.3f, 1f, false, 0);
		theRain.setAsRain (1.5f, 4.6f, -(Futile.screen.height/2)+8);
		theRain.setAsBlink (0.005f);
		parallaxLayers.addNodeToManager(theRain);
		this.events = new System.Collections.Generic.List<CRevent>();
		CRevent firstevent = new CRevent();
		firstevent.isTextEvent = true;
		firstevent.eventTitle = "Ancient Art";
		firstevent.numberOfOptions = 2;
		firstevent.eventText = "There is some ancient art nearby the landing zone. It appears incredibly old, but untouched. We could take it and sell it, or just leave it. We have no idea if there are any traps attached.";
		firstevent.option1 = "Take it";
		firstevent.option2 = "ignore";
		firstevent.isLeave = true;
		// Option 2 is the leave choice; getItemOption below ties the item in thingToGenerate to
		// option 1.
		firstevent.leaveOPtion = 2;
		firstevent.isGetItem = true;
		firstevent.getItemOption = 1;
		firstevent.thingToGenerate = "inventory_artifact";
		firstevent.eventAnimation = "zardoz";
		firstevent.eventSaveName = "cy1";
		// afterText1 and afterText2 match option 1 (take) and option 2 (ignore).
		firstevent.afterText1 = "We've added it to our inventory. For some reason the very air around us seems sadder for taking it. (Press anywhere to continue)";
		firstevent.afterText2 = "We abandon the art. For some reason the air around us seems happier for leaving it. (Press anywhere to continue)";
		
		events.Add (firstevent);
		CRevent secondevent = new CRevent();
		secondevent.isTextEvent = true;
		secondevent.eventSaveName = "cy2";
		secondevent.eventTitle="Artifact";
		secondevent.numberOfOptions = 2;
		secondevent.eventText="We've spotted a golden artifact nearby. It could be incredibly valuable!.";
		secondevent.option1="Take The Artifact";
		secondevent.option2="Leave it";
		secondevent.isLeave = true;
		secondevent.leaveOPtion = 2;
		// This event has no isGetItem. Option 1 only deals 20 damage, which afterText1 describes
		// as a boulder trap.
		secondevent.isDamagePlayer =true;
		secondevent.damagePlayerOption = 1;
		secondevent.amountToDamage = 20;
		secondevent.eventAnimation = "artifact";
		events.Add (secondevent);
		
		secondevent.afterText1 = "A big round boulder rolls down from a hidden trap, and smashes into the ship!(Press anywhere to continue)";
		secondevent.afterText2 = "It's probably best that we leave it. It belongs in a museum (Press anywhere to continue)";
		
		
		// Twelve entries: four ammo, four healthpack and four distinct drops, with no
		// drop_healthpack20.
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("drop_tau_head");
		lootList.Add("drop_tau_chest");
		lootList.Add("drop_tau_legs");
		lootList.Add("drop_googun");
		
	}
}
