/*
 * Sets up one PlanetMap level: the map file, background, soundscape, level and save keys, the
 * sprite atlases to load, two star parallax layers and a loot list with a single ammo entry.
 */
using UnityEngine;

public class ark1 : PlanetMap
{

    public ark1() : base()
    {


        backgroundstring = "title_stars1";
        mapToGenerate = "ark1.tmx";
        musicString = "planet_soundscape1";
        level = "ark1";
        // This second assignment replaces the soundscape set a few lines above, so the ship
        // ambient track is the one kept.
        musicString = "Ship_Ambient_02_To_Be_Played_Quietly";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "titlegfx" );
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");
        setAtlasesToUse("Atlases/", "tileset_humanship");
        saveString = "ark1";
        ParallaxNode pn = new ParallaxNode("title_stars2", false, true, true, .05f, .9f, false, 0);
        parallaxLayers.addNodeToManager(pn);
        ParallaxNode pn2 = new ParallaxNode("title_stars3", false, true, true, .05f, .9f, false, 960f);
        parallaxLayers.addNodeToManager(pn2);
        // Each node points at the other: pn, added first, gets followIndex 1 and pn2 gets 0.
        pn.followIndex = 1;
        pn2.followIndex = 0;
        lootList.Add("ammo");
    }
}
