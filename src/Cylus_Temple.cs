/*
 * Sets up the Cylus temple planet map in its constructor by filling in fields inherited from
 * PlanetMap. These cover the tile map, music, background and sprite atlases, two parallax layers,
 * an enemy loot list, an interactable data objective and two text events with two choices each.
 * Nothing here runs after construction. Each value is only assigned for other code to read when
 * the map is used.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cylus_temple:PlanetMap
{
    public Cylus_temple()
    {
        backgroundstring = "extalien";
        mapToGenerate = "cylus_temple.tmx";   
        musicString = "planet_cylus";
        level = "cylus_temple";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "tileset_exteris");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");

        // The main background layer is added before the rain layer, so it is the first node this
        // constructor puts into parallaxLayers.
        ParallaxNode mainpara = new ParallaxNode("extpara", true, false, false, 0,1, true, 0);
        parallaxLayers.addNodeToManager(mainpara);

        saveString = "cylus_temple";
        
        maxObjective = 1;
        objectiveIsInteractable = true;
        objectivePlanet = "Cylus";
     
        ParallaxNode rain = new ParallaxNode("glob", false, true, false, -0.3f,1, false, 0);
        // The third argument depends on the screen size: with a screen height of 640 it is -(640 /
        // 2) + 8 = -312.
        rain.setAsRain(1.5f, 4.6f,- (Futile.screen.height / 2) + 8);
        rain.setAsBlink(0.005f);
        parallaxLayers.addNodeToManager(rain);

        //item loot from enemies
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        // Each Add appends one entry, so a repeated name holds more slots. Of the 10 entries added
        // here, ammo and healthpack take three each and each of the four drops takes one.
        lootList.Add("drop_tau_head");
        lootList.Add("drop_tau_chest");
        lootList.Add("drop_tau_legs");
        lootList.Add("drop_googun");

        // Starts a new list, so the two events built below are the only ones this constructor sets
        // up.
        events = new List<CRevent>();

        planetString = "planet_aclass_bluelandmass";
        stationString = "";

        CRevent eventOne = new CRevent();
        eventOne.isTextEvent = true;
        eventOne.eventTitle = "Ancient Art";
        eventOne.numberOfOptions = 2;
        eventOne.eventText = "There is some ancient art nearby the landing zone. It appears incredibly old, but untouched. We could take it and sell it, or just leave it. We have no idea if there are any traps attached.";
        eventOne.option1 = "Take it";
        eventOne.option2 = "ignore";
        // Option 2 is tied to leaving and option 1 to getting the item named in thingToGenerate,
        // matching the option1/option2 texts and afterText1/afterText2.
        eventOne.isLeave = true;
        eventOne.leaveOPtion = 2;
        eventOne.isGetItem = true;
        eventOne.getItemOption = 1;
        eventOne.thingToGenerate = "inventory_artifact";
        eventOne.eventAnimation = "zardoz";
        eventOne.eventSaveName = "cy1";
        eventOne.afterText1 = "We've added it to our inventory. For some reason the very air around us seems sadder for taking it. (Press anywhere to continue)";
        eventOne.afterText2 = "We abandon the art. For some reason the air around us seems happier for leaving it. (Press anywhere to continue)";
        events.Add(eventOne);

        CRevent eventTwo = new CRevent();
        eventTwo.isTextEvent = true;
        eventTwo.eventSaveName = "cy2";
        eventTwo.eventTitle = "Artifact";
        eventTwo.numberOfOptions = 2;
        eventTwo.eventText = "We've spotted a golden artifact nearby. It could be incredibly valuable!.";
        eventTwo.option1 = "Take The Artifact";
        eventTwo.option2 = "Leave it";
        eventTwo.isLeave = true;
        eventTwo.leaveOPtion = 2;
        // Here option 1 is tied to the damage flag, with amountToDamage set to 20, and option 2
        // again leaves.
        eventTwo.isDamagePlayer = true;
        eventTwo.damagePlayerOption = 1;
        eventTwo.amountToDamage = 20;
        eventTwo.eventAnimation = "artifact";
        events.Add(eventTwo);
        eventTwo.afterText1 = "A big round boulder rolls down from a hidden trap, and smashes into the ship!(Press anywhere to continue)";
        eventTwo.afterText2 = "It's probably best that we leave it. It belongs in a museum (Press anywhere to continue)";

        maxObjective = 1;
        hasObjective = true;
        objectiveisdata = true;
    }

}
