/*
 * Base class for items that are thrown out and can be picked up; it holds their name, save key,
 * generated item, and quest, key and starmap flags. setExplodeVector draws a random horizontal
 * push and vertical lift. Repeated explode calls decay the push into desiredPosition.x, spend the
 * lift into yspeed, and bounce on the ground until bounceAmount drops below 1. CancelExplode marks
 * both axes finished, and finishedExplode reports when both are done.
 */
using System;
using UnityEngine;

public class DroppableItem : CRactor
{
    /// <summary>
    /// Left at 99 by drops that assign no quest item.
    /// </summary>
    public int questItem=99;
    public bool snagged;
    public bool isUnique;
    protected string itemToGenerate;
    public bool givesQuestItem;
    public bool canBePickedUp;
    public int level;
    public string name;
    public bool isStarmap;
    protected UnityEngine.Vector2 explodeVector;
    /// <summary>
    /// Only set true at the end of explode, so the first call never moves desiredPosition.x.
    /// </summary>
    public bool initalAreaCheck;
    public bool isKey;
    public bool justData;
    public string str;
    public string saveString;
    public Vector2 oPos;
    /// <summary>
    /// Copied from the lift in setExplodeVector; each bounce spends part of it.
    /// </summary>
    public float bounceAmount;
    public bool isObjective;
    private bool finishedXExplode;
    private bool finishedYExplode;
    public bool adjustPLanetLevel;

    public DroppableItem() : base()
	{
	}

    public void setXvecTo(int i)
    {
        explodeVector.x = i;
    }

    public void setYvecTo(int i)
    {
        explodeVector.y = i;
    }

    public bool finishedExplode()
    {
        if (finishedYExplode == true && finishedXExplode == true)
        {
            return true;
        }
        return false;
    }

    public void explode()
    {

        checkForHOverHIghlight();
        if (this.finishedXExplode == false && this.initalAreaCheck == true)
        {
            xspeed = 3;
            this.desiredPosition.x += explodeVector.x / 10;
        }

        if (explodeVector.x > 0)
        {
            int foo = 10;
            if(onGround)
            {
                foo = 5;
            }
            // Decays geometrically, faster on the ground: 50 becomes 45 in the air or 40 on the
            // ground.
            this.explodeVector.x -= this.explodeVector.x / foo;
            if (explodeVector.x <= 0 || Mathf.Approximately(explodeVector.x, 0))
            {
                this.finishedXExplode = true;
            }
        }
        else
        {
            if (explodeVector.x < 0)
            {
                explodeVector.x -= explodeVector.x / 10;
                if (explodeVector.x >= 0 || Mathf.Approximately(explodeVector.x, 0))
                {
                    finishedXExplode = true;
                    this.xspeed = 0;
                }
            }
        }

        if (explodeVector.y > 0)
        {
            if (onCeiling)
            {
                // Hitting a ceiling cancels the lift, halves the push and returns before
                // initalAreaCheck is set.
                explodeVector.y = 0;
                this.finishedYExplode = true;
                if (this.explodeVector.x != 0)
                {
                    explodeVector.x = explodeVector.x / 2;
                }
                return;
            }
            float yex = explodeVector.y;
            if (yex > 10)
            {
                yex = 10;
            }
            yspeed += yex;
            // The y phase counts as finished after the first lift, even if more than 10 is left to
            // spend on later calls.
            this.finishedYExplode = true;
            this.explodeVector.y -= yex;
        }
        else
        {
            if (onGround && this.bounceAmount >= 1)
            {
                yspeed = 0;
                // Trace from bounceAmount 3: yspeed 2 and bounce 1.8, then 1.2 and 1.08, then 0.72
                // and 0.648, which ends bouncing.
                float xyz = bounceAmount / 3 * 2;
                
                if(xyz > 10)
                {
                    yspeed += 10;
                    bounceAmount -= 6;
                }
                else
                {
                    yspeed += xyz;
                    bounceAmount -= xyz / 10 * 6;
                }
                
                onGround = false;
            }
        }
        this.initalAreaCheck = true;
        
    }

    /// <summary>
    /// Grounds the item with a zero vector and both axes finished, so finishedExplode returns true
    /// at once.
    /// </summary>
    public void CancelExplode()
    {
        this.onGround = true;
        explodeVector = Vector2.zero;
        this.finishedXExplode = true;
        this.finishedYExplode = true;
    }

    protected void setExplodeVector()
    {
        // Integer Range(1,25) gives 1 to 24 and the division is integer, so the lift is 2, 3 or 4;
        // for example 40+10=50, and 50/16=3.
        float yvec = ((40 + UnityEngine.Random.Range(1, 25)) / 16);
        float xvec = 10 + UnityEngine.Random.Range(1, 80);
        int foo = UnityEngine.Random.Range(0, 100);
        // Range(0,100) gives 0 to 99, so 49 of the 100 values make the push negative.
        if (foo > 50)
        {
            xvec = xvec * -1;
        }
        explodeVector = new Vector2(xvec, yvec);
        this.bounceAmount = explodeVector.y;

    }

    public string getItemToGenerate()
    {
        return itemToGenerate;
    }

   


}
