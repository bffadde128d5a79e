/*
 * Configures an asteroid map in its constructor: map file, background, music, level and seven
 * atlases. It adds two star layers that reference each other, then fills an eighteen-entry loot
 * list. Its level and save key are the only ones among the asteroid maps named after the map's own
 * number.
 */
using UnityEngine;

public class asteroid_6:PlanetMap
{
	
	public asteroid_6()
	{
		backgroundstring = "title_stars1";
		mapToGenerate = "asteroidSix.tmx";
		musicString = "planet_soundscape2";
		level = "asteroid_six";
		this.setAtlasesToUse("Atlases/","tileset_homebase");
		this.setAtlasesToUse("Atlases/","titlegfx");
		this.setAtlasesToUse("Atlases/","images_planetItems");
		this.setAtlasesToUse("Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/","humanparallax");
		this.setAtlasesToUse("Atlases/","images_stationsitems");
		this.setAtlasesToUse("Atlases/","tileset_asteroid");
		
		// The star pair differs only in image and final argument (0f against 960f). followIndex is
		// crossed, 1 and 0, matching the order of the two adds.
		ParallaxNode theSpace0 = new ParallaxNode("title_stars2", false, true, true, 0.05f, 0.9f, false, 0f);
		parallaxLayers.addNodeToManager(theSpace0);
		ParallaxNode theSpace1 = new ParallaxNode("title_stars3", false, true, true, 0.05f, 0.9f, false, 960f);
		parallaxLayers.addNodeToManager(theSpace1);
		theSpace0.followIndex=1;
		theSpace1.followIndex=0;
		
		saveString = "asteroidSix";
		
		
		// Eighteen entries: ammo and healthpack appear six times each, followed by the six armor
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
