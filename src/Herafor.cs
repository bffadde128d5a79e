/*
 * Sets up the Herafor ice planet map in its constructor: tile map, background, planet sprite,
 * atlases, two static snow backgrounds and a snowflake layer set up as rain. It also sets an
 * objective with maxObjective 3 and a loot list of one ammo entry. It sets atmostring and leaves
 * musicString unset.
 */
using UnityEngine;

public class Herafor:PlanetMap
{
    public Herafor()
    {
        backgroundstring = "heraforbg";
        mapToGenerate = "herafor.tmx";   
        level = "herafor";
        atmostring = "OLDambient_snow";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "tileset_iceworld");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");

        planetString = "planet_ice_bluesomewhite";
        stationString = "";
        saveString = "herafor";

        ParallaxNode mainpara = new ParallaxNode("snowpara2", true, false, false, 0,1, true, 0);
        parallaxLayers.addNodeToManager(mainpara);

        ParallaxNode mainpara2 = new ParallaxNode("snowpara1", true, false, false, 0,1, true, 0);
        parallaxLayers.addNodeToManager(mainpara2);

        ParallaxNode flakes = new ParallaxNode("flake", false, true, false, 2,1, false, 0);
        // The third argument is positive here, +320 on a 640-high screen, whereas the rain and
        // bubble layers on other maps use a negative value.
        flakes.setAsRain(0.05f, 0.2f,Futile.screen.height / 2);
        parallaxLayers.addNodeToManager(flakes);

        hasObjective = true;
        maxObjective = 3;
        lootList.Add("ammo"); 
    }

}
