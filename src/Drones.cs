/*
 * Defines the drone race. It has pauseNeeds and statics set, needs no air, takes half fire damage,
 * and cannot equip guns or armor or become captain, at a cost of 200. Unlike the organic races it
 * calls only its own SetupResponses, not SetupGenericResponses, and that method also sets the
 * disembark and board lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class Drones:Crewmen
{
    public Drones()
        : base()
    {
        pauseNeeds = true;
        race = "drone";
        skinColor = "drone";
        statics = true;
        halfFireDamage = true;
        // Hunger and sleep both start at 999 with matching Orig values, while bored starts at only
        // 60.
        hunger = 999;
        hungerOrig = 999;
        noAir = true;
        sleep = 999;
        sleepOrig = 999;
        bored = 60;
        boredOrig = 60;
        runSpeed = 1.62f;
        isSingleSprite = true;
        canEquipGuns = false;
        canEquipArmor = false;
        canBeCaptain = false;
        cost = 200;
        SetupResponses();
        graveString = "gravedrone";
        clickSound = new List<string>();
        // Five select clips, from "races/npc_drone_select_1" to "_5".
        for (int i = 0; i < 5; i++)
        {
            clickSound.Add("races/npc_drone_select_" + (i + 1));
        }
    }

    /// <summary>
    /// Adds three lines for each category and four random lines, then assigns the two travel lines.
    /// A second call would duplicate the list entries, but it would only reassign the two strings.
    /// </summary>
    public void SetupResponses()
    {
        reponsesHurt.Add("I didn't feel that");
        reponsesHurt.Add("You're breaking it!");
        reponsesHurt.Add("You're scratching the paint");
        responsesCommanded.Add("So much effort...");
        responsesCommanded.Add("Is there a hotkey for that?");
        responsesCommanded.Add("Moving");
        responsesEquipped.Add("Upgraded");
        responsesEquipped.Add("Is this compatible?");
        responsesEquipped.Add("Thanks for the free upgrade");
        responsesStuck.Add("I think I'm lagging");
        responsesStuck.Add("I was wall hacking or a minute");
        responsesStuck.Add("Flagrant system error?");
        responsesFull.Add("There's no more room");
        responsesFull.Add("I can't hold on anymore");
        responsesFull.Add("I think my cargo is full");
        responsesRandom.Add("I took the blue pill.");
        responsesRandom.Add("I couldn't imagine watching life through meat eyes");
        responsesRandom.Add("I've lived for hundreds of years you know");
        responsesRandom.Add("My connection is a bit spotty");
        disembarkResponse = "This looks really good in HD";
        boardResponse = "I've already seen the ship before";
    }

   
}
