/*
 * Configures an asteroid map in its constructor: map file, background, music, level and seven
 * atlases. It adds two star parallax layers that reference each other, then fills an
 * eighteen-entry loot list. No events are built. The level name is asteroid_one, while the save
 * key is asteroidThree.
 */
using UnityEngine;

public class asteroid_3:PlanetMap
{
	
	public asteroid_3()
	{
		backgroundstring = "title_stars1";
		mapToGenerate = "asteroidThree.tmx";
		musicString = "planet_soundscape 4";
		level = "asteroid_one";
		this.setAtlasesToUse("Atlases/","tileset_homebase");
		this.setAtlasesToUse("Atlases/","titlegfx");
		this.setAtlasesToUse("Atlases/","images_planetItems");
		this.setAtlasesToUse("Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/","humanparallax");
		this.setAtlasesToUse("Atlases/","images_stationsitems");
		this.setAtlasesToUse("Atlases/","tileset_asteroid");
		saveString = "asteroidThree";
		
		// The two star layers differ only in image and final argument (0f and 960f). Their
		// followIndex values cross over: 1 for theSpace0, 0 for theSpace1, matching the order they
		// were added.
		ParallaxNode theSpace0 = new ParallaxNode("title_stars2", false, true, true, 0.05f, 0.9f, false, 0f);
		parallaxLayers.addNodeToManager(theSpace0);
		ParallaxNode theSpace1 = new ParallaxNode("title_stars3", false, true, true, 0.05f, 0.9f, false, 960f);
		parallaxLayers.addNodeToManager(theSpace1);
		theSpace0.followIndex=1;
		theSpace1.followIndex=0;
		
		
		
		
		// Eighteen entries: ammo and healthpack six each, in two blocks of three, then six armor
		// drops.
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("drop_standardarmor_head");
		lootList.Add("drop_standardarmor_chest");
		lootList.Add("drop_standardarmor_legs");
		lootList.Add("drop_spacesuit_head");
		lootList.Add("drop_spacesuit_chest");
		lootList.Add("drop_spacesuit_legs");
		
	}
	
}
