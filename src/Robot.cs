/*
 * Defines the robot race with paused needs set to 999, no air, sparks, half fire damage and cost
 * 200. It cannot equip gear, captain or level up. Its stats are fixed at 4 each, and only
 * SetupRobotResponses fills its lines, without the generic set. The method also sets the disembark
 * and board text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Robot : Crewmen
{
    public Robot()
        : base()
    {
        pauseNeeds = true;
        race = "robot";
        skinColor = "robot";
        halfFireDamage = true;
        hunger = 999;
        hungerOrig = 999;
        statics = true;
        sparks = true;
        noAir = true;
        sleep = 999;
        sleepOrig = 999;
        bored = 999;
        boredOrig = 999;
        runSpeed = 1.62f;
        isSingleSprite = true;
        canEquipGuns = false;
        canEquipArmor = false;
        canBeCaptain = false;
        canLevelUp = false;
        // Stats are set to 4 across the board, and because canLevelUp is false this class never
        // raises them.
        setStats(4, 4, 4, 4);
        cost = 200;
        SetupRobotResponses();
        graveString = "graverobot";
        clickSound = new List<string>();
        // Five select clips from a "robo" path, with suffixes 1 to 5.
        for (int i = 0; i < 5; i++)
        {
            clickSound.Add("races/npc_robo_select_" + (i + 1));
        }
    }

    /// <summary>
    /// Adds three lines per category and four random lines, each stored exactly as written,
    /// including the digit string. "Error" appears in both the hurt and stuck lists, and "Upgraded"
    /// is also one of the drone lines.
    /// </summary>
    public void SetupRobotResponses()
    {
        reponsesHurt.Add("Error");
        reponsesHurt.Add("Integrity Compromised");
        reponsesHurt.Add("0'//(H");
        responsesCommanded.Add("As you command");
        responsesCommanded.Add("Affirmative");
        responsesCommanded.Add("Beginning Movement Routine");
        responsesEquipped.Add("Upgraded");
        responsesEquipped.Add("Searching for Drivers");
        responsesEquipped.Add("Compatible hardware found");
        responsesStuck.Add("Error");
        responsesStuck.Add("Divide by 0 error");
        responsesStuck.Add("Null Reference Exception");
        responsesFull.Add("Inventory: full");
        responsesFull.Add("I can't do that");
        responsesFull.Add("Inventory: 100%");
        responsesRandom.Add("You will be assimilated");
        responsesRandom.Add("01110011 01110101 01100011 01101000 00100000 01110010 01101111 01100010 01101111 01110100");
        responsesRandom.Add("I had a dream last night.");
        responsesRandom.Add("Do I have a father?");
        disembarkResponse = "Analyzing planet";
        boardResponse = "Loading launch routines";
    }
}
