/// <summary>
/// Builds the Reekompensa map entirely in its constructor, assigning inherited PlanetMap fields for
/// map file, music, level, planet art and six atlases. It also sets the save key and fills lootList
/// with four "ammo" and four "healthpack" entries. musicString is assigned twice, and the later
/// value is the one kept.
/// </summary>
public class Reekompensa : PlanetMap {

    public Reekompensa () {
		backgroundstring = "ayudarbg";
		mapToGenerate = "reekompensa.tmx";
		musicString = "";
		musicString = "planet_soundscape 1";
		level = "reekompensa";
		planetString = "planet_toxic_reekompensa";
		stationString = "";
		
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_toxicworld");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		
		saveString = "reekompensa";
		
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
