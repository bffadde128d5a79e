/*
 * Defines the "dronecopter" race for the Quad class. Its needs are paused and set to 999, its run
 * speed is 1.9, and its stats are fixed at zero with no levelling. It can hold guns but cannot
 * wear armor, become captain or use stations. It sets no response lines, no grave string and no
 * sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class Quad:Crewmen
{
    public Quad()
        : base()
    {
        pauseNeeds = true;
        race = "dronecopter";
        skinColor = "quad";
        halfFireDamage = true;
        hunger = 999;
        hungerOrig = 999;
        statics = true;
        noAir = true;
        sparks = true;
        sleep = 999;
        sleepOrig = 999;
        bored = 999;
        boredOrig = 999;
        runSpeed = 1.9f;
        isSingleSprite = true;
        canEquipGuns = true;
        canEquipArmor = false;
        canBeCaptain = false;
        canLevelUp = false;
        // All four stats are set to 0, and canLevelUp is false, so they stay at 0 through this
        // class.
        setStats(0, 0, 0, 0);
        cost = 100;
        sound = string.Empty;
        noStationUse = true;
        nosrill = true;
        clickSound = new List<string>();
        // Uses the generic select clips "races/npc_select_01" to "_04". The "0" is part of the
        // prefix, not padding added by code.
        for (int i = 0; i < 4; i++)
        {
            clickSound.Add("races/npc_select_0" + (i + 1));
        }
    }
}
