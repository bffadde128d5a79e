/*
 * Defines the sholdro race with paused needs, hunger 999, sleep and bored both at 920, and
 * blinking. It cannot equip guns or armor and costs 200. It relies only on the generic responses,
 * and its travel lines are set directly in the constructor.
 */
using System.Collections.Generic;
using UnityEngine;


public class Sholdro:Crewmen
{
    public Sholdro()
        : base()
    {
        race = "sholdro";
        skinColor = "sholdro";
        pauseNeeds = true;
        hunger = 999;
        hungerOrig = 999;
        // usesBlood and noAir are not assigned, so they keep their base-class values.
        statics = true;
        sleep = 920;
        sleepOrig = 920;
        bored = 920;
        boredOrig = 920;
        runSpeed = 1.62f;
        isSingleSprite = true;
        canEquipArmor = false;
        canEquipGuns = false;
        SetupGenericResponses();
        blinks = true;
        cost = 200;
        graveString = "gravesholdro";
        clickSound = new List<string>();
        // Three select clips, with suffixes 1 to 3.
        for (int i = 0; i < 3; i++)
        {
            clickSound.Add("races/npc_sholdro_select_" + (i + 1));
        }
        disembarkResponse = "Energy....";
        boardResponse = "The ships aura is very inviting.";
    }
}
