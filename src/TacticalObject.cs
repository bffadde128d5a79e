/*
 * An object on the tactical view that moves toward a goal point and then through a queue of
 * further waypoints, drawing its remaining path and consuming dots as it reaches them. The owner
 * calls update each frame. When hasDestination is set, it steps toward goal at engineSpeed,
 * switches between up, down and center frames by vertical direction, and shows a placeholder icon
 * instead of its own sprite while unscanned. On arrival it takes the next waypoint from goals;
 * when the queue is empty it clears the path sprite and dots. The blink helpers fade status icons
 * down and wrap their alpha back to 1.
 */
using UnityEngine;
using System.Collections.Generic;


public class TacticalObject : CRInfoObject
{
    /// <summary>
    /// The current target point; the remaining waypoints wait in goals and move here one at a time.
    /// </summary>
    public Vector2 goal = Vector2.zero;

    /// <summary>
    /// Set only when the constructor's hasAnim is true. Otherwise they stay null, and frame
    /// switching does nothing.
    /// </summary>
    private FAtlasElement up;
    private FAtlasElement down;
    private FAtlasElement center;

    public bool rotating = false;//if they are rotating self, coming in
    /// <summary>
    /// Set on the first updateSpeed call marked hostile; the placeholder icon then switches to
    /// shipicon and stays that way.
    /// </summary>
    public bool usingRed = false;
    public bool hasDestination;

    public bool isFleeing;

    public float scanTime = 9999f;

    public bool isMoving;

    public FDrawingSprite pathsprite;
    public List<CRobject> dots;
    /// <summary>
    /// Dots reached during iteration are collected here and removed from dots afterwards, because
    /// removing from a list while iterating it throws.
    /// </summary>
    private List<CRobject> dotGarbage;

    public List<Vector2> goals;

    private FSprite selectSprite;
    private FSprite target;

    public bool isSettingMultiCourse = false;

    public int selectedTargetIndex = 999;

    public bool isSelected;
    public bool isTargeted;

    /// <summary>
    /// Distance per step before scaling by modspeed and deltaTime; set as spd / 70.
    /// </summary>
    public float engineSpeed;

    public FDrawingSprite targetSprite;

    public string outlineString;
    public string detailedString;

    public bool scanned;
    public bool isDetailedScan;

    public string name;
    public string unknownName;

    public bool isShowingDebris;

    public bool dead;

    public bool isHidden;

    public FSprite fireSprite;

    public FSprite leakSprite;

    public FSprite hiddenSprite;

    public FSprite repairSprite;

    public FSprite noCrewSprite;

    public CRobject noScanSprite;

	/// <summary>
	/// Builds every status icon hidden, with selectSprite just above the sprite and hiddenSprite
	/// just below it. Example: spd 140 gives engineSpeed 2.
	/// </summary>
	public TacticalObject(string sprite, string outline, string detailed, float scan, string kname, string unkname, float spd, bool hasAnim)
	{
        if (hasAnim)
        {
            setSprite(sprite + "_center");

            center = Futile.atlasManager.GetElementWithName(sprite + "_center");
            up = Futile.atlasManager.GetElementWithName(sprite + "_up");
            down = Futile.atlasManager.GetElementWithName(sprite + "_down");
        }
        else
        {
            setSprite(sprite);
        }

        noScanSprite = new CRobject();
        noScanSprite.setSprite("shipfriendlyicon");
        AddChild(noScanSprite);
        noScanSprite.isVisible = false;

        goals = new List<Vector2>();

        dots = new List<CRobject>();
        dotGarbage = new List<CRobject>();

        target = new FSprite("tacttarg");
        AddChild(target);
        target.isVisible = false;

        selectSprite = new FSprite("shipselectsprite");

        selectSprite.y = height / 2 + selectSprite.height / 2 + 1;

        AddChild(selectSprite);
        selectSprite.isVisible = false;

        engineSpeed = spd / 70f;

        outlineString = outline;
        detailedString = detailed;

        scanTime = scan;

        name = kname;
        unknownName = unkname;

        AddChild(noScanSprite);

        fireSprite = new FSprite("fireicon");
        AddChild(fireSprite);

        leakSprite = new FSprite("hullleakicon");
        AddChild(leakSprite);

        noCrewSprite = new FSprite("nocrew");
        AddChild(noCrewSprite);

        repairSprite = new FSprite("stationrepIcon");
        AddChild(repairSprite);

        hiddenSprite = new FSprite("hiddenicon");
        hiddenSprite.y = -(height / 2) - hiddenSprite.height/2;
        AddChild(hiddenSprite);

        fireSprite.isVisible = false;
        leakSprite.isVisible = false;
        noCrewSprite.isVisible = false;
        hiddenSprite.isVisible = false;
        repairSprite.isVisible = false;
	}

    /// <summary>
    /// Negative speeds clamp to 0, and non-hostile objects get half the hostile speed. Example: spd
    /// 140 gives 2 when hostile and 1 otherwise.
    /// </summary>
    public void updateSpeed(float spd, bool hostile)
    {
        if (spd < 0)
        {
            spd = 0;
        }

        if (hostile)
        {
            engineSpeed = spd / 70f;
        }
        else
        {
            engineSpeed = (spd / 70f) / 2f;
        }

        if ( !usingRed && hostile)
        {
            usingRed = true;
            noScanSprite.setSprite("shipicon");
        }
    }

    public int goalCount()
    {
       return goals.Count;
    }

    /// <summary>
    /// Throws when goals is empty, so check goalCount first.
    /// </summary>
    public Vector2 getFirstGoal()
    {
        return goals[0];
    }

    public void hideDots()
    {
        foreach (CRobject r in dots)
        {
            r.isVisible = false;
        }
    }

    public void unhideDots()
    {
        foreach (CRobject r in dots)
        {
            r.isVisible = true;
        }
    }

    /// <summary>
    /// Alpha drops each frame and jumps back to 1 on reaching 0, giving a sawtooth blink rather
    /// than a fade out and back in.
    /// </summary>
    public void blinkSelect()
    {
        selectSprite.alpha -= 0.02f * SettingsManager.modspeed * Time.deltaTime; ;

        if (selectSprite.alpha <= 0)
        {
            selectSprite.alpha = 1;
        }
    }

    public void FlashGotHit()
    {
        Color c = HexToColor(DBwhite());
        // The integer Random.Range(0, 100) returns 0 to 99, so 86 to 99, 14 chances in 100, flash
        // red instead of white.
        int percent = Random.Range(0, 100);

        if (percent > 85)
        {
            c = HexToColor(DBred());
        }

        SpecialFX.FlashObject(this, c, 1.5f);

        if (noScanSprite != null)
        {
            SpecialFX.FlashObject(noScanSprite, c, 1.5f);
        }
    }

    public void FlashTargeted()
    {
        SpecialFX.FlashObject(this, HexToColor(DBblue()), 1.5f);

        if (noScanSprite != null)
        {
            SpecialFX.FlashObject(noScanSprite, HexToColor(DBblue()), 1.5f);
        }
}

    /// <summary>
    /// Shows the icon on its first call, and nothing in this class hides it again. The fade rates
    /// differ: leak 0.03, fire and select 0.02, repair 0.01.
    /// </summary>
    public void blinkLeak()
    {
        if (!leakSprite.isVisible)
        {
            leakSprite.isVisible = true;
        }
        leakSprite.alpha -= 0.03f * SettingsManager.modspeed * Time.deltaTime; ;

        if (leakSprite.alpha <= 0)
        {
            leakSprite.alpha = 1;
        }
    }

    public void blinkRepair()
    {
        if (!repairSprite.isVisible)
        {
            repairSprite.isVisible = true;
        }
        repairSprite.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime; ;

        if (repairSprite.alpha <= 0)
        {
            repairSprite.alpha = 1;
        }
    }

    public void blinkFire()
    {
        if (!fireSprite.isVisible)
        {
            fireSprite.isVisible = true;
        }
        fireSprite.alpha -= 0.02f * SettingsManager.modspeed * Time.deltaTime; ;

        if (fireSprite.alpha <= 0)
        {
            fireSprite.alpha = 1;
        }

    }

    public void showTarget()
    {
        target.isVisible = true;
    }

    public void hideTarget()
    {
        target.isVisible = false;
    }

    /// <summary>
    /// The parameter hides the scanned field, so only the argument is used here. Movement runs
    /// before dot cleanup, so dots reached during this step are removed in the same frame.
    /// </summary>
    public void update(bool scanned)
    {
        if (!dead)
        {
            // Returns to the center frame whenever the object is stopped, so a stop does not leave
            // the up or down frame showing.
            if ((center != null) && !isMoving && getElement() != center)
            {
                 setElement(center);
            }
            if (rotating)
            {
                if (!isMoving)
                {
                    rotating = false;
                }

            }

            if (isSelected)
            {
                blinkSelect();
                if (!selectSprite.isVisible)
                {
                    selectSprite.isVisible = true;
                }
            }
            else
            {
                if (selectSprite.isVisible)
                {
                    selectSprite.isVisible = false;
                }
            }

            if (hasDestination)
            {
                goTowardsGoal(scanned);
            }

            if (dots.Count > 0)
            {
                passADot();
                cleanupdotgarbage();
            }
        }
    }

    protected float getAngle(Vector2 origin, Vector2 target)
    {
        float angle = 0;

        float it = Mathf.Atan2(target.y - origin.y, target.x - origin.x);

        // 57.2957795 is 180/π, so this is degrees with the sign flipped. Example: a target
        // straight above in y gives -90.
        angle = it * -57.2957795f;

        return angle;
    }

    private void passADot()
    {
        if (isMoving)
        {

            foreach (CRobject r in dots)
            {
                Vector2 v = new Vector2(r.x, r.y); ;

                // Only the first dot is tested, so dots are consumed in path order.
                if (r == dots[0])
                {

                    if (boundingBox().Contains(v))
                    {
                        dotGarbage.Add(r);
                    }
                }
            }

            if (hasDestination)
            {
                float ax = x;
                float ay = y;
                float bx = goal.x;
                float by = goal.y;

                float distance = Mathf.Sqrt((bx - ax) * (bx - ax) + (by - ay) * (by - ay));

                // Arrival counts within 1 unit or when goal lies inside the bounding box. Example:
                // with goals [B, C], arriving at the current goal makes B the goal and leaves [C].
                if ((distance < 1) || boundingBox().Contains(goal))
                {
                    isMoving = false;
                    hasDestination = false;
                    if (goals.Count > 0)
                    {
                        goal = goals[0];
                        goals.RemoveAt(0);
                        hasDestination = true;
                        isMoving = true;

                       
                    }
                    else
                    {
                        if (pathsprite != null)
                        {
                            pathsprite.RemoveFromContainer();
                            pathsprite.Clear();
                            pathsprite = null;
                        }

                        clearDots();
                    }
                }               
            }
        }
    }

    public void clearDots()
    {
        foreach (CRobject r in dots)
        {
            r.RemoveFromContainer();
        }

        dots.Clear();
    }

    /// <summary>
    /// Steps a fixed distance along the direction to goal. Example: engineSpeed 2 with goal 30
    /// right and 40 up gives mx 1.2 and my 1.6 before the modspeed and deltaTime scaling.
    /// </summary>
    public void goTowardsGoal(bool scanned)
    {
        

        if (!isMoving)
        {
            isMoving = true;
        }

        // Faces the sprite by flipping its x scale; when x is equal to goal.x, the previous facing
        // is kept.
        if (goal.x < x)
        {
            setScaleX(-1);
        }
        else if(goal.x > x)
        {
            setScaleX(1);    
        }
        
        float ax = x;
        float ay = y;
        float bx = goal.x;
        float by = goal.y;

        float mag = Mathf.Sqrt((bx - ax) * (bx - ax) + (by - ay) * (by - ay));

        float mx = engineSpeed * (bx - ax) / mag;
        float my = engineSpeed * (by - ay) / mag;

        if (scanned)
        {
            if (noScanSprite.isVisible)
            {
                noScanSprite.isVisible = false;
                setBaseAlpha(1);
            }

            // The 7-unit band keeps nearly level movement on the center frame.
            if ((up != null) && (goal.y > (y + 7)) && getElement() != up)
            {
                setElement(up);
            }
            else if ((down != null) && (goal.y < (y - 7)) && getElement() != down)
            {
                setElement(down);
            }
            else if ((center != null) && (Mathf.Abs(goal.y - y) <= 7) && getElement() != center)
            {
                setElement(center);
            }
        }
        else
        {
            if (!noScanSprite.isVisible)
            {
                noScanSprite.isVisible = true;
                // Base alpha 0 hides the object's own sprite while the placeholder icon is shown.
                setBaseAlpha(0);
            }
        }

        x += mx * SettingsManager.modspeed * Time.deltaTime;
        y += my * SettingsManager.modspeed * Time.deltaTime;

        // Redrawn on each step from the current position through goal and then every queued
        // waypoint.
        if ((pathsprite != null) && (pathsprite.container != null))
        {
            pathsprite.Clear();

            pathsprite.SetLineColor(HexToColor(DBcyan()));
            pathsprite.MoveTo(x, y);
            pathsprite.LineTo(goal.x, goal.y);
            foreach (Vector2 v in goals)
            {
                pathsprite.LineTo(v.x, v.y);
            }
            pathsprite.SetLineColor(HexToColor(DBcyan()));

            pathsprite.Flush();
        }

        passADot();
    }

    private void cleanupdotgarbage()
    {
        foreach (CRobject r in dotGarbage)
        {
            dots.Remove(r);
            r.RemoveFromContainer();
            r.RemoveAllChildren();
        }

        dotGarbage.Clear();
    }
}
