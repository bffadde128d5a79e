/// <summary>
/// Builds the Robar map in its constructor by assigning inherited PlanetMap fields: background, tmx
/// file, music, level, six atlases and planet art. Its saveString is "pixcoin" rather than the map
/// name. Its loot list gets eight entries, four "ammo" and four "healthpack", and the constructor
/// adds no parallax nodes or events.
/// </summary>
public class Robar : PlanetMap {

    public Robar () {
		backgroundstring = "robarbg";
		mapToGenerate = "robar.tmx";
		musicString = "planet_soundscape2";
		level = "robar";
		
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_exteris");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		
		saveString = "pixcoin";
		planetString = "planet_barreny_tino";
		stationString = "";
		
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
	}

}
