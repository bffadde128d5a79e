/*
 * Configures an asteroid map in its constructor: map file, background, music, level and seven
 * atlases. It adds two star layers that reference each other through followIndex, then fills an
 * eighteen-entry loot list. Unlike asteroid_3, it uses the planet_soundscape2 music, and level
 * asteroid_four.
 */
using UnityEngine;

public class asteroid_4:PlanetMap
{
	
	public asteroid_4()
	{
		backgroundstring = "title_stars1";
		mapToGenerate = "asteroidFour.tmx";
		musicString = "planet_soundscape2";
		level = "asteroid_four";
		this.setAtlasesToUse("Atlases/","tileset_homebase");
		this.setAtlasesToUse("Atlases/","titlegfx");
		this.setAtlasesToUse("Atlases/","images_planetItems");
		this.setAtlasesToUse("Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/","humanparallax");
		this.setAtlasesToUse("Atlases/","images_stationsitems");
		this.setAtlasesToUse("Atlases/","tileset_asteroid");
		
		// The two layers share every argument except image and the final one (0f and 960f). Each
		// followIndex names the other layer: 1 then 0, in the order added.
		ParallaxNode theSpace0 = new ParallaxNode("title_stars2", false, true, true, 0.05f, 0.9f, false, 0f);
		parallaxLayers.addNodeToManager(theSpace0);
		ParallaxNode theSpace1 = new ParallaxNode("title_stars3", false, true, true, 0.05f, 0.9f, false, 960f);
		parallaxLayers.addNodeToManager(theSpace1);
		theSpace0.followIndex=1;
		theSpace1.followIndex=0;
		
		saveString = "asteroidFour";
		
		// Eighteen entries: six ammo, six healthpack in alternating groups of three, then six
		// armor drops.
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
