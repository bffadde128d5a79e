/*
 * Sets up the casino map in its constructor by filling PlanetMap fields: map file, music, level
 * and save keys, moon and station sprites, atlases and two star parallax layers. Fog of war is not
 * set here, so it keeps PlanetMap's value.
 */
using UnityEngine;



public class station_casino : PlanetMap
{
	public station_casino()
	{
		backgroundstring = BackgroundCamera.BGImageTypes.title_stars1.ToString();
		mapToGenerate = "casino.tmx";
		musicString = "planet_tradeco";
		level = "casino";
		planetString = "planet_barren_smallmoon";
		stationString = "starport7";
		this.setAtlasesToUse(@"Atlases/","tileset_warehouse");
		this.setAtlasesToUse(@"Atlases/","titlegfx");
		this.setAtlasesToUse(@"Atlases/","images_planetItems");
		this.setAtlasesToUse(@"Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse(@"Backgrounds/","humanparallax");
		this.setAtlasesToUse(@"Atlases/","images_stationsitems");
		ParallaxNode pn0 = new ParallaxNode(BackgroundCamera.BGImageTypes.title_stars2.ToString(), false, true, true, .05f, .9f);
		parallaxLayers.addNodeToManager(pn0);

		// The second layer differs from the first only in its image and the extra false and 960
		// arguments.
		ParallaxNode pn05 = new ParallaxNode(BackgroundCamera.BGImageTypes.title_stars3.ToString(), false, true, true, .05f, .9f, false, 960);
		parallaxLayers.addNodeToManager(pn05);
		// The followIndex values run opposite to the add order, 1 for the first layer and 0 for
		// the second.
		pn0.followIndex = 1;
		pn05.followIndex = 0;
		
		saveString = "station_casino";
		
		// The list holds only 12 entries, 6 ammo and 6 healthpack, with no armor or suit drops.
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
	}
}
