/*
 * Sets up the Kuten planet map in its constructor: tile map, music, background, planet sprite,
 * atlases and a planet-type objective with maxObjective 6. It builds a long enemy loot list in
 * three runs of ammo, healthpack, tau armour and googun entries. The middle run also adds a sword.
 */
using UnityEngine;

public class Kuten:PlanetMap
{
    public Kuten()
    {
        backgroundstring = "kuten";
        mapToGenerate = "kuten.tmx";   
        musicString="";
        musicString = "planet_soundscape1";
        level = "Kuten";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "tileset_exteris");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");

        planetString = "planet_aclass_bluetiny";
        stationString = "";
        saveString = "kuten";
        // Unlike Horizon's objective of 2, this planet-type objective sets maxObjective to 6, with
        // objectivePlanet naming this map.
        hasObjective = true;
        maxObjective = 6;
        objectiveIsPL = true;
        objectivePlanet = "Kuten";

        //item loot from enemies
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("drop_tau_head");
        lootList.Add("drop_tau_chest");
        lootList.Add("drop_tau_legs");
        lootList.Add("drop_googun");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("drop_tau_head");
        lootList.Add("drop_tau_chest");
        lootList.Add("drop_tau_legs");
        lootList.Add("drop_googun");
        // drop_sword is added only here, so it is 1 of the 40 entries, against 12 ammo, 15
        // healthpack and three each of the tau pieces and googun.
        lootList.Add("drop_sword");

        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("drop_tau_head");
        lootList.Add("drop_tau_chest");
        lootList.Add("drop_tau_legs");
        lootList.Add("drop_googun");
    }

}
