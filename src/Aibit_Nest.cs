/*
 * Sets up one playable map entirely in its constructor, inheriting from PlanetMap. It names the
 * tile map, background, music and level, and registers six sprite atlases. It then adds two rain
 * layers, sets a one-kill objective, fills the loot list, and builds two one-option text events.
 * The setup matches Aibit_caverns except for the map file, the save key, the objective fields and
 * the order of the last two loot entries.
 */
using UnityEngine;

public class Aibit_Nest:PlanetMap
{
	
	public Aibit_Nest()
	{
		backgroundstring = "alvariumbg";
		mapToGenerate = "aibit_nest.tmx";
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
		
		
		// The two rain nodes differ only in the sixth constructor argument: 1f here and 0.5f for
		// theRain2. Both get the same setAsRain values, whose third argument is half the screen
		// height, 320 on a 640-pixel-high screen.
		ParallaxNode theRain = new ParallaxNode("rain", false, true, false, 7f, 1f, false, 0f);
		theRain.setAsRain(0.001f, 0.005f, Futile.screen.height/2);
		parallaxLayers.addNodeToManager(theRain);
		ParallaxNode theRain2 = new ParallaxNode("rain", false, true, false, 7f, 0.5f, false, 0f);
		theRain2.setAsRain(0.001f, 0.005f, Futile.screen.height/2);
		parallaxLayers.addNodeToManager(theRain2);
		
		
		// The save key differs from level, which stays aibit_main as in Aibit_caverns.
		saveString = "aibit_nest";
		// Of these maps, only this one sets an objective: a count of one, for the kill type named
		// in objectiveIsKill.
		maxObjective = 1;
		hasObjective = true;
		objectiveIsKill = "Aibit";
		completedString = "The Rogue Queen as been Defeated. Her independent offspring will likely die off before long.";
		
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
		lootList.Add("drop_holylegs");
		lootList.Add("drop_healthpack20");
		
		
		
		// events is replaced with a new list, so the two events built below are its only entries.
		this.events = new System.Collections.Generic.List<CRevent>();
		
		CRevent firstevent = new CRevent();
		firstevent.isTextEvent = true;
		firstevent.eventTitle = "Father's Favor";
		firstevent.eventSaveName = "ffa";
		firstevent.numberOfOptions = 1;
		firstevent.eventText = "A single beam of light parts the clouds, and lands on our ship. Perhaps this is the 'Father' that the kaidun worship giving us his blessing?";
		firstevent.option1 = "Blessed!";
		firstevent.isGivePLAYERCondition = true;
		firstevent.eventAnimation = "blessed";
		// Option 1 is the only option, so choosing it applies the Blessed condition: amount 0.2,
		// adjustsSpeed on, cooldown 60f.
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
		// Same shape as the first event, with the sign flipped from 0.2 to -0.2.
		secondevent.conditionPLAYER.amount = -0.2f;
		secondevent.conditionPLAYER.adjustsSpeed = true;
		secondevent.conditionPLAYER.cooldown = 60f;
		secondevent.conditionPLAYER.iconString = "sadicon";
		events.Add (secondevent);
		
	}
}
