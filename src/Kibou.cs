/*
 * Sets up the Kibou planet map in its constructor by setting inherited PlanetMap fields for tile
 * map, music, background, planet sprite, atlases and save name. It adds four ammo and four
 * healthpack entries to the enemy loot list. It has no parallax layers, events or objective.
 */
using UnityEngine;

public class Kibou:PlanetMap
{
    public Kibou()
    {
        backgroundstring = "sky1";
        mapToGenerate = "kibou.tmx";   
        musicString = "planet_soundscape2";
        level = "Kibou";
        planetString = "planet_mclass_dirty";
        stationString = "";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "tileset_humanplanet");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");
        saveString = "kibou";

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
