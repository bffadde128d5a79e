/*
 * Configures the second derelict station map, which shares level derelict_one with derelict_1 but
 * loads derelictStationtwo.tmx and saves under humanderelict2. It also adds two crossed star
 * layers and a single ammo loot entry.
 */
using UnityEngine;

public class derelict_2:PlanetMap
{
	
	public derelict_2()
	{
		backgroundstring = "title_stars1";
		mapToGenerate = "derelictStationtwo.tmx";
		musicString = "planet_soundscape1";
		level = "derelict_one";
		musicString = "Ship_Ambient_02_To_Be_Played_Quietly";
		this.setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		this.setAtlasesToUse("Atlases/","titlegfx");
		this.setAtlasesToUse("Atlases/","images_planetItems");
		this.setAtlasesToUse("Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse("Backgrounds/","humanparallax");
		this.setAtlasesToUse("Atlases/","images_stationsitems");
		this.setAtlasesToUse("Atlases/","tileset_humanship");
		saveString = "humanderelict2";
		
		// Same two star layers as derelict_1, with followIndex crossed in the order added.
		ParallaxNode theSpace0 = new ParallaxNode("title_stars2", false, true, true, 0.05f, 0.9f, false, 0f);
		parallaxLayers.addNodeToManager(theSpace0);
		ParallaxNode theSpace1 = new ParallaxNode("title_stars3", false, true, true, 0.05f, 0.9f, false, 960f);
		parallaxLayers.addNodeToManager(theSpace1);
		theSpace0.followIndex=1;
		theSpace1.followIndex=0;
		
		lootList.Add("ammo");

	}
	
}
