/*
 * Defines the anoa crew race as a Crewmen subclass. Its constructor runs base() first and then
 * overwrites the inherited fields with anoa values for needs, run speed, cost, sound, grave sprite
 * and select clips. It then fills the response lists, calling SetupGenericResponses before
 * SetupExtraesponses, so the anoa lines are added after any lines the generic setup put in.
 */
using System.Collections.Generic;
using UnityEngine;


public class Anoa: Crewmen
{
    
    public Anoa()
        : base()
    {
        race = "anoa";
        skinColor = "green";
        usesBlood = true;
        // Each need is set twice, the current value and its Orig copy, both to the same number, so
        // the pair starts equal.
        hunger = 60;
        hungerOrig = 60;
        nosrill = false;
        sleep = 170;
        sleepOrig = 170;
        bored = 200;
        boredOrig = 200;
        runSpeed = 1.7f;
        sound = "anoa";
        cost = 400;
        clickSound = new List <string>();
        graveString = "graveanoa";
        // Builds five clip paths numbered from 1 because i + 1 is appended; for example, i = 0
        // gives "races/npc_anoa_select_1".
        for (int i = 0; i < 5; i++)
        {
            clickSound.Add("races/npc_anoa_select_" + (i + 1));
        }
        SetupGenericResponses();
        SetupExtraesponses();
    }
    /// <summary>
    /// Nothing here creates the lists, so every response list must already be non-null when this
    /// runs.
    /// </summary>
    public void SetupExtraesponses()
    {
        reponsesHurt.Add("Rawr!");
        reponsesHurt.Add("Rrrrrr!!!");
        reponsesHurt.Add("Mess with the snake, you get the Bytez!");
        responsesCommanded.Add("Guided by the light!");
        responsesCommanded.Add("I follow my ancestors hands");
        responsesCommanded.Add("I hear and obey");
        responsesEquipped.Add("A tool of destruction!");
        responsesEquipped.Add("I will liberate many spirits!");
        responsesEquipped.Add("For the hunt!");
        responsesStuck.Add("Grrr");
        responsesStuck.Add("ARRRRRR");
        responsesStuck.Add("Rrrr!");
        responsesFull.Add("My little hands are full");
        responsesFull.Add("The spirits are willing but I'm overburdened");
        responsesFull.Add("I can't pick up more");
        responsesRandom.Add("I wish my arms were longer");
        responsesRandom.Add("My teeth are bigger than yours");
        responsesRandom.Add("I could go for some hot mice right about now");
        responsesRandom.Add("Where's my copy of 'To Serve Man?'");
        disembarkResponse = "The spirits are stirring";
        boardResponse = "I rejoin my comrades";
    }
}
