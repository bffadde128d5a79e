/*
 * Defines the suna race. It takes blood, takes double fire damage, draws as a single sprite and
 * costs 400, with hunger 280, sleep 999 and a low bored value of 65. It borrows the kursha sound
 * and assigns no clickSound list, so that field keeps its base value. Generic responses are added
 * before the suna lines.
 */
using UnityEngine;

public class Suna:Crewmen
{
    public Suna()
        : base()
    {
        race = "suna";
        skinColor = "suna";
        usesBlood = true;
        doubleFireDamage = true;
        isSingleSprite = true;
        hunger = 280;
        hungerOrig = 280;
        nosrill = false;
        // Sleep is 999 like the machine races, but pauseNeeds is not set here.
        sleep = 999;
        sleepOrig = 999;
        bored = 65;
        boredOrig = 65;
        runSpeed = 1.7f;
        // The sound key "kursha" is shared with the Kursha race.
        sound = "kursha";
        graveString = "gravesuna";
        SetupGenericResponses();
        cost = 400;
        SetupExtraesponses();
    }
    /// <summary>
    /// Adds three lines for each category and nine random lines, more random entries than any other
    /// race sets up here. The lists must already exist.
    /// </summary>
    public void SetupExtraesponses()
    {
        reponsesHurt.Add("I'm sorry");
        reponsesHurt.Add("Why must this happen");
        reponsesHurt.Add("Can't we be friends?");
        responsesCommanded.Add("Of course!");
        responsesCommanded.Add("Off I go");
        responsesCommanded.Add("I'm excited!");
        responsesEquipped.Add("Thank you!");
        responsesEquipped.Add("This is great!");
        responsesEquipped.Add("Love it!");
        responsesStuck.Add("We all make mistakes");
        responsesStuck.Add("I'll need to try again");
        responsesStuck.Add("That didn't seem to work out");
        responsesFull.Add("I have no more room for items");
        responsesFull.Add("Please allow me to drop off the item I already have first");
        responsesFull.Add("I'd love to but I already have an item");
        responsesRandom.Add("I'd love to pollinate somewhere in this area");
        responsesRandom.Add("Humans are also plants. They're human Beans! Get it?");
        responsesRandom.Add("Sometimes I get scared of intelligent meat");
        responsesRandom.Add("I've taken a lichen to you. HA!");
        responsesRandom.Add("Oh my gourd!");
        responsesRandom.Add("I'm feeling beet. Haw!");
        responsesRandom.Add("I have hands so I must be a palm tree. Har har!");
        responsesRandom.Add("I'm so corny. Get it?");
        responsesRandom.Add("How many tickles for a Kursha? Ten-tickles!");
        disembarkResponse = "New soil!";
        boardResponse = "Ships are cold";
    }
}
