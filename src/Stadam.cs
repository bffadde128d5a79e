/// <summary>
/// Builds the Stadam map in its constructor by assigning inherited PlanetMap fields: background,
/// map file, music, level, planet art and six atlases. It turns usesFoW off, sets the save key and
/// fills lootList with four "ammo" and four "healthpack" entries. It adds no parallax nodes or
/// events.
/// </summary>
public class Stadam : PlanetMap {

    public Stadam () {
		backgroundstring = "stadambg";
		mapToGenerate = "stadam.tmx";
		musicString = "planet_soundscape3";
        level = "stadam";
		planetString = "planet_mclass_browncloud";
		stationString = "";
		
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_colony");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		usesFoW = false;
		saveString = "stadam";
		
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
