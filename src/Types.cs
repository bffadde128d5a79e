/*
 * Defines the playable planet maps as subclasses of PlanetMap, each of which does all its work in
 * a parameterless constructor that fills inherited fields. A constructor names the background, the
 * .tmx map to generate, the music track and the level and save keys, and registers sprite atlases
 * through setAtlasesToUse as folder and atlas-name pairs. It may then add parallax layers to
 * parallaxLayers, fill lootList with item keys, set objective and reward fields, and build a list
 * of CRevent choice events. The classes share no state with each other; they only write fields
 * they inherit, and any field a constructor skips keeps whatever PlanetMap gives it.
 */
using System.Collections.Generic;


public class Trenzalore : PlanetMap
{
	/// <summary>
	/// Snow map with two static backdrop layers and one falling flake layer, an objective counted
	/// to 3, and a single ammo loot entry.
	/// </summary>
	public Trenzalore()
	{
		this.backgroundstring = "snowybg";
		this.mapToGenerate = "trenzalore.tmx";
		this.musicString = "planet_trenzalore";
		this.level = "trenzalore";
		this.atmostring = "OLDambient_snow";
		// The six atlas registrations follow the same order in every map in this file; from map to
		// map, only the tileset in the second call changes.
		base.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		base.setAtlasesToUse("Atlases/", "tileset_iceworld");
		base.setAtlasesToUse("Atlases/", "images_planetItems");
		base.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		base.setAtlasesToUse("Backgrounds/", "humanparallax");
		base.setAtlasesToUse("Atlases/", "images_stationsitems");
		// saveString is a separate key from level, and here the two differ, so this map saves
		// under a name unlike its level string.
		this.saveString = "tutorialLevel";
		this.planetString = "planet_barren_trenzalore";
		this.stationString = string.Empty;
		// Backdrop layers enter the manager in the order they are built, snowpara2 before
		// snowpara1, and both use the same constructor arguments.
		ParallaxNode node = new ParallaxNode("snowpara2", true, false, false, 0f, 1f, true, 0f);
		this.parallaxLayers.addNodeToManager(node);
		ParallaxNode node2 = new ParallaxNode("snowpara1", true, false, false, 0f, 1f, true, 0f);
		this.parallaxLayers.addNodeToManager(node2);
		// The flake layer is the only rain layer in this map, and setAsRain is called before the
		// node is added, so it enters the manager already configured.
		ParallaxNode parallaxNode = new ParallaxNode("flake", false, true, false, 0.5f, 1f, false, 0f);
		// The third argument is half the screen height, which in Futile's centre-origin
		// coordinates is the top edge; on a screen 640 units tall that gives 320.
		parallaxNode.setAsRain(1f, 3f, Futile.screen.height / 2f);
		this.parallaxLayers.addNodeToManager(parallaxNode);
		// An objective is switched on with a target of 3, but no objectiveIsKill, reward or
		// completedString is set here, so those keep their inherited values.
		this.hasObjective = true;
		this.maxObjective = 3;
		// Only one loot entry is added, unlike the other maps' blocks of four ammo and four
		// healthpack entries.
		this.lootList.Add("ammo");
	}
}
public class Tsaaraa : PlanetMap
{
	/// <summary>
	/// Lava map with no parallax layers, events or objective; planetString and stationString are
	/// not set here, so they keep their inherited values.
	/// </summary>
	public Tsaaraa()
	{
		this.backgroundstring = "brandbg";
		this.mapToGenerate = "tsaaraa.tmx";
		this.musicString = "planet_soundscape2";
		this.level = "tsaaraa";
		base.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		base.setAtlasesToUse("Atlases/", "tileset_lava");
		base.setAtlasesToUse("Atlases/", "images_planetItems");
		base.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		base.setAtlasesToUse("Backgrounds/", "humanparallax");
		base.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.saveString = "tsaaraa";
		// lootList ends with eight entries, four ammo then four healthpack; adding the same key
		// repeatedly is how a key appears more than once in the list.
		for (int i = 0; i < 4; i++)
		{
			this.lootList.Add("ammo");
		}
		for (int j = 0; j < 4; j++)
		{
			this.lootList.Add("healthpack");
		}
	}
}
public class Ulu : PlanetMap
{
	/// <summary>
	/// Gas map with a backdrop, a bubble layer set up as rain, a custom landing effect and two text
	/// events with two choices each.
	/// </summary>
	public Ulu()
	{
		this.backgroundstring = "ulu";
		this.mapToGenerate = "ulu.tmx";
		this.musicString = "planet_ulu";
		this.planetString = "planet_gas_green";
		this.stationString = string.Empty;
		this.saveString = "ulu";
		this.level = "ulu";
		this.musicString = "planet_ulu";
		base.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		base.setAtlasesToUse("Atlases/", "tileset_gas");
		base.setAtlasesToUse("Atlases/", "images_planetItems");
		base.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		base.setAtlasesToUse("Backgrounds/", "humanparallax");
		base.setAtlasesToUse("Atlases/", "images_stationsitems");
		ParallaxNode node = new ParallaxNode("uluback", true, false, false, 0f, 1f, false, 0f);
		this.parallaxLayers.addNodeToManager(node);
		// The glob node differs from the snow map's flakes in its fifth argument, which is
		// negative here (-0.3) where the flakes use 0.5.
		ParallaxNode parallaxNode = new ParallaxNode("glob", false, true, false, -0.3f, 1f, false, 0f);
		// The start height is the bottom edge plus 8: on a screen 640 units tall, -(640 / 2) + 8
		// gives -312, where the snow flakes use +320.
		parallaxNode.setAsRain(1.5f, 4.6f, -(Futile.screen.height / 2f) + 8f);
		this.parallaxLayers.addNodeToManager(parallaxNode);
		// landingEffect and swapLand take the same bubble key.
		this.landingEffect = "bubble";
		this.swapLand = "bubble";
		for (int i = 0; i < 4; i++)
		{
			this.lootList.Add("ammo");
		}
		for (int j = 0; j < 4; j++)
		{
			this.lootList.Add("healthpack");
		}
		// Five item drops follow the eight basic entries, for 13 loot entries in all.
		this.lootList.Add("drop_flamethrower");
		this.lootList.Add("drop_freeze_helmet");
		this.lootList.Add("drop_freeze_legs");
		this.lootList.Add("drop_freezechest");
		this.lootList.Add("drop_healthpack20");
		// events is replaced with a new list, so any events PlanetMap had set up beforehand are
		// dropped for this map.
		this.events = new List<CRevent>();
		// The option fields pair flags with choices by number. leaveOPtion 2 goes with option2,
		// and damagePlayerOption 1 ties the 10 points in amountToDamage to option1. This matches
		// afterText1 describing an injury and afterText2 describing the gas drifting away.
		CRevent crevent = new CRevent();
		crevent.isTextEvent = true;
		crevent.eventTitle = "Rare Gases";
		crevent.eventSaveName = "raregas";
		crevent.numberOfOptions = 2;
		crevent.eventText = "An odd blue bubble of gas sits floating outside the ship. It's composition is unlike anything we've ever seen. This gas may be unknown to science, and thus insanely valuable. Should we harvest it?";
		crevent.option1 = "Bottle the gas";
		crevent.option2 = "Leave it";
		crevent.isLeave = true;
		crevent.leaveOPtion = 2;
		crevent.eventAnimation = "bluegas";
		crevent.isDamagePlayer = true;
		crevent.damagePlayerOption = 1;
		crevent.amountToDamage = 10;
		this.events.Add(crevent);
		crevent.afterText1 = "The Gas was very volatile, and exploded. It hurt our crewmen. So much for science (Press anywhere to continue).";
		crevent.afterText2 = "The gas begans to slowly seperate, fading into a gentle whisp (Press anywhere to continue).";
		// The second event sets isNOthing with nothingOption 1 in place of a damage flag, and sets
		// no damage or money fields at all.
		CRevent crevent2 = new CRevent();
		crevent2.isTextEvent = true;
		crevent2.eventSaveName = "xchagger";
		crevent2.eventTitle = "Hive Life";
		crevent2.numberOfOptions = 2;
		crevent2.eventAnimation = "xchagger";
		crevent2.eventText = "Purely by mistake we've discovered a swarm of microscopic life forms. Alone they are mindless, but as a swarm they form an odd singular hive mind. It would appear they are incredibly poisonous, and local wild life have been dying because of it. Perhaps a few sentient life forms as well. We could eradicate these semi-sentient organisms, or leave them.";
		crevent2.option1 = "Kill the life forms";
		crevent2.option2 = "Leave them";
		crevent2.isLeave = true;
		crevent2.leaveOPtion = 2;
		crevent2.nothingOption = 1;
		crevent2.isNOthing = true;
		crevent2.afterText1 = "They were wiped out fairly easily by an altered cold virus. We'll never know what their intelligence would have amounted to.(Press anywhere to continue).";
		crevent2.afterText2 = "There is a sickness in the air, and it's a living sickness. We should probably wear masks (Press anywhere to continue).";
		this.events.Add(crevent2);
	}
}
public class Xiwang_Caves : PlanetMap
{
	/// <summary>
	/// Cave map for Xiwang; its two events, loot list and atlases match the overworld and
	/// underground Xiwang maps.
	/// </summary>
	public Xiwang_Caves()
	{
		this.backgroundstring = "sky1";
		this.mapToGenerate = "xiwang_saves.tmx";
		this.musicString = "planet_xiwang";
		this.level = "xiwang_caves";
		this.planetString = "planet_mclass_smallminorcontinents";
		this.stationString = string.Empty;
		base.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		base.setAtlasesToUse("Atlases/", "tileset_humanplanet");
		base.setAtlasesToUse("Atlases/", "images_planetItems");
		base.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		base.setAtlasesToUse("Backgrounds/", "humanparallax");
		base.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.saveString = "xiwang_caves";
		// These events reuse the save names xiwang1 and xiwang2, which the other two Xiwang maps
		// also use.
		this.events = new List<CRevent>();
		CRevent crevent = new CRevent();
		crevent.isTextEvent = true;
		crevent.eventTitle = "Pinned Animal";
		crevent.eventSaveName = "xiwang1";
		crevent.numberOfOptions = 2;
		crevent.eventText = "It appears our ship has pinned an odd yellow doe like creature. Should we try and save it?";
		crevent.option1 = "Save it";
		crevent.option2 = "Leave it";
		crevent.isLeave = true;
		crevent.eventAnimation = "pinned";
		crevent.leaveOPtion = 2;
		crevent.isNOthing = true;
		crevent.nothingOption = 1;
		this.events.Add(crevent);
		crevent.afterText1 = "The animal has been freed and seems unhurt. It bounces off into the sunset. (Press anywhere to continue).";
		crevent.afterText2 = "The animal whimpers as you walk away. (Press Anywhere to Continue).";
		CRevent crevent2 = new CRevent();
		crevent2.isTextEvent = true;
		crevent2.eventTitle = "Lost Love note";
		crevent2.eventSaveName = "xiwang2";
		crevent2.numberOfOptions = 2;
		crevent2.eventText = "There seems to be a letter in a small re-entry case. The letter is addressed to a man at a nearby star base. We could probably scan the contents of the letter and send it, without looking of course!";
		crevent2.option1 = "Look at the letter";
		crevent2.option2 = "Send the letter";
		crevent2.isNOthing = true;
		// amountToDamage carries the money amount here. Its value of 500 matches the $500 in
		// afterText2, and moneyOption 2 ties it to 'Send the letter'.
		crevent2.moneyOption = 2;
		crevent2.isGetMoney = true;
		crevent2.nothingOption = 1;
		crevent2.amountToDamage = 500;
		crevent2.eventAnimation = "letter";
		crevent2.afterText1 = "Dearest Henry, I hope this letter makes it to your post and will find the letter without problem. I have found loves in the arm of a beautiful Kursha male. He treats me well, and I am lost in his giant giant eyes. I am sure you will understand. - Lacy";
		crevent2.afterText2 = "You've sent off the letter, and a response of 'Thank You' returns quickly. We've also received $500 dy  (Press Anywhere to Continue).";
		// Loot is 13 entries: four ammo, four healthpack, then the armour drops, with the head
		// listed once and the chest and legs listed twice each.
		for (int i = 0; i < 4; i++)
		{
			this.lootList.Add("ammo");
		}
		for (int j = 0; j < 4; j++)
		{
			this.lootList.Add("healthpack");
		}
		this.lootList.Add("drop_wildarmor_head");
		this.lootList.Add("drop_wildarmor_chest");
		this.lootList.Add("drop_wildarmor_legs");
		this.lootList.Add("drop_wildarmor_chest");
		this.lootList.Add("drop_wildarmor_legs");
		// crevent2 is added after the loot, so the list holds the pinned-animal event first and
		// the letter event second.
		this.events.Add(crevent2);
	}
}
public class Xiwang_overworld : PlanetMap
{
	/// <summary>
	/// Surface Xiwang map with a scrolling fog pair near the bottom of the screen and a static
	/// backdrop, plus the same events and loot as the other Xiwang maps.
	/// </summary>
	public Xiwang_overworld()
	{
		this.backgroundstring = "sky1";
		this.mapToGenerate = "xiwang_overworld.tmx";
		this.musicString = "planet_xiwang";
		this.planetString = "planet_mclass_smallminorcontinents";
		this.stationString = string.Empty;
		this.level = "xiwang_overworld";
		base.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		base.setAtlasesToUse("Atlases/", "tileset_humanplanet");
		base.setAtlasesToUse("Atlases/", "images_planetItems");
		base.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		base.setAtlasesToUse("Backgrounds/", "humanparallax");
		base.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.saveString = "xiwang_hills";
		// The two fog nodes share every constructor argument except the last, which is 0 for the
		// first node and 960 for the second.
		ParallaxNode parallaxNode = new ParallaxNode("fogpara", false, true, true, 0.2f, 0.9f, false, 0f);
		this.parallaxLayers.addNodeToManager(parallaxNode);
		// y and startY are set after the node is added to the manager. With a screen half-height
		// of 320, both become -246, which is 74 units above the bottom edge.
		parallaxNode.y = -Futile.screen.halfHeight + 74f;
		parallaxNode.startY = -Futile.screen.halfHeight + 74f;
		ParallaxNode parallaxNode2 = new ParallaxNode("fogpara", false, true, true, 0.2f, 0.9f, false, 960f);
		this.parallaxLayers.addNodeToManager(parallaxNode2);
		parallaxNode2.y = parallaxNode.y;
		parallaxNode2.startY = parallaxNode2.y;
		// The followIndex values cross-link the pair: the first node gets 1 and the second gets 0.
		parallaxNode.followIndex = 1;
		parallaxNode2.followIndex = 0;
		// The static backdrop is added after the fog pair, so it comes third among the layers this
		// constructor adds.
		ParallaxNode node = new ParallaxNode("back1", true, false, false, 0f, 1f, false, 0f);
		this.parallaxLayers.addNodeToManager(node);
		this.events = new List<CRevent>();
		CRevent crevent = new CRevent();
		crevent.isTextEvent = true;
		crevent.eventTitle = "Pinned Animal";
		crevent.eventSaveName = "xiwang1";
		crevent.numberOfOptions = 2;
		crevent.eventText = "It appears our ship has pinned an odd yellow doe like creature. Should we try and save it?";
		crevent.option1 = "Save it";
		crevent.option2 = "Leave it";
		crevent.isLeave = true;
		crevent.eventAnimation = "pinned";
		crevent.leaveOPtion = 2;
		crevent.isNOthing = true;
		crevent.nothingOption = 1;
		this.events.Add(crevent);
		crevent.afterText1 = "The animal has been freed and seems unhurt. It bounces off into the sunset. (Press anywhere to continue).";
		crevent.afterText2 = "The animal whimpers as you walk away. (Press Anywhere to Continue).";
		CRevent crevent2 = new CRevent();
		crevent2.isTextEvent = true;
		crevent2.eventTitle = "Lost Love note";
		crevent2.eventSaveName = "xiwang2";
		crevent2.numberOfOptions = 2;
		crevent2.eventText = "There seems to be a letter in a small re-entry case. The letter is addressed to a man at a nearby star base. We could probably scan the contents of the letter and send it, without looking of course!";
		crevent2.option1 = "Look at the letter";
		crevent2.option2 = "Send the letter";
		crevent2.isNOthing = true;
		crevent2.moneyOption = 2;
		crevent2.isGetMoney = true;
		crevent2.nothingOption = 1;
		crevent2.amountToDamage = 500;
		crevent2.eventAnimation = "letter";
		crevent2.afterText1 = "Dearest Henry, I hope this letter makes it to your post and will find the letter without problem. I have found loves in the arm of a beautiful Kursha male. He treats me well, and I am lost in his giant giant eyes. I am sure you will understand. - Lacy";
		crevent2.afterText2 = "You've sent off the letter, and a response of 'Thank You' returns quickly. We've also received $500 dy  (Press Anywhere to Continue).";
		for (int i = 0; i < 4; i++)
		{
			this.lootList.Add("ammo");
		}
		for (int j = 0; j < 4; j++)
		{
			this.lootList.Add("healthpack");
		}
		this.lootList.Add("drop_wildarmor_head");
		this.lootList.Add("drop_wildarmor_chest");
		this.lootList.Add("drop_wildarmor_legs");
		this.lootList.Add("drop_wildarmor_chest");
		this.lootList.Add("drop_wildarmor_legs");
		this.events.Add(crevent2);
	}
}
public class Xiwang_undergound : PlanetMap
{
	/// <summary>
	/// Underground Xiwang map with a single kill objective and a cash reward, plus the same events
	/// and loot as the other Xiwang maps.
	/// </summary>
	public Xiwang_undergound()
	{
		this.backgroundstring = "sky1";
		this.mapToGenerate = "xiwang_undergound.tmx";
		this.musicString = "planet_xiwang";
		this.level = "xiwang_underground";
		this.planetString = "planet_mclass_smallminorcontinents";
		this.stationString = string.Empty;
		this.maxObjective = 1;
		this.hasObjective = true;
		// Together with hasObjective and maxObjective 1, this string keys a kill objective with a
		// single target.
		this.objectiveIsKill = "Xiwang";
		this.reward = 15000;
		// reward must be assigned before this line because the message reads it here. With 15000,
		// the text includes '$15000 dy'. Changing reward later would not update the message.
		this.completedString = "Your crew has defeated Nomad Bryan! $" + this.reward + " dy has been added to your ship";
		this.saveString = "xiwang_underground";
		base.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		base.setAtlasesToUse("Atlases/", "tileset_humanplanet");
		base.setAtlasesToUse("Atlases/", "images_planetItems");
		base.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		base.setAtlasesToUse("Backgrounds/", "humanparallax");
		base.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.events = new List<CRevent>();
		CRevent crevent = new CRevent();
		crevent.isTextEvent = true;
		crevent.eventTitle = "Pinned Animal";
		crevent.eventSaveName = "xiwang1";
		crevent.numberOfOptions = 2;
		crevent.eventText = "It appears our ship has pinned an odd yellow doe like creature. Should we try and save it?";
		crevent.option1 = "Save it";
		crevent.option2 = "Leave it";
		crevent.isLeave = true;
		crevent.eventAnimation = "pinned";
		crevent.leaveOPtion = 2;
		crevent.isNOthing = true;
		crevent.nothingOption = 1;
		this.events.Add(crevent);
		crevent.afterText1 = "The animal has been freed and seems unhurt. It bounces off into the sunset. (Press anywhere to continue).";
		crevent.afterText2 = "The animal whimpers as you walk away. (Press Anywhere to Continue).";
		CRevent crevent2 = new CRevent();
		crevent2.isTextEvent = true;
		crevent2.eventTitle = "Lost Love note";
		crevent2.eventSaveName = "xiwang2";
		crevent2.numberOfOptions = 2;
		crevent2.eventText = "There seems to be a letter in a small re-entry case. The letter is addressed to a man at a nearby star base. We could probably scan the contents of the letter and send it, without looking of course!";
		crevent2.option1 = "Look at the letter";
		crevent2.option2 = "Send the letter";
		crevent2.isNOthing = true;
		crevent2.moneyOption = 2;
		crevent2.isGetMoney = true;
		crevent2.nothingOption = 1;
		crevent2.amountToDamage = 500;
		crevent2.eventAnimation = "letter";
		crevent2.afterText1 = "Dearest Henry, I hope this letter makes it to your post and will find the letter without problem. I have found loves in the arm of a beautiful Kursha male. He treats me well, and I am lost in his giant giant eyes. I am sure you will understand. - Lacy";
		crevent2.afterText2 = "You've sent off the letter, and a response of 'Thank You' returns quickly. We've also received $500 dy  (Press Anywhere to Continue).";
		for (int i = 0; i < 4; i++)
		{
			this.lootList.Add("ammo");
		}
		for (int j = 0; j < 4; j++)
		{
			this.lootList.Add("healthpack");
		}
		this.lootList.Add("drop_wildarmor_head");
		this.lootList.Add("drop_wildarmor_chest");
		this.lootList.Add("drop_wildarmor_legs");
		this.lootList.Add("drop_wildarmor_chest");
		this.lootList.Add("drop_wildarmor_legs");
		this.events.Add(crevent2);
	}
}
public class Zephyr_colony : PlanetMap
{
	/// <summary>
	/// Island map with no parallax layers, events or objective; the atlases are registered before
	/// any other field is set, unlike the other constructors here.
	/// </summary>
	public Zephyr_colony()
	{
		base.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		base.setAtlasesToUse("Atlases/", "tileset_human");
		base.setAtlasesToUse("Atlases/", "images_planetItems");
		base.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		base.setAtlasesToUse("Backgrounds/", "humanparallax");
		base.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.musicString = "planet_soundscape3";
		this.level = "zephyr";
		this.planetString = "planet_mclass_smallisland";
		this.stationString = string.Empty;
		this.backgroundstring = "beachbg";
		this.mapToGenerate = "zephyr.tmx";
		for (int i = 0; i < 4; i++)
		{
			this.lootList.Add("ammo");
		}
		for (int j = 0; j < 4; j++)
		{
			this.lootList.Add("healthpack");
		}
		// Three spacesuit pieces and an archer drop follow the eight basic entries, for 12 loot
		// entries.
		this.saveString = "zephyr";
		this.lootList.Add("drop_spacesuit_head");
		this.lootList.Add("drop_spacesuit_chest");
		this.lootList.Add("drop_spacesuit_legs");
		this.lootList.Add("drop_archer");
	}
}
public class Zoo_end : PlanetMap
{
	/// <summary>
	/// Final map with two rain layers, fixed music and a single-target kill objective carrying the
	/// largest reward in this file.
	/// </summary>
	public Zoo_end()
	{
		this.backgroundstring = "zoobg";
		this.mapToGenerate = "final.tmx";
		this.musicString = "planet_zoo";
		this.level = "finale";
		base.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		base.setAtlasesToUse("Atlases/", "tileset_fate");
		base.setAtlasesToUse("Atlases/", "images_planetItems");
		base.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		base.setAtlasesToUse("Backgrounds/", "humanparallax");
		base.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.planetString = "planet_finale";
		this.stationString = string.Empty;
		// The two rain nodes match except for the sixth argument, which is 1 for the first node
		// and 0.5 for the second.
		ParallaxNode parallaxNode = new ParallaxNode("rain", false, true, false, 8f, 1f, false, 0f);
		// setAsRain gets very small first two values here, 0.001 and 0.005, against 1 and 3 for
		// the snow flakes.
		parallaxNode.setAsRain(0.001f, 0.005f, Futile.screen.height / 2f);
		this.parallaxLayers.addNodeToManager(parallaxNode);
		ParallaxNode parallaxNode2 = new ParallaxNode("rain", false, true, false, 8f, 0.5f, false, 0f);
		parallaxNode2.setAsRain(0.001f, 0.005f, Futile.screen.height / 2f);
		this.parallaxLayers.addNodeToManager(parallaxNode2);
		// This is the only map in this file that sets noRandomMusic.
		this.noRandomMusic = true;
		this.saveString = "finale";
		for (int i = 0; i < 4; i++)
		{
			this.lootList.Add("ammo");
		}
		for (int j = 0; j < 4; j++)
		{
			this.lootList.Add("healthpack");
		}
		this.maxObjective = 1;
		// reward is set to 1000000, but completedString here is fixed text that does not include
		// it.
		this.reward = 1000000;
		this.hasObjective = true;
		this.objectiveIsKill = "itsover";
		this.completedString = "The General Has Been Defeated";
		// objectivePlanet is set only here and in Zoo_zoo.
		this.objectivePlanet = "game";
	}
}
public class Zoo_zoo : PlanetMap
{
	/// <summary>
	/// Zoo map that shares the final map's background, planet string and rain pair, but sets no
	/// objective flag; its rain nodes use 7 where Zoo_end uses 8.
	/// </summary>
	public Zoo_zoo()
	{
		this.backgroundstring = "zoobg";
		this.mapToGenerate = "zoo.tmx";
		this.musicString = "planet_soundscape1";
		this.level = "zoo";
		base.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		base.setAtlasesToUse("Atlases/", "tileset_zoo");
		base.setAtlasesToUse("Atlases/", "images_planetItems");
		base.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		base.setAtlasesToUse("Backgrounds/", "humanparallax");
		base.setAtlasesToUse("Atlases/", "images_stationsitems");
		this.planetString = "planet_finale";
		this.stationString = string.Empty;
		ParallaxNode parallaxNode = new ParallaxNode("rain", false, true, false, 7f, 1f, false, 0f);
		parallaxNode.setAsRain(0.001f, 0.005f, Futile.screen.height / 2f);
		this.parallaxLayers.addNodeToManager(parallaxNode);
		ParallaxNode parallaxNode2 = new ParallaxNode("rain", false, true, false, 7f, 0.5f, false, 0f);
		parallaxNode2.setAsRain(0.001f, 0.005f, Futile.screen.height / 2f);
		this.parallaxLayers.addNodeToManager(parallaxNode2);
		this.saveString = "zoo";
		for (int i = 0; i < 4; i++)
		{
			this.lootList.Add("ammo");
		}
		for (int j = 0; j < 4; j++)
		{
			this.lootList.Add("healthpack");
		}
		// One drop_healthpack20 follows the eight basic entries, for nine loot entries.
		this.lootList.Add("drop_healthpack20");
		// objectivePlanet is set here even though this constructor does not set hasObjective.
		this.objectivePlanet = "game";
	}
}
public class ayudar : PlanetMap
{
	/// <summary>
	/// Toxic map with a scrolling smoke pair and the eight basic loot entries.
	/// </summary>
	public ayudar()
	{
		this.backgroundstring = "ayudarbg";
		this.mapToGenerate = "ayudar.tmx";
		this.musicString = string.Empty;
		this.musicString = "planet_soundscape 4";
		this.level = "ayudar";
		this.planetString = "planet_barren_toxic";
		this.stationString = string.Empty;
		base.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		base.setAtlasesToUse("Atlases/", "tileset_toxicworld");
		base.setAtlasesToUse("Atlases/", "images_planetItems");
		base.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		base.setAtlasesToUse("Backgrounds/", "humanparallax");
		base.setAtlasesToUse("Atlases/", "images_stationsitems");
		ParallaxNode parallaxNode = new ParallaxNode("ottsmoke", false, true, true, 0.2f, 0.9f, false, 0f);
		this.parallaxLayers.addNodeToManager(parallaxNode);
		// The smoke pair mirrors the Xiwang overworld fog: the same arguments, 0 and 960 as the
		// last argument, and cross-linked followIndex values. Unlike that fog, y and startY are
		// left as the constructor sets them.
		ParallaxNode parallaxNode2 = new ParallaxNode("ottsmoke", false, true, true, 0.2f, 0.9f, false, 960f);
		this.parallaxLayers.addNodeToManager(parallaxNode2);
		parallaxNode.followIndex = 1;
		parallaxNode2.followIndex = 0;
		this.saveString = "ayudar";
		for (int i = 0; i < 4; i++)
		{
			this.lootList.Add("ammo");
		}
		for (int j = 0; j < 4; j++)
		{
			this.lootList.Add("healthpack");
		}
	}
}
public class ott_cave : PlanetMap
{
	/// <summary>
	/// War-planet cave map with a low smoke pair, a large loot list and two text events that also
	/// appear in ott_hideout.
	/// </summary>
	public ott_cave()
	{
		this.backgroundstring = "ottbg";
		this.mapToGenerate = "ott_enemybase.tmx";
		this.musicString = "planet_ott";
		this.level = "ott_cave";
		base.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		base.setAtlasesToUse("Atlases/", "tileset_war");
		base.setAtlasesToUse("Atlases/", "images_planetItems");
		base.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		base.setAtlasesToUse("Backgrounds/", "humanparallax");
		base.setAtlasesToUse("Atlases/", "images_stationsitems");
		// This smoke pair uses 0.2 for the sixth argument, where the Xiwang fog uses 0.9.
		ParallaxNode parallaxNode = new ParallaxNode("ottsmoke", false, true, true, 0.2f, 0.2f, false, 0f);
		this.parallaxLayers.addNodeToManager(parallaxNode);
		// y and startY are both set to 138 units above the bottom edge; with a screen half-height
		// of 320 that is -182.
		parallaxNode.y = -Futile.screen.halfHeight + 138f;
		parallaxNode.startY = -Futile.screen.halfHeight + 138f;
		ParallaxNode parallaxNode2 = new ParallaxNode("ottsmoke", false, true, true, 0.2f, 0.2f, false, 960f);
		this.parallaxLayers.addNodeToManager(parallaxNode2);
		parallaxNode2.y = parallaxNode.y;
		parallaxNode2.startY = parallaxNode2.y;
		parallaxNode.followIndex = 1;
		parallaxNode2.followIndex = 0;
		this.planetString = "planet_mclass_war";
		this.stationString = string.Empty;
		this.saveString = "ott_cave";
		// Loot is three blocks of four ammo, four healthpack and one rocket launcher, then a mech
		// suit and two drop_healthpack20. That makes 30 entries, of which 12 are ammo, 12 are
		// healthpack and 3 are rocket launchers.
		for (int i = 0; i < 4; i++)
		{
			this.lootList.Add("ammo");
		}
		for (int j = 0; j < 4; j++)
		{
			this.lootList.Add("healthpack");
		}
		this.lootList.Add("drop_rocketlauncher");
		for (int k = 0; k < 4; k++)
		{
			this.lootList.Add("ammo");
		}
		for (int l = 0; l < 4; l++)
		{
			this.lootList.Add("healthpack");
		}
		this.lootList.Add("drop_rocketlauncher");
		for (int m = 0; m < 4; m++)
		{
			this.lootList.Add("ammo");
		}
		for (int n = 0; n < 4; n++)
		{
			this.lootList.Add("healthpack");
		}
		this.lootList.Add("drop_rocketlauncher");
		this.lootList.Add("drop_mechsuit");
		this.lootList.Add("drop_healthpack20");
		this.lootList.Add("drop_healthpack20");
		this.events = new List<CRevent>();
		CRevent crevent = new CRevent();
		crevent.isTextEvent = true;
		crevent.eventTitle = "War Treasure";
		crevent.eventSaveName = "wartreasure";
		crevent.numberOfOptions = 2;
		crevent.eventText = "The planet is full of lost treasures. The spoils of conflicts long forgotten. The problem? It has long been a tactic of the Old Empire to place traps underneath treasure to get rid of greedy enemies. This treasure could be valuable, or it could blow up?";
		crevent.option1 = "Take it";
		crevent.option2 = "Leave it";
		crevent.isLeave = true;
		crevent.leaveOPtion = 2;
		crevent.eventAnimation = "treasure";
		crevent.isGetMoney = true;
		crevent.moneyOption = 1;
		// amountToDamage carries the 5000 money amount for option 1, the same figure quoted in
		// afterText1.
		crevent.amountToDamage = 5000;
		this.events.Add(crevent);
		crevent.afterText1 = "We've looted a bounty of Dynium pennies. It was worth $5000dy! (Press anywhere to continue).";
		crevent.afterText2 = "The coins and relics glimmer menacingly. Their gold is simply a web of lies (Press anywhere to continue).";
		// The second event is built with an object initializer, so all its fields, including both
		// after texts, are set before it is added to the list.
		CRevent item = new CRevent
		{
			isTextEvent = true,
			eventSaveName = "oldnuke",
			eventTitle = "Old Nuke",
			numberOfOptions = 2,
			eventAnimation = "oldnuke",
			eventText = "The nuclear weapons the humans used while in servitude to the Old Empire were some of the most dangerous and powerful weapons of their time. Precisions missiles could simply turn a building in a radioactive heap, or death missiles could wipe out cities. This one seems to have been lodged against some webs, and will explode. Shall we attempt to disarm it?",
			option1 = "Disarm It",
			option2 = "Carefully ignore it",
			isLeave = true,
			isDamagePlayer = true,
			leaveOPtion = 2,
			damagePlayerOption = 1,
			isNOthing = true,
			amountToDamage = 100,
			afterText1 = "I don't know why we decided to try and disarm it, no one is an explosives expert. The missile as a precision missle dealing 100 damage to our ship.(Press anywhere to continue).",
			afterText2 = "The webs holding the bomb up seem a bit flimsy (Press anywhere to continue)."
		};
		this.events.Add(item);
	}
}
public class ott_hideout : PlanetMap
{
	/// <summary>
	/// Facility map built like ott_cave, with the same atlases, smoke pair, loot and events, plus a
	/// single-target kill objective.
	/// </summary>
	public ott_hideout()
	{
		this.backgroundstring = "ottbg";
		this.mapToGenerate = "ott_facility.tmx";
		this.musicString = "planet_ott";
		this.level = "ott_facility";
		base.setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		base.setAtlasesToUse("Atlases/", "tileset_war");
		base.setAtlasesToUse("Atlases/", "images_planetItems");
		base.setAtlasesToUse("Backgrounds/", "humanbackgrounds");
		base.setAtlasesToUse("Backgrounds/", "humanparallax");
		base.setAtlasesToUse("Atlases/", "images_stationsitems");
		ParallaxNode parallaxNode = new ParallaxNode("ottsmoke", false, true, true, 0.2f, 0.2f, false, 0f);
		this.parallaxLayers.addNodeToManager(parallaxNode);
		parallaxNode.y = -Futile.screen.halfHeight + 138f;
		parallaxNode.startY = -Futile.screen.halfHeight + 138f;
		ParallaxNode parallaxNode2 = new ParallaxNode("ottsmoke", false, true, true, 0.2f, 0.2f, false, 960f);
		this.parallaxLayers.addNodeToManager(parallaxNode2);
		parallaxNode2.y = parallaxNode.y;
		parallaxNode2.startY = parallaxNode2.y;
		parallaxNode.followIndex = 1;
		parallaxNode2.followIndex = 0;
		this.planetString = "planet_mclass_war";
		this.stationString = string.Empty;
		// saveString and level differ from ott_cave, but the event save names wartreasure and
		// oldnuke are the same in both maps.
		this.saveString = "ott_facility";
		for (int i = 0; i < 4; i++)
		{
			this.lootList.Add("ammo");
		}
		for (int j = 0; j < 4; j++)
		{
			this.lootList.Add("healthpack");
		}
		this.lootList.Add("drop_rocketlauncher");
		for (int k = 0; k < 4; k++)
		{
			this.lootList.Add("ammo");
		}
		for (int l = 0; l < 4; l++)
		{
			this.lootList.Add("healthpack");
		}
		this.lootList.Add("drop_rocketlauncher");
		for (int m = 0; m < 4; m++)
		{
			this.lootList.Add("ammo");
		}
		for (int n = 0; n < 4; n++)
		{
			this.lootList.Add("healthpack");
		}
		this.lootList.Add("drop_rocketlauncher");
		this.lootList.Add("drop_mechsuit");
		this.lootList.Add("drop_healthpack20");
		this.lootList.Add("drop_healthpack20");
		// This kill objective sets no reward, so reward keeps whatever PlanetMap gives it, and
		// completedString is fixed text.
		this.maxObjective = 1;
		this.hasObjective = true;
		this.objectiveIsKill = "Ott";
		this.completedString = "The Old Empire General has been defeated.";
		this.events = new List<CRevent>();
		CRevent crevent = new CRevent();
		crevent.isTextEvent = true;
		crevent.eventTitle = "War Treasure";
		crevent.eventSaveName = "wartreasure";
		crevent.numberOfOptions = 2;
		crevent.eventText = "The planet is full of lost treasures. The spoils of conflicts long forgotten. The problem? It has long been a tactic of the Old Empire to place traps underneath treasure to get rid of greedy enemies. This treasure could be valuable, or it could blow up?";
		crevent.option1 = "Take it";
		crevent.option2 = "Leave it";
		crevent.isLeave = true;
		crevent.leaveOPtion = 2;
		crevent.eventAnimation = "treasure";
		crevent.isGetMoney = true;
		crevent.moneyOption = 1;
		crevent.amountToDamage = 5000;
		this.events.Add(crevent);
		crevent.afterText1 = "We've looted a bounty of Dynium pennies. It was worth $5000dy! (Press anywhere to continue).";
		crevent.afterText2 = "The coins and relics glimmer menacingly. Their gold is simply a web of lies (Press anywhere to continue).";
		// As in ott_cave, the nuke event carries 100 in amountToDamage, tied to option 1 through
		// damagePlayerOption; this matches the 100 damage described in afterText1.
		CRevent item = new CRevent
		{
			isTextEvent = true,
			eventSaveName = "oldnuke",
			eventTitle = "Old Nuke",
			numberOfOptions = 2,
			eventAnimation = "oldnuke",
			eventText = "The nuclear weapons the humans used while in servitude to the Old Empire were some of the most dangerous and powerful weapons of their time. Precisions missiles could simply turn a building in a radioactive heap, or death missiles could wipe out cities. This one seems to have been lodged against some webs, and will explode. Shall we attempt to disarm it?",
			option1 = "Disarm It",
			option2 = "Carefully ignore it",
			isLeave = true,
			isDamagePlayer = true,
			leaveOPtion = 2,
			damagePlayerOption = 1,
			isNOthing = true,
			amountToDamage = 100,
			afterText1 = "I don't know why we decided to try and disarm it, no one is an explosives expert. The missile as a precision missle dealing 100 damage to our ship.(Press anywhere to continue).",
			afterText2 = "The webs holding the bomb up seem a bit flimsy (Press anywhere to continue)."
		};
		this.events.Add(item);
	}
}
