/*
 * Sets up the cave map of the toxic Ghfi planet in its constructor by setting inherited PlanetMap
 * fields for tile map, music, background, planet sprite and atlases. It adds two text events. The
 * first is a radiant pool that can give the player a condition with halfSpeed set. The second is a
 * creature whose hire choice is tied to player damage. The enemy loot list holds ammo,
 * healthpacks, three hazmat pieces and a weapon drop.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ghfi_cave:PlanetMap
{
    public Ghfi_cave()
    {
        backgroundstring = "toxicus";
        mapToGenerate = "ghfi_cave.tmx";   
        musicString = "planet_ghfi";
        level = "ghfi_valley";
        planetString = "planet_barren_toxic";
        stationString = "";
        setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
        setAtlasesToUse("Atlases/", "tileset_toxicworld");
        setAtlasesToUse("Atlases/", "images_planetItems");
        setAtlasesToUse("Backgrounds/", "humanbackgrounds");
        setAtlasesToUse("Backgrounds/", "humanparallax");
        setAtlasesToUse("Atlases/", "images_stationsitems");

        events = new List<CRevent>();
        saveString = "ghfi_caves";

        CRevent eventOne = new CRevent();
        eventOne.isTextEvent = true;
        eventOne.eventTitle = "Radiant Pool";
        eventOne.eventSaveName ="pool";
        eventOne.numberOfOptions = 2;
        eventOne.eventText = "The ship has landed into a strange pool. At first it looked like a soupy puddle of toxic waste, but scanning reveals radiant colors beyond our eyes spectrum. Should we investigate?.";
        eventOne.option1 = "Investigate";
        eventOne.option2 = "ignore";
        eventOne.isLeave = true;
        eventOne.leaveOPtion = 2;
        // Option 1 (Investigate) is tied to the player condition, and option 2 (ignore) to
        // leaving.
        eventOne.conditionPLAYEROption = 1;
        eventOne.isGivePLAYERCondition = true;
        eventOne.eventAnimation = "pool";
        // Only name, cooldown and halfSpeed are set on this condition; its other fields keep
        // whatever a new StatusCondition starts with.
        eventOne.conditionPLAYER = new StatusCondition();
        eventOne.conditionPLAYER.name = "ghslow";
        eventOne.conditionPLAYER.cooldown = 350;
        eventOne.conditionPLAYER.halfSpeed = true;
        eventOne.afterText1 = "Our views have just exploded in light. We've all been contaminated by this pool. We'll be groggy for a while but the effects will not last forever. (Press anywhere to continue)";
        eventOne.afterText2 = "That stuff is just creepy anyways. (Press anywhere to continue)";
        events.Add(eventOne);

        CRevent eventTwo = new CRevent();
        eventTwo.isTextEvent = true;
        eventTwo.eventTitle = "Mutated";
        eventTwo.eventSaveName ="mute";
        eventTwo.numberOfOptions = 2;
        eventTwo.eventText = "Out of the ashes of destruction, life has grown. This creature is composed of toxic waste and dead biological matter. It seems sentient. Should we take it on as a crewmen?.";
        eventTwo.option1 = "Hire";
        eventTwo.option2 = "ignore";
        eventTwo.isLeave = true;
        eventTwo.leaveOPtion = 2;
        // Option 1 (Hire) is tied to the damage flag. No amountToDamage is assigned here, so its
        // value is whatever CRevent starts with.
        eventTwo.damagePlayerOption = 1;
        eventTwo.isDamagePlayer = true;
        eventTwo.eventAnimation = "transmutate";
        eventTwo.afterText1 = "Upon contact with our ships environment the creature screeches for several minutes. It then exploded, slightly damaging the crew. (Press anywhere to continue)";
        eventTwo.afterText2 = "The creature seems saddened. It seems to be the only one of it kind. (Press anywhere to continue)";
        events.Add(eventTwo);
        // The loot list is filled after both events: ammo and healthpack four times each, and each
        // hazmat piece and drop_oldlas once, 12 entries in all.
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("ammo");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("healthpack");
        lootList.Add("drop_hazmat_legs");
        lootList.Add("drop_hazmat_chest");
        lootList.Add("drop_hazmat_helmet");
        lootList.Add("drop_oldlas");

    }

}
