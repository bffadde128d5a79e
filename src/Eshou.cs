/*
 * Sets up the Eshou desert planet map in its constructor by setting the inherited PlanetMap fields
 * for tile map, music, background, atlases and save name. It fills the enemy loot list with four
 * ammo and four healthpack entries. It adds no parallax layers, events or objective.
 */
using UnityEngine;

public class Eshou:PlanetMap
{
    public Eshou()
    {
        backgroundstring = "eshoubg";
        mapToGenerate = "eshou.tmx";   
        musicString = "OLDambient_snow";
        level = "eshou";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "tileset_desert");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");

        planetString = "planet_desert_small";
        stationString = "";
        saveString = "eshou";

        //item loot from enemies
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
