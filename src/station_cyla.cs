/// <summary>
/// Sets up a station map in its constructor by filling PlanetMap fields: map file, music, level and
/// save keys, atlases, and ice planet and station sprites. It turns fog of war off, adds two star
/// parallax layers with crossed followIndex values, and fills an 18-entry loot list.
/// </summary>
public class station_cyla : PlanetMap
{
	public station_cyla()
	{
		backgroundstring = BackgroundCamera.BGImageTypes.title_stars1.ToString();
		mapToGenerate = "station_cyla.tmx";
		musicString = "planet_soundscape1";
		level = "cyla";
		this.setAtlasesToUse(@"Atlases/","tileset_kurshaship");
		this.setAtlasesToUse(@"Atlases/","titlegfx");
		this.setAtlasesToUse(@"Atlases/","images_planetItems");
		this.setAtlasesToUse(@"Backgrounds/","humanbackgrounds");
		this.setAtlasesToUse(@"Backgrounds/","humanparallax");
		this.setAtlasesToUse(@"Atlases/","images_stationsitems");
		planetString = "planet_ice_whitepangea";
		stationString = "starport5";
		
		usesFoW = false;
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
		
		saveString = "station_cyla";
		
		// Ammo and healthpack each appear 6 times among the 18 entries, and each armor and suit
		// piece appears once.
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
		
	}
}
