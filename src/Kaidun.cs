/*
 * Defines the kaidun race with hunger 160, sleep and bored both at 280, run speed 1.62, blood and
 * cost 400. Its constructor follows the same order as the other organic races: it sets the fields,
 * adds generic responses and then its own lines, and finally builds the select clips.
 */
using System.Collections.Generic;
using UnityEngine;

public class Kaidun : Crewmen
{
    public Kaidun()
        : base()
    {
        race = "kaidun";
        skinColor = "orange";
        usesBlood = true;
        // The kaidun needs are set higher than the human ones (85, 180, 160), and each Orig copy
        // keeps the same start value.
        hunger = 160;
        hungerOrig = 160;
        nosrill = false;
        sleep = 280;
        sleepOrig = 280;
        bored = 280;
        boredOrig = 280;
        runSpeed = 1.62f;
        sound = "kaidun";
        cost = 400;
        SetupGenericResponses();
        SetupExtraesponses();
        graveString = "gravekaidun";
        clickSound = new List<string>();
        // Five select clips, with suffixes 1 to 5.
        for (int i = 0; i < 5; i++)
        {
            clickSound.Add("races/npc_kaidun_select_" + (i + 1));
        }
    }
    /// <summary>
    /// Adds three lines each for hurt, commanded, equipped, stuck and full, and four random lines.
    /// "*clack*" appears in both the commanded and the random lists.
    /// </summary>
    public void SetupExtraesponses()
    {
        reponsesHurt.Add("Father help me!");
        reponsesHurt.Add("I will smite you!");
        reponsesHurt.Add("Holy Flames!");
        responsesCommanded.Add("By the father.");
        responsesCommanded.Add("Understood");
        responsesCommanded.Add("*clack*");
        responsesEquipped.Add("Holy vestments");
        responsesEquipped.Add("Do my antenna look big in this?");
        responsesEquipped.Add("I'm just glad my thorax fits my gear");
        responsesStuck.Add("Why I led this way?");
        responsesStuck.Add("My antenna must be broken");
        responsesStuck.Add("This doesn't make sense");
        responsesFull.Add("My burden is too much");
        responsesFull.Add("These claws can't hold any more");
        responsesFull.Add("No. I already have an item");
        responsesRandom.Add("*clack*");
        responsesRandom.Add("I think this place has ants");
        responsesRandom.Add("I have this recurring dream of a big foot smashing me");
        responsesRandom.Add("*Click*");
        disembarkResponse = "A blessing!";
        boardResponse = "The father carries us.";
    }
}
