/*
 * Drives the player's ship icon on the map. It picks an up, down or centre sprite and a horizontal
 * flip from the goal's direction, blinks its alpha, and moves toward a goal at engineSpeed scaled
 * by modspeed and frame time. setDestination arms the goal, and update stores the speed and then
 * runs sprite selection, blinking and movement. Movement flags arrival once the goal is within
 * 0.25.
 */
using UnityEngine;

public class STUIshipMarker : CRInfoObject
{
    public int currentTerritory = 99;

    private bool goUp;
    private float engineSpeed;
    private Vector2 goal;
    private bool destinationSet;
    public FDrawingSprite pathsprite;
    private bool atDestination;

    public STUIshipMarker() : base()
    {
        sortZ = 6;
        goal = new Vector2(0, 0);
        setSprite("shipmarker");
    }

    //checks to see if it reached it's goal position
    public bool isAtDestination()
    {
        return atDestination;
    }

    //bool if it moving
    public bool isTraveling()
    {
        // True only when a goal is set and the speed is positive.
        bool issure = false;
        if (destinationSet == true && engineSpeed > 0)
        {
            issure = true;
        }
        return issure;
    }

    public void setDestination(Vector2 v)
    {
        goal = v;
        destinationSet = true;
        atDestination = false;
    }

    public void clearDestination()
    {
        // Moving the goal to the current spot makes UpdateSprite pick the centre sprite.
        goal.x = x;
        goal.y = y;
        destinationSet = false;
    }

    public void UpdateSprite()
    {
        string spritename = ShipManager.getShipByIndex(0).iconString;
        // The centre sprite wins within 32 units vertically, so the 16-unit tests below only
        // matter past 32; for example, a goal 40 above picks _up.
        if (CombatManager.inCombat || Mathf.Abs(goal.y - y) <= 32)
        {
            spritename += "_center";
        }
        else if (goal.y > y + 16)
        {
            spritename += "_up";
        }
        else if (goal.y < y - 16)
        {
            spritename += "_down";
        }

        // An equal x leaves the flip unchanged.
        if (goal.x > x && scaleX != 1)
        {
            scaleX = 1;
        }
        else if (goal.x < x && scaleX != -1)
        {
            scaleX = -1;
        }

        if (getSpriteString() != spritename)
        {
            setSprite(spritename);
        }
    }

    //updates fading in and going towards goal
    public void update(float speed)
    {
        UpdateSprite();

        if (speed != engineSpeed)
        {
            engineSpeed = speed;
        }

        blink();
        goTowardsGoal();
    }

    public void minimizedUpdate(float speed)
    {
        UpdateSprite();

        update(speed);
    }

    public void blink()
    {
        if (!goUp)
        {
            alpha -= .02f * SettingsManager.modspeed * Time.deltaTime;
            // Alpha falls to about .04 and rises back to 1; returning here starts the rise on the
            // next call.
            if (alpha <= .04f)
            {
                goUp = true;
                return;
            }
        }
        if (goUp)
        {
            alpha += .02f * SettingsManager.modspeed * Time.deltaTime;
            if (alpha >= 1)
            {
                goUp = false;
            }
        }
    }
    public void goTowardsVector2(Vector2 v)
    {

        float xOrigin = x;
        float yOrigin = y;
        float xGoal = v.x;
        float yGoal = v.y;
        float f = Mathf.Sqrt(((xGoal - xOrigin) * (xGoal - xOrigin) + (yGoal - yOrigin) * (yGoal - yOrigin)));
        // The step is capped at the remaining distance so a move never overshoots; the f > 0 test
        // avoids dividing by zero when already at the target.
        float step = Mathf.Min((engineSpeed) * SettingsManager.modspeed * Time.deltaTime, f);
        float xmod = f > 0 ? step * ((xGoal - xOrigin) / f) : 0;
        float ymod = f > 0 ? step * ((yGoal - yOrigin) / f) : 0;
        x += xmod;
        y += ymod;


    }
    //if set, this will make ship move towards the goal, and stop when if gets there
    public void goTowardsGoal()
    {
        if (destinationSet && !CombatManager.inCombat && engineSpeed > 0)
        {
            float xOrigin = x;
            float yOrigin = y;
            float xGoal = goal.x;
            float yGoal = goal.y;
            float f = Mathf.Sqrt(((xGoal - xOrigin) * (xGoal - xOrigin) + (yGoal - yOrigin) * (yGoal - yOrigin)));
            float step = Mathf.Min((engineSpeed) * SettingsManager.modspeed * Time.deltaTime, f);
            float xmod = f > 0 ? step * ((xGoal - xOrigin) / f) : 0;
            float ymod = f > 0 ? step * ((yGoal - yOrigin) / f) : 0;
            x += xmod;
            y += ymod;


            // f is measured before the move, so arrival is flagged one call after reaching the
            // goal unless it was already within .25. At speed 3 per step from 5 away, the calls
            // leave 2, then 0, and the third call sets atDestination.
            if (f < .25f)
            {
                atDestination = true;
                destinationSet = false;
            }
        }
    }

    public float getDistanceFromMarkerToGoal()
    {
        float xOrigin = x;
        float yOrigin = y;
        float xGoal = goal.x;
        float yGoal = goal.y;

        //get distance
        float f = Mathf.Sqrt(((xGoal - xOrigin) * (xGoal - xOrigin) + (yGoal - yOrigin) * (yGoal - yOrigin)));
        return f;
    }
}
