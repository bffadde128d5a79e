/*
 * Defines the kursha race with hunger 110, sleep 240, bored 130, run speed 1.69, blood and cost
 * 400. Its constructor calls only SetupExtraesponses and never SetupGenericResponses, so its lists
 * get no generic lines from this class.
 */
using System.Collections.Generic;
using UnityEngine;

public class Kursha: Crewmen
{
    public Kursha()
        : base()
    {
        race = "kursha";
        skinColor = "red";
        hunger = 110;
        hungerOrig = 110;
        usesBlood = true;
        nosrill = false;
        sleep = 240;
        sleepOrig = 240;
        bored = 130;
        boredOrig = 130;
        cost = 400;
        runSpeed = 1.69f;
        // The "kursha" sound is also reused by the suna race.
        sound = "kursha";
        SetupExtraesponses();
        graveString = "gravekursha";
        clickSound = new List<string>();
        // Five select clips, numbered 1 to 5.
        for (int i = 0; i < 5; i++)
        {
            clickSound.Add("races/npc_kursha_select_" + (i + 1));
        }
    }
    /// <summary>
    /// Appends three lines per category and four random lines, and sets the travel lines. The first
    /// random line begins with a space, which is kept as written.
    /// </summary>
    public void SetupExtraesponses()
    {
        reponsesHurt.Add("You will die");
        reponsesHurt.Add("I will rip your limbs off");
        reponsesHurt.Add("That'll grow back");
        responsesCommanded.Add("Ok.");
        responsesCommanded.Add("...");
        responsesCommanded.Add("I'm going");
        responsesEquipped.Add("This fits");
        responsesEquipped.Add("Seems ok");
        responsesEquipped.Add("Alright");
        responsesStuck.Add("This was a poor choice");
        responsesStuck.Add("Doesn't work");
        responsesStuck.Add("Hm");
        responsesFull.Add("I already have full tendrils");
        responsesFull.Add("Why would you ask me to carry more");
        responsesFull.Add("I already have enough to carry");
        responsesRandom.Add(" This fleet is circling the drain I tell you!");
        responsesRandom.Add("I'm more intelligent than you");
        responsesRandom.Add("It's hard being this superior");
        responsesRandom.Add("Sushi anyone?");
        disembarkResponse = "My ancestors conquered this place";
        boardResponse = "Your ship is now improved by my presence";
    }
}
