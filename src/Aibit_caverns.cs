/*
 * Sets up the main Aibit map in its constructor: tile map, background, music, level and six sprite
 * atlases. It then adds two rain layers, fills the loot list and builds two one-option text
 * events. Unlike Aibit_Nest it sets no objective, and its save key equals its level name. Nothing
 * runs after construction; the fields only hold values for the PlanetMap side to use.
 */
using UnityEngine;

public class Aibit_caverns:PlanetMap
{
	
	public Aibit_caverns()
	{
		backgroundstring = "alvariumbg";
		mapToGenerate = "aibit_main.tmx";
		musicString = "planet_aibit";
		level = "aibit_main";
		this.setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/","tileset_alvarium");
		this.setAtlasesToUse("Atlases/","images_planetItems");
		this.setAtlasesToUse("Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/","humanparallax");
		this.setAtlasesToUse("Atlases/","images_stationsitems");
		planetString = "planet_barren_dirt";
		stationString = "";
		
		
		// The two rain nodes differ only in the sixth argument, 1f against 0.5f. The setAsRain
		// height argument is half the screen height, for example 320 on a 640-high screen.
		ParallaxNode theRain = new ParallaxNode("rain", false, true, false, 7f, 1f, false, 0f);
		theRain.setAsRain(0.001f, 0.005f, Futile.screen.height/2);
		parallaxLayers.addNodeToManager(theRain);
		ParallaxNode theRain2 = new ParallaxNode("rain", false, true, false, 7f, 0.5f, false, 0f);
		theRain2.setAsRain(0.001f, 0.005f, Futile.screen.height/2);
		parallaxLayers.addNodeToManager(theRain2);
		
		
		saveString = "aibit_main";
		
		// Thirteen Add calls: four ammo, four healthpack and five distinct drops. Repeated names
		// stay as separate entries.
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("drop_lasp");
		lootList.Add("drop_holyhead");
		lootList.Add("drop_holychest");
		lootList.Add("drop_healthpack20");
		lootList.Add("drop_holylegs");
		
		
		
		// A new list replaces events, leaving only the two events below.
		this.events = new System.Collections.Generic.List<CRevent>();
		
		CRevent firstevent = new CRevent();
		firstevent.isTextEvent = true;
		firstevent.eventTitle = "Father's Favor";
		// ffa and ffc are the same event save names that Aibit_Nest uses.
		firstevent.eventSaveName = "ffa";
		firstevent.numberOfOptions = 1;
		firstevent.eventText = "A single beam of light parts the clouds, and lands on our ship. Perhaps this is the 'Father' that the kaidun worship giving us his blessing?";
		firstevent.option1 = "Blessed!";
		firstevent.isGivePLAYERCondition = true;
		firstevent.eventAnimation = "blessed";
		// conditionPLAYEROption ties the Blessed condition (amount 0.2, 60f cooldown) to option 1,
		// the event's single option.
		firstevent.conditionPLAYEROption = 1;
		firstevent.conditionPLAYER = new StatusCondition();
		firstevent.conditionPLAYER.name = "Blessed";
		firstevent.conditionPLAYER.amount = 0.2f;
		firstevent.conditionPLAYER.adjustsSpeed = true;
		firstevent.conditionPLAYER.cooldown = 60f;
		firstevent.conditionPLAYER.iconString = "happyyicon";
		events.Add (firstevent);
		
		CRevent secondevent = new CRevent();
		secondevent.isTextEvent = true;
		secondevent.eventTitle = "Father's Curse";
		secondevent.eventSaveName = "ffc";
		secondevent.numberOfOptions = 1;
		secondevent.eventText = "Oddly there is a frail bush burning near the landing site. Perhaps this is a curse given to use by the 'Father' that the kaidun worship?";
		secondevent.option1 = "Blessed!";
		secondevent.isGivePLAYERCondition = true;
		secondevent.eventAnimation = "curse";
		secondevent.conditionPLAYEROption = 1;
		secondevent.conditionPLAYER = new StatusCondition();
		secondevent.conditionPLAYER.name = "Cursed";
		// Mirror of the first event with a negative amount, -0.2 instead of 0.2, and the same 60f
		// cooldown.
		secondevent.conditionPLAYER.amount = -0.2f;
		secondevent.conditionPLAYER.adjustsSpeed = true;
		secondevent.conditionPLAYER.cooldown = 60f;
		secondevent.conditionPLAYER.iconString = "sadicon";
		events.Add (secondevent);
		
	}
}
