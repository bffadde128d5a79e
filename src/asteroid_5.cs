/*
 * Configures an asteroid map in its constructor: map file, background, music, level and seven
 * atlases. It adds two star layers that reference each other through followIndex, then fills an
 * eighteen-entry loot list. It shares level asteroid_four with asteroid_4 but loads
 * asteroidFive.tmx and saves under asteroidFive.
 */
using UnityEngine;

public class asteroid_5:PlanetMap
{
	
	public asteroid_5()
	{
		backgroundstring = "title_stars1";
		mapToGenerate = "asteroidFive.tmx";
		musicString = "planet_soundscape 4";
		level = "asteroid_four";
		this.setAtlasesToUse("Atlases/","tileset_homebase");
		this.setAtlasesToUse("Atlases/","titlegfx");
		this.setAtlasesToUse("Atlases/","images_planetItems");
		this.setAtlasesToUse("Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/","humanparallax");
		this.setAtlasesToUse("Atlases/","images_stationsitems");
		this.setAtlasesToUse("Atlases/","tileset_asteroid");
		
		// Same star pair as the other asteroid maps: final argument 0f then 960f, with followIndex
		// crossed to 1 and 0 in the order added.
		ParallaxNode theSpace0 = new ParallaxNode("title_stars2", false, true, true, 0.05f, 0.9f, false, 0f);
		parallaxLayers.addNodeToManager(theSpace0);
		ParallaxNode theSpace1 = new ParallaxNode("title_stars3", false, true, true, 0.05f, 0.9f, false, 960f);
		parallaxLayers.addNodeToManager(theSpace1);
		theSpace0.followIndex=1;
		theSpace1.followIndex=0;
		
		saveString = "asteroidFive";
		
		// Eighteen entries: ammo and healthpack six times each, then three standard-armor and
		// three spacesuit drops.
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
