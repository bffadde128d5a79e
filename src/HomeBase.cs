/*
 * Sets up the home base map by filling fields inherited from PlanetMap in its constructor: map
 * file, music, level and save keys, planet and station sprites, atlases, two star parallax layers
 * and a loot list. It turns fog of war off. It adds one clickable special NPC to npcs only when
 * StatsAndModiferManager.getDY returns exactly 5000 and the "internetjanitor" ID is absent.
 */
using System.Collections.Generic;
using UnityEngine;

public class HomeBase : PlanetMap
{
	public HomeBase()
	{
		backgroundstring = BackgroundCamera.BGImageTypes.title_stars1.ToString();
		mapToGenerate = "homebase.tmx";
		musicString = "planet_tradeco";
		level = "tradeco";
		planetString = "planet_barren_grayscratches";
		stationString = "starport3";
		this.setAtlasesToUse(@"Atlases/","tileset_homebase");
		this.setAtlasesToUse(@"Atlases/","titlegfx");
		this.setAtlasesToUse(@"Atlases/","images_planetItems");
		this.setAtlasesToUse(@"Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse(@"Backgrounds/","humanparallax");
		this.setAtlasesToUse(@"Atlases/","images_stationsitems");
		this.saveString = "homebase";
		
		
		
		// Both star layers take the same .05f and .9f pair. Apart from its image, the second
		// differs only in the extra false and 960 arguments.
		ParallaxNode pn0 = new ParallaxNode(BackgroundCamera.BGImageTypes.title_stars2.ToString(), false, true, true, .05f, .9f);
		parallaxLayers.addNodeToManager(pn0);

		ParallaxNode pn05 = new ParallaxNode(BackgroundCamera.BGImageTypes.title_stars3.ToString(), false, true, true, .05f, .9f, false, 960);
		parallaxLayers.addNodeToManager(pn05);
		
		// The followIndex values run opposite to the add order: pn0 was added first and gets 1,
		// and pn05 was added second and gets 0.
		pn0.followIndex = 1;
		pn05.followIndex = 0;
		
		// The entries repeat. Ammo and healthpack each appear 6 times among the 18 strings, and
		// each of the six armor and suit pieces appears once.
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.ammo.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.healthpack.ToString());
		lootList.Add(PickUp.PickUpTypes.drop_standardarmor_head.ToString());
		lootList.Add(PickUp.PickUpTypes.drop_standardarmor_chest.ToString());
		lootList.Add(PickUp.PickUpTypes.drop_standardarmor_legs.ToString());
		lootList.Add(PickUp.PickUpTypes.drop_spacesuit_head.ToString());
		lootList.Add(PickUp.PickUpTypes.drop_spacesuit_chest.ToString());
		lootList.Add(PickUp.PickUpTypes.drop_spacesuit_legs.ToString());
		
		// A list that already exists is kept and appended to. A new one is made only when npcs is
		// null.
		if(npcs == null)
		{
			npcs = new List<NPC>();
		}
		usesFoW = false;
		
		// The DY test is exact equality, so a value of 4999 or 5001 skips the NPC. The hasID test
		// stops a second copy once that ID exists.
		if(StatsAndModiferManager.getDY() == 5000 && StatsAndModiferManager.hasID("internetjanitor") == false)
		{
			NPC moneyJanitor = CrewGenerator.generateSpecialNPC("internetjanitor");
			moneyJanitor.inUse = true;
			moneyJanitor.canBeClicked = true;
			// The NPC spawns at the fixed point (200, 224), and its flags are set before it joins
			// npcs.
			moneyJanitor.setTotallyAtPosition(new Vector2(200,224));
			npcs.Add(moneyJanitor);
		}
	}
}
