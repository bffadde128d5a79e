/*
 * Sets up the Gadaad water planet map in its constructor by setting inherited PlanetMap fields for
 * map, music, background and atlases. It then builds three pairs of scrolling parallax layers
 * (clouds, water, clouds), where each pair's followIndex values refer to each other, plus a bubble
 * layer set up as rain. Bubble effects are used for landing, and the loot list gains a sniper
 * drop. Two text events are added: one recruits a crew member, and one is a fish that can give the
 * player a poison condition.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gadaad_Facility:PlanetMap
{
    public Gadaad_Facility()
    {
        backgroundstring = "aquas";
        mapToGenerate = "gadaad_facility.tmx";   
        musicString = "planet_gadaad";
        level = "gadaad_facility";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "tileset_aquas");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");

        planetString = "planet_water_water";
        stationString = "";
        saveString = "gadaad";

        ParallaxNode mainParallaxGuide = new ParallaxNode("cloudpara", false, true, true, 0.3f, 0.05f);
        // startY is read from the node's own height, so it can only be set after the node is
        // built; a height of 300 gives 100.
        mainParallaxGuide.startY = mainParallaxGuide.height / 3;
        parallaxLayers.addNodeToManager(mainParallaxGuide);

        ParallaxNode mainParallaxFurther =new ParallaxNode("cloudpara", false, true, true, 0.3f, 0.05f, false,960);
        mainParallaxFurther.startY = mainParallaxFurther.height / 3;
        parallaxLayers.addNodeToManager(mainParallaxFurther);

        // The followIndex values follow the order the nodes are added in this constructor. The
        // guide is added first and points to 1; the copy built with the extra false, 960 arguments
        // is second and points to 0. The water pair (3 and 2) and the cloud pair (5 and 4) follow
        // the same scheme, so reordering the Add calls means updating these numbers.
        mainParallaxGuide.followIndex=1;
        mainParallaxFurther.followIndex=0;
     
        ParallaxNode watermap = new ParallaxNode("watery", false, true, true, 0.05f, 0.1f);
        // Only the two water layers set needsAdditive; the cloud layers leave it as it is.
        watermap.needsAdditive=true;
        parallaxLayers.addNodeToManager(watermap);

        ParallaxNode watermapone = new ParallaxNode("watery", false, true, true, 0.05f, 0.1f,false,960);
        watermapone.needsAdditive=true;
        parallaxLayers.addNodeToManager(watermapone);

        watermap.followIndex=3;
        watermapone.followIndex=2;

        ParallaxNode clouds = new ParallaxNode("cloudpara", false, true, true, 0.1f, 0.05f);
        parallaxLayers.addNodeToManager(clouds);

        ParallaxNode clouds2 = new ParallaxNode("cloudpara", false, true, true, 0.1f, 0.05f,false,960);
        parallaxLayers.addNodeToManager(clouds2);

        clouds.followIndex=5;
        clouds2.followIndex=4;

        ParallaxNode bubbles = new ParallaxNode("bubble", false, true, false, -0.5f,1, false, 0);
        // The third argument is worked out from the screen: at a height of 640 it is -(640 / 2) +
        // 8 = -312.
        bubbles.setAsRain(5, 20, -(Futile.screen.height / 2) + 8);
        parallaxLayers.addNodeToManager(bubbles);

        // landingEffect and swapLand both use the same "bubble" name as the bubble parallax layer.
        landingEffect = "bubble";
        swapLand = "bubble";

        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("drop_sniper");

        events = new List<CRevent>();

        CRevent eventOne = new CRevent();
        eventOne.isTextEvent = true;
        eventOne.eventTitle = "Kursha Rebel";
        eventOne.numberOfOptions = 2;
        eventOne.eventText = "We've been approached by one of the kursha here. This one did not come firing. They say they have no love for the Kursha empire, and that the opression of Blue Kursha has become too much. They ask to join the fleet.";
        eventOne.option1 = "Add them to the crew";
        eventOne.option2 = "Reject the offer";
        eventOne.isLeave = true;
        eventOne.eventAnimation = "blue";
        eventOne.leaveOPtion = 2;
        eventOne.MysteriousSound();

        // Option 1 is tied to generating a crew member from thingToGenerate "bluer", with isUnique
        // set and eventSaveName also "bluer"; option 2 is the leave choice.
        eventOne.isGenerateRandomCrewman = true;
        eventOne.generateCrewmanOption = 1;
        eventOne.isUnique=true;
        eventOne.thingToGenerate = "bluer";
        eventOne.eventSaveName ="bluer";
        eventOne.afterText1 = "The Kursha is very thankful, and she hopes she can find a new life with us. (Press anywhere to continue)";
        eventOne.afterText2 = "She sneaks off, a look of fear in her eyes. Not a fear of us, but a fear of what she faces here on Gadaad. (Press anywhere to continue)";
        events.Add(eventOne);

        CRevent eventTwo = new CRevent();
        eventTwo.isTextEvent = true;
        eventTwo.eventTitle = "Winky Fish";
        eventTwo.eventSaveName = "winky";
        eventTwo.numberOfOptions = 2;
        eventTwo.eventText = "The fish of Gadaad are known to be heavy in nutrients, allowing the kursha born there to be strong and healthy. many of these fish are transported off world as an expensive delicacy. We've stumbled upon a very rare specimen - should the crew eat it?";
        eventTwo.option1 = "Eat it";
        eventTwo.option2 = "ignore it";
        eventTwo.isLeave = true;
        eventTwo.leaveOPtion = 2;
        eventTwo.conditionPLAYEROption = 1;
        eventTwo.isGivePLAYERCondition = true;
        eventTwo.eventAnimation = "fish";
        // The condition is built once per constructor call, so its random name is fixed for this
        // map instance.
        StatusCondition cond = new StatusCondition();
        cond.conditionCooldown = 6;
        cond.conditionCooldownOG = 6;
        cond.isPoison = true;
        cond.cooldown = 60;
        cond.amount = 0.01f;
        // Random here is UnityEngine.Random, whose integer Range excludes the upper bound, so the
        // name is one of winky0 to winky3.
        cond.name = "winky"+Random.Range(0,4);
        cond.halfSpeed = true;
        cond.iconString = "psnicon";
        // Option 1 is tied to this condition through conditionPLAYEROption, and
        // isGivePLAYERCondition turns it on.
        eventTwo.conditionPLAYER = cond;
        eventTwo.afterText1 = "The crew all report feeling sick. (Press anywhere to continue)";
        eventTwo.afterText2 = "That thing was probably toxic anyways! (Press anywhere to continue)";
        events.Add(eventTwo);
        
    }
}
