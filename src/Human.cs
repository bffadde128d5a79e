/*
 * Defines the human race with hunger 85, sleep 180, bored 160, run speed 1.69, blood and cost 400.
 * It does not assign skinColor, so that field keeps whatever the base class sets. Generic
 * responses are added before the human-specific ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class Human : Crewmen
{
    public Human()
        : base()
    {
        race = "human";
        hunger = 85;
        hungerOrig = 85;
        nosrill = false;
        usesBlood = true;
        sleep = 180;
        sleepOrig = 180;
        bored = 160;
        boredOrig = 160;
        runSpeed = 1.69f;
        sound = "human";
        cost = 400;
        SetupGenericResponses();
        SetupExtraesponses();
        graveString = "gravehuman";
        clickSound = new List<string>();
        // Only three select clips are added, and they come from a female path; for example, i = 2
        // gives "races/npc_human_female_select_3".
        for (int i = 0; i < 3; i++)
        {
            clickSound.Add("races/npc_human_female_select_" + (i + 1));
        }
    }
    /// <summary>
    /// Appends three lines per category and four random lines, then sets the disembark and board
    /// text. The lists must already exist because none are created here.
    /// </summary>
    public void SetupExtraesponses()
    {
        reponsesHurt.Add("Just a flesh wound");
        reponsesHurt.Add("Is that all you got?");
        reponsesHurt.Add("I think I lost a tooth");
        responsesCommanded.Add("Got it");
        responsesCommanded.Add("Yeah Yeah");
        responsesCommanded.Add("Yes Sir");
        responsesEquipped.Add("Heck yeah");
        responsesEquipped.Add("This is my gun. There are many like it, but this one is mine.");
        responsesEquipped.Add("Can I open carry this?");
        responsesStuck.Add("Welp");
        responsesStuck.Add("That didn't work");
        responsesStuck.Add("Poop!");
        responsesFull.Add("I'm holding something right now");
        responsesFull.Add("What should I do with my current item?");
        responsesFull.Add("I've already got something boss");
        responsesRandom.Add("You smell that?");
        responsesRandom.Add("Did I leave the door open?");
        responsesRandom.Add("I think I'm going to make it after all!");
        responsesRandom.Add("Ever imagine a 3rd dimension?");
        disembarkResponse = "That's one small step...";
        boardResponse = "I'm glad to be back on the ship";
    }
}
