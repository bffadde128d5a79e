/*
 * Sets up the bashien race. It takes blood, draws as a single sprite, cannot wear armor and costs
 * 300. The generic responses are added first, then SetupResponses adds the race's own lines. The
 * disembark and board lines are set in the constructor instead of in the response method.
 */
using System.Collections.Generic;
using UnityEngine;
public class Bashien: Crewmen
{
    public Bashien()
        : base()
    {
        race = "bashien";
        skinColor = "bashien";
        usesBlood = true;
        nosrill = true;
        hunger = 100;
        hungerOrig = 100;
        sleep = 190;
        sleepOrig = 190;
        bored = 170;
        boredOrig = 170;
        runSpeed = 1.64f;
        isSingleSprite = true;
        canEquipArmor = false;
        cost = 300;
        SetupGenericResponses();
        SetupResponses();
        graveString = "gravebashien";
        clickSound = new List<string>();
        // Four select clips, with suffixes 1 to 4.
        for (int i = 0; i < 4; i++)
        {
            clickSound.Add("races/npc_bashien_select_" + (i + 1));
        }
        disembarkResponse = "I smell money";
        boardResponse = "I'm ready to go sell something";
    }

    /// <summary>
    /// Adds three lines each for hurt, commanded, equipped, stuck and full, plus four random lines.
    /// It creates no lists, so they must already exist, and calling it twice would add every line
    /// twice.
    /// </summary>
    public void SetupResponses()
    {
        reponsesHurt.Add("Owie");
        reponsesHurt.Add("I resent that");
        reponsesHurt.Add("If I get my claws on you...");
        responsesCommanded.Add("Great!");
        responsesCommanded.Add("Really? I'm sleepy");
        responsesCommanded.Add("I'll get there");
        responsesEquipped.Add("Sweet");
        responsesEquipped.Add("Terrific!");
        responsesEquipped.Add("Do I need this?");
        responsesStuck.Add("Rock and a hard place");
        responsesStuck.Add("This is all wrong");
        responsesStuck.Add("Grrrrr");
        responsesFull.Add("My mitts are full");
        responsesFull.Add("I can't carry that Davey");
        responsesFull.Add("I'm too full!");
        responsesRandom.Add("This one's just right!");
        responsesRandom.Add("I personally knew Fuzzy Wuzzy");
        responsesRandom.Add("I need to sharpen my claws");
        responsesRandom.Add("There's something strange about this place");
    }

    
}
