/*
 * Sets up the Horizon map in its constructor. It uses title star graphics and the tileset_fate
 * atlas instead of the enemy sprite atlas, a station string, a planet-type objective with
 * maxObjective 2, and random music turned off. Two star layers form a pair through followIndex.
 * The loot list holds four ammo, four healthpack and two equipment drops.
 */
using UnityEngine;

public class Horizon:PlanetMap
{
    public Horizon()
    {
        backgroundstring = "title_stars1";
        mapToGenerate = "horizon.tmx";   
        musicString = "planet_horizon";
        level = "Horizon";
        setAtlasesToUse("Atlases/", "tileset_fate");
        setAtlasesToUse("Atlases/", "titlegfx");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");

        planetString = "planet_barren_dead1";
        stationString = "starport1";
        saveString = "horizon";
        hasObjective = true;
        maxObjective = 2;
        objectiveIsPL = true;
        objectivePlanet = "Horizon";

        noRandomMusic=true;

        ParallaxNode parastars2 = new ParallaxNode("title_stars2", false, true, true, 0.05f, 0.9f);
        parallaxLayers.addNodeToManager(parastars2);
        ParallaxNode parastars3 = new ParallaxNode("title_stars3", false, true, true, 0.05f, 0.9f,false,960);
        parallaxLayers.addNodeToManager(parastars3);

        // parastars2 is added first and points to 1, and parastars3 is added second and points to
        // 0, so each refers to the other.
        parastars2.followIndex=1;
        parastars3.followIndex=0;

        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("drop_powerarmor");
        lootList.Add("drop_ar15");

    }

}
