/*
 * Configures a derelict station map in its constructor: map file, background, music, level and
 * seven atlases. It adds two crossed star layers and a loot list of one ammo entry. No events are
 * built.
 */
using UnityEngine;

public class derelict_1:PlanetMap
{
	
	public derelict_1()
	{
		backgroundstring = "title_stars1";
		mapToGenerate = "derelictStationOne.tmx";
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
		saveString = "humanderelict1";
		
		// Star layers matching the asteroid maps, with followIndex crossed to 1 and 0 in the order
		// added.
		ParallaxNode theSpace0 = new ParallaxNode("title_stars2", false, true, true, 0.05f, 0.9f, false, 0f);
		parallaxLayers.addNodeToManager(theSpace0);
		ParallaxNode theSpace1 = new ParallaxNode("title_stars3", false, true, true, 0.05f, 0.9f, false, 960f);
		parallaxLayers.addNodeToManager(theSpace1);
		theSpace0.followIndex=1;
		theSpace1.followIndex=0;
		
		lootList.Add("ammo");

	}
	
}
