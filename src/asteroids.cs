/*
 * Defines two asteroid PlanetMap levels that share background, atlases, star parallax and loot,
 * and differ in map file, soundscape and save key; both set level to the same string.
 */
using UnityEngine;

public class asteroid_1 : PlanetMap
{
    public asteroid_1() : base()
    {

        backgroundstring = "title_stars1";
        mapToGenerate = "asteroidOne.tmx";
        musicString = "planet_soundscape1";
        level = "asteroid_one";
        setAtlasesToUse("Atlases/", "tileset_homebase");
        setAtlasesToUse("Atlases/", "titlegfx" );
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");
        setAtlasesToUse("Atlases/", "tileset_asteroid");
        saveString = "asteroidOne";
        // Two star layers, the second offset by 960; each is given the other's followIndex, 1 for
        // the first added and 0 for the second.
        ParallaxNode pn = new ParallaxNode("title_stars2", false, true, true, .05f, .9f, false, 0);
        parallaxLayers.addNodeToManager(pn);
        ParallaxNode pn2 = new ParallaxNode("title_stars3", false, true, true, .05f, .9f, false, 960f);
        parallaxLayers.addNodeToManager(pn2);
        pn.followIndex = 1;
        pn2.followIndex = 0;
        // The loot list has 18 entries: six ammo and six healthpack in alternating groups of
        // three, then one each of the standard armour and spacesuit head, chest and legs drops.
        // Repeated names stay as separate entries.
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("drop_standardarmor_head");
        lootList.Add("drop_standardarmor_chest");
        lootList.Add("drop_standardarmor_legs");
        lootList.Add("drop_spacesuit_head");
        lootList.Add("drop_spacesuit_chest");
        lootList.Add("drop_spacesuit_legs");
    }

}


public class asteroid_2 : PlanetMap
{
    /// <summary>
    /// Same setup as asteroid_1 apart from the map file, the second soundscape and the save key,
    /// which here is set after the parallax layers.
    /// </summary>
    public asteroid_2() : base()
    {

        backgroundstring = "title_stars1";
        mapToGenerate = "asteroidTwo.tmx";
        musicString = "planet_soundscape2";
        // The level key is the same string that asteroid_1 uses.
        level = "asteroid_one";
        setAtlasesToUse("Atlases/", "tileset_homebase");
        setAtlasesToUse("Atlases/", "titlegfx" );
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");
        setAtlasesToUse("Atlases/", "tileset_asteroid");
        ParallaxNode pn = new ParallaxNode("title_stars2", false, true, true, .05f, .9f, false, 0);
        parallaxLayers.addNodeToManager(pn);
        ParallaxNode pn2 = new ParallaxNode("title_stars3", false, true, true, .05f, .9f, false, 960f);
        parallaxLayers.addNodeToManager(pn2);
        pn.followIndex = 1;
        pn2.followIndex = 0;
        saveString = "asteroidTwo";
        // Same 18-entry loot list as asteroid_1.
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("drop_standardarmor_head");
        lootList.Add("drop_standardarmor_chest");
        lootList.Add("drop_standardarmor_legs");
        lootList.Add("drop_spacesuit_head");
        lootList.Add("drop_spacesuit_chest");
        lootList.Add("drop_spacesuit_legs");
    }

}
