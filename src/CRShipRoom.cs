/*
 * Defines the runtime pieces of a ship map: rooms that track oxygen and hull leaks, staged doors,
 * elevators, engine flames and projectiles. Each is driven by outside per-frame calls
 * (CRShipRoom.update, ShipDoor.update, ShipEngineEffect.update, Spacebullet.goTowardsGoal), and
 * most timed steps scale by SettingsManager.modspeed times Time.deltaTime. In update, a door steps
 * open while something keeps calling registerCollision and steps closed otherwise, unless unlockit
 * or keepOpenDoor has pinned it open. Engine effects and bullets must first get a sprite set
 * (SetAsSmall or SetAsMedium, setupByString), because that is where their frame arrays are filled.
 */
using System;
using System.Linq;
using UnityEngine;


//stores the data for a single room within the spaceship: its size, connections, oxygen level and hull leaks

public class CRShipRoom: FNode
{
	public float width;
	public float height;
	public Vector2 centerPoint;
	public int roomNo;
	bool hasHullLeak = false;
	/// <summary>
	/// Starts at 100 and only changes in update, where addOxygen caps it at 100 and the final check
	/// floors it at 0.
	/// </summary>
	float oxygenPercent = 100;
	/// <summary>
	/// Count of open leaks; each one past the first adds 10% to the leak drain, and repairedALeak
	/// resets it to 0 if it would go lower.
	/// </summary>
	int HullLeaks = 0;

	public int connection1 = 99;
	public int connection2 = 99;

    /// <summary>
    /// Raised when the last leak is repaired; nothing in this class sets it back to false.
    /// </summary>
    public bool repairedHullLeak;

    public CRShipRoom(float w, float h, Vector2 center, int firstconnection, int secondconnection)
    {
        width = w;
        height = h;
        centerPoint = center;
        connection1 = firstconnection;
        connection2 = secondconnection;
    }

    public float getOxygenPercent()
    {
        return oxygenPercent;
    }

    /// <summary>
    /// Runs one oxygen step in a fixed order: a flat 0.1 drain that does not scale with frame time,
    /// then the supply newOxy, then the leak drain, then a floor at 0. Example: at 50% with newOxy
    /// 0.3 and no leak the room ends at 49.9 + 0.3 = 50.2. Because the leak drain comes after the
    /// refill, a leaking room on a planet ends each call slightly below 100.
    /// </summary>
    public void update (float newOxy)
    {
        oxygenPercent -= 0.1f;

        addOxygen(newOxy);

        if(hasHullLeak)
        {
            handleHullLeakEffect();
        }

        if(oxygenPercent < 0)
        {
            oxygenPercent = 0;
        }

    }

    void handleHullLeakEffect()
    {
        // One leak gives a factor of 1.0 and three give 1.0 + 2 * 0.1 = 1.2; the drain per call is
        // that factor times modspeed * deltaTime.
        float modifier = 1f + (HullLeaks-1) * 0.1f;
        oxygenPercent -= modifier * SettingsManager.modspeed * Time.deltaTime;
    }

    /// <summary>
    /// Adds only while below 100 and caps at 100. Since update always drains 0.1 first, on a planet
    /// this branch runs every call and sets the room straight back to 100.
    /// </summary>
    private void addOxygen(float percent)
    {
        if(oxygenPercent < 100)
        {
            oxygenPercent += percent;
            if (oxygenPercent > 100 || CrewmenManager.onPlanet)
            {
                oxygenPercent = 100;
            }
        }
    }

	public bool hasAHullLeak ()
    {
        return hasHullLeak;
    }

    /// <summary>
    /// Leaks stack: two calls need two repairedALeak calls before the flag clears.
    /// </summary>
    public void addHulLeak ()
    {
        hasHullLeak = true;
        HullLeaks++;
    }

    /// <summary>
    /// Only when the count reaches 0 are the leak flag cleared and repairedHullLeak raised; a call
    /// with no leaks left is absorbed by the reset to 0 and raises repairedHullLeak again.
    /// </summary>
    public void repairedALeak ()
    {
        HullLeaks--;
        if(HullLeaks <= 0)
        {
            HullLeaks = 0;
            hasHullLeak = false;
            repairedHullLeak = true;
        }
    }

    public void updateForHullLeaks()
    {

    }

    public Rect boundingBox()
    {
        // centerPoint.x is the room's left edge (Ship sets it so), while y is centred by half the
        // height.
        Rect ret = new Rect(centerPoint.x, centerPoint.y-(height/2), width, height);
        return ret;
    }
}

/// <summary>
/// A door with three sprite stages, door0 closed, door1 mid and door2 open, that moves one stage at
/// a time on a cooldown and can be locked, unlocked with effects, pinned open or blown up.
/// </summary>
public class ShipDoor : CRinteractable
{
    /// <summary>
    /// Shared by opening and closing and reset only after a stage change, so time counted down in
    /// one direction carries over if the door turns around.
    /// </summary>
    private float cooldown = 3;
    private float origCooldown = 3;
    bool isOpen = false;
    /// <summary>
    /// Raised by registerCollision and lowered by one per unpinned update; the door heads open
    /// while it is above 0 and heads closed once it drains to 0.
    /// </summary>
    int collisionCount = 0;
    int status = 0; //0 is closed, 1 mid, 2 is open
    public bool locks = false;
    /// <summary>
    /// While true, update neither moves the door nor drains collisionCount, and closeDoor does
    /// nothing.
    /// </summary>
    bool pleaseKeepOpen = false;
    public bool locked;
    FSprite lockSprite;
    /// <summary>
    /// lock related variables
    /// </summary>
    public bool needsKey = false;

    public bool unlocksOnPL = false;
    public int plUnlock = 1;
    public string planet = "";
    public bool explodes = false;
    FSprite lockedSprite;

    public ShipDoor()
    {
        shouldSortByZ = true;
        hoverInfo = "door";
        setSprite("door0");
        lockedSprite = new FSprite("lockedIcon");
        AddChild(lockedSprite);
        lockedSprite.isVisible = false;
        lockedSprite.sortZ = 10;
        
        setupOutline();
    }
    /// <summary>
    /// The explosion effects are added to the container, so they play only when the door has one;
    /// the children are always stripped and the door always detached.
    /// </summary>
    public void explode()
    {
        if(container != null)
        {
            FXObject ex = new FXObject();
            ex.callHugeExplode();
            ex.setColor(Color.red);
            container.AddChild(ex);
            ex.x = this.x;
            ex.y = this.y;
            SpecialFX.runSpecialEffect(ex);
            SpecialFX.generateExplosions(GetPosition(), container, 2, width);
        }
       
        this.RemoveAllChildren();
        this.RemoveFromContainer();
    }
    /// <summary>
    /// Clears every child, including the lock icons, before applying the new sprite and its
    /// outline.
    /// </summary>
    public void swapDoor(string str)
    {
        this.RemoveAllChildren();
        setSprite(str);
        setupOutline();
    }

    public bool keepOpen()
    {
        return pleaseKeepOpen;
    }

    public void registerCollision ()
    {
        collisionCount ++;
    }

    /// <summary>
    /// The visual effects need a container, so a detached door is unlocked with only the sound and
    /// state changes.
    /// </summary>
    public void unlockit()
    {
        //xtra unlock behavior in here
        if(container != null)
        {
            FXObject ex = new FXObject();
            ex.callUnlock();
            this.AddChild(ex);
            SpecialFX.runSpecialEffect(ex);


            TextFX tf = new TextFX("Unlocked", new Vector2(0, 0), Color.black);
            SpecialFX.runTextEffect(tf);
        }

        locked = false;
        RemoveChild(lockSprite);
        detailString = "";
        CRSoundManager.playSoundEffect("unlock");
        Color c = new Color(0, 0, 0);
        this.setColor(c);
        lockedSprite.isVisible = false;

        // Each openDoor call with a zeroed cooldown advances one stage, so three calls fully open
        // a door from any stage: from closed, the first reaches mid, the second reaches open and
        // plays the sound, and the third only resets the cooldown. Setting pleaseKeepOpen
        // afterwards stops update from closing it again.
        cooldown = 0;
        openDoor();
        cooldown = 0;
        openDoor();
        cooldown = 0;
        openDoor();
        pleaseKeepOpen = true;

        // Clears the tutorial arrows only when the first one is attached to this door.
        if(TutorialManager.GetArrowCount() > 0 && TutorialManager.GetArrows()[0].container == this)
        {
            TutorialManager.ClearArrows();
        }

        // On a planet, every resource of the current level has its unreachable flag cleared.
        if(CrewmenManager.onPlanet)
        {
            for(int a = 0; a < PlanetManager.getLevel().getAllResources().Count; a++)
            {
                PlanetManager.getLevel().getAllResources()[a].unreachable = false;
            }
        }

    }

    /// <summary>
    /// Marks the door lock-capable and locked; the offset -(height/2) + lockHeight/2 lines the
    /// padlock's bottom edge up with the door's bottom edge when both are centred on their
    /// positions.
    /// </summary>
    public void lockit()
    {
        locked = true;
        locks = true;
        lockSprite = new FSprite("doorlock");
        lockSprite.y = -(height/2) +  lockSprite.height/2;
        this.AddChild(lockSprite);
        detailString = "This door is locked";
        lockedSprite.isVisible = true;
    }
    public void update()
    {
        // The mouse is read in the container's local space, so hover feedback needs a container
        // and runs only on a planet while the game is not paused or soft-paused.
        if(CrewmenManager.onPlanet && !PauseManager.pause && !PauseManager.softPause && container != null)
        {
            if(boundingBox().Contains(this.container.GetLocalMousePosition()))
            {
                if(locked)
                {
                    MouseManager.attentionCursor();
                }
                if(Input.GetMouseButtonUp(0))
                {
                        TextAlertManager.newHUDdetailstring(detailString);
                    
                }
            }
        }

        if(currentColor() != Color.white)
        {
            Color t = new Color(currentColor().r  + 10, currentColor().g+10, currentColor().b+10);
            if(t.r >= 255)
            {
                this.setColor(Color.white);
            }
            else
            {
                this.setColor(t);
            }
        }


        checkForHOverHIghlight();

        // Opening and closing each take many calls, because each call only counts the cooldown
        // down and a stage changes when it runs out.
        if (!pleaseKeepOpen)
        {
            if (isOpen && collisionCount <= 0)
            {
                closeDoor();
            }
            else if (!isOpen && collisionCount > 0)
            {
                openDoor();
            }

            if(collisionCount > 0)
            {
                collisionCount--;
            }
        }

    }

    public bool opened()
    {
        return isOpen;
    }

    /// <summary>
    /// Drains the cooldown at 1.5 per unit of modspeed * deltaTime against closeDoor's 1, so with
    /// the default 3 a stage takes 2 units to open and 3 to close, and a full move covers two
    /// stages. The sound plays only if the door is in view: on the visible ship's map, or inside
    /// the planet camera.
    /// </summary>
    void openDoor()
    {
        cooldown -= 1.5f * SettingsManager.modspeed * Time.deltaTime;
        if(cooldown <= 0)
        {
            cooldown = origCooldown;
            if(status == 0)
            {
                setElement(Futile.atlasManager.GetElementWithName("door1"));
                status = 1;
            }
            else if(status == 1)
            {
                setElement(Futile.atlasManager.GetElementWithName("door2"));
                status = 2;
                isOpen = true;

                if(!CrewmenManager.onPlanet && container == ShipManager.getCurrentlyVisibleShip().map)
                {
                    CRSoundManager.playSoundEffect("door_open_short");
                }
                else if (CrewmenManager.onPlanet && PlanetManager.getLevel().isPositionWithinCamera(this.GetPosition()))
                {
                    CRSoundManager.playSoundEffect("door_open_short");
                }

            }
        }
    }

    public void unkeepDoorOpen ()
    {
        pleaseKeepOpen = false;
    }

    /// <summary>
    /// Jumps straight to the open frame with no cooldown or sound and pins it; after
    /// unkeepDoorOpen, update starts closing once collisionCount is 0.
    /// </summary>
    public void keepOpenDoor()
    {
        setElement(Futile.atlasManager.GetElementWithName("door2"));
        status = 2;
        isOpen = true;
        pleaseKeepOpen = true;
    }

    void closeDoor()
    {
        if (!pleaseKeepOpen)
        {
            cooldown -= 1 * SettingsManager.modspeed * Time.deltaTime;
            if (cooldown <= 0)
            {
                cooldown = origCooldown;
                if (status == 2)
                {
                    setElement(Futile.atlasManager.GetElementWithName("door1"));
                    status = 1;
                }
                else if (status == 1)
                {
                    setElement(Futile.atlasManager.GetElementWithName("door0"));
                    status = 0;
                    isOpen = false;

                    if (!CrewmenManager.onPlanet && container == ShipManager.getCurrentlyVisibleShip().map)
                    {
                        CRSoundManager.playSoundEffect("door_close_long");
                    }
                    else if (CrewmenManager.onPlanet && PlanetManager.getLevel().isPositionWithinCamera(this.GetPosition()))
                    {
                        CRSoundManager.playSoundEffect("door_close_long");
                    }

                }
            }
        }
    }
}

public class ShipElevator: CRinteractable 
{
	public string goalID = "";
	public int roomNo;

	/// <summary>
	/// Places the elevator at pos with a blue outline, storing goal in goalID and idd in id.
	/// </summary>
	public ShipElevator (string str, Vector2 pos, string goal, string idd)
	{
		hoverInfo = "Elevator";
		setSprite(str);
		x = pos.x;
		y = pos.y;
		goalID = goal;
		detailString = "Elevator";
        id = idd;
        this.setupOutline();
        this.setOutlineColor(Color.blue);
	}

}

/// <summary>
/// An engine flame made of a main sprite and a faint, slightly taller copy behind it, both cycling
/// four frames; its opacity fades with engine power and its height follows it.
/// </summary>
public class ShipEngineEffect: CRobject 
{
    FSprite outside;

    /// <summary>
    /// The frame arrays are created with length 4, so this must not exceed 4.
    /// </summary>
    public int numFrames = 4;
    FAtlasElement[] frames;

    public float frameCount = 0;

    public int frameIndex = 0;

    public bool goesInfront = false;

    public ShipEngineEffect()
    {

    }

    /// <summary>
    /// This or SetAsMedium must run before update or Animate, which use outside and frames.
    /// </summary>
    public void SetAsSmall ()
    {
        this.setSprite("ee_small1");
        outside = new FSprite("ee_small1");
        outside.scaleY = 1.1f;
        AddChild(outside);
        outside.MoveToBack();
        outside.alpha = 0.1f;

        frames = new FAtlasElement[4];
        for (int i = 0; i < numFrames; i++)
        {

            frames[i] = Futile.atlasManager.GetElementWithName("ee_small" + (i + 1));
        }
    }

    public void SetAsMedium()
    {
        this.setSprite("ee_med1");
        outside = new FSprite("ee_med1");
        outside.scaleY = 1.1f;
        AddChild(outside);
        outside.MoveToBack();
        outside.alpha = 0.1f;
        frames = new FAtlasElement[4];
        for (int i = 0; i < numFrames; i++)
        {

            frames[i] = Futile.atlasManager.GetElementWithName("ee_med" + (i + 1));
        }
    }

    /// <summary>
    /// frameCount grows by modspeed * deltaTime and the frame changes once it reaches 6. The glow
    /// takes the current frame before the index advances, so it trails the main sprite by one
    /// frame, and each change gives it a random height of 1.1 to 1.3 and alpha of 0.1 to 0.2.
    /// </summary>
    public void Animate ()
    {
        if(frameCount >= 6)
        {
            outside.scaleY = UnityEngine.Random.Range(1.1f, 1.3f);
            outside.alpha = UnityEngine.Random.Range(0.1f, 0.2f);
            outside.element = frames[frameIndex];

            frameIndex = (frameIndex + 1) % numFrames;
            setElement(frames[frameIndex]);
            frameCount = 0;
        }

        frameCount += SettingsManager.modspeed * Time.deltaTime;
    }

    /// <summary>
    /// Power above 1 is clamped to 1. With power above 0 the flame fades in by 0.03 per unit and
    /// animates; otherwise it fades out by 0.05 per unit and animates only until alpha reaches 0.
    /// scaleY then follows power, so 0.5 halves the flame's height.
    /// </summary>
    public void update(float power)
    {
        if(power > 1)
        {
            power = 1;
        }
        if(power > 0)
        {
            if(alpha  < 1)
            {
                alpha += 0.03f * SettingsManager.modspeed * Time.deltaTime;
            }
            Animate();
        }
        else
        {
            if(alpha > 0)
            {
                alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
                Animate();
            }
        }

        if(scaleY != power)
        {
            scaleY = power;
        }
    }
}

/// <summary>
/// A projectile that cycles four frames and travels in a straight line toward goal at speed, scaled
/// by modspeed * deltaTime.
/// </summary>
public class Spacebullet: CRobject
{
	int numFrames = 4;

	public float speed = 3.5f;

	float frameCount = 0;

	int frameIndex = 0;

	public FAtlasElement[] frames;

	public int targetIndex = 0;

	public Vector2 goal;

	public Vector2  start;

	public float damage = 0;

	public bool friendly = false;

    public TactBullet bullet;

	public Spacebullet ()
	{

	}

	/// <summary>
	/// Maps a kind name to its frame set; any other string leaves frames null, which animate cannot
	/// use.
	/// </summary>
	public void setupByString (string str)
	{
		if(str == "projectilea")
		{
			callProjectileA();
		}
		else if(str == "missilea")
		{
			callMissileA();
		}
		else if(str == "lasera")
		{
			callLaserA();
		}
		else if(str == "empa")
		{
			callEMPA();
		}
		else if(str == "nano")
		{
			callNano();
		}
		else if(str == "ewara")
		{
			callEwarA();
		}
		else if(str == "missilekaidun")
		{
			callMissileKaidun();
		}
        else if(str == "laserkursha")
        {
            callLaserKursha();
        }
        else if(str == "projectileanoa")
        {
            callProjectileAnoa();
        }
        else if(str == "asteroid")
        {
            CallAsteroid();
        }
        else if (str == "nuke")
        {
            CallNuke();
        }
        else if (str == "deathbeam" )
        {
            CallDeathBeam();
        }

	}

    public void CallNuke ()
    {
        numFrames = 4;
        frames = new FAtlasElement[numFrames];

        for (int i = 0; i < numFrames; i++)
        {
            int n = i + 1;
            frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_nuke" + n);
        }

        setSprite("spacebullet_nuke1");
    }

    public void CallDeathBeam()
    {
        numFrames = 4;
        frames = new FAtlasElement[numFrames];

        for (int i = 0; i < numFrames; i++)
        {
            int n = i + 1;
            frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_deathbeam" + n);
        }

        setSprite("spacebullet_deathbeam1");
    }

    /// <summary>
    /// All four frames are the same element, so the asteroid shows no animation; the random
    /// rotation is replaced by the travel angle on the first goTowardsGoal call.
    /// </summary>
    public void CallAsteroid ()
    {
        numFrames = 4;
        frames = new FAtlasElement[numFrames];

        for(int i = 0; i < numFrames; i ++)
        {
            int n = i+1;
            frames[i] = Futile.atlasManager.GetElementWithName("stars_asteroid4");
        }
        
		rotation = UnityEngine.Random.Range( 0, 360);

		setSprite("stars_asteroid4");
    }

	public void callLaserA ()
	{
		numFrames = 4;
        frames = new FAtlasElement[numFrames];

        for (int i = 0; i < numFrames; i++)
        {
            int n = i + 1;
            frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_lasera" + n);
        }

        setSprite("spacebullet_lasera1");
	}

    public void callLaserKursha ()
    {
        numFrames = 4;
        frames = new FAtlasElement[numFrames];

        for (int i = 0; i < numFrames; i++)
        {
            int n = i + 1;
            frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_laserkursha" + n);
        }

        setSprite("spacebullet_laserkursha1");
    }

    public void callNano()
    {
        numFrames = 4;
        frames = new FAtlasElement[numFrames];

        for (int i = 0; i < numFrames; i++)
        {
            int n = i + 1;
            frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_nano" + n);
        }

        setSprite("spacebullet_nano1");
    }

    public void callEwarA ()
    {
        numFrames = 4;
        frames = new FAtlasElement[numFrames];

        for (int i = 0; i < numFrames; i++)
        {
            int n = i + 1;
            frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_ewar" + n);
        }

        setSprite("spacebullet_ewar1");
    }

	public void callEMPA ()
	{
		numFrames = 4;
        frames = new FAtlasElement[numFrames];

        for (int i = 0; i < numFrames; i++)
        {
            int n = i + 1;
            frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_emp" + n);
        }

        setSprite("spacebullet_emp1");
	}

    public void callProjectileA()
    {
        numFrames = 4;
        frames = new FAtlasElement[numFrames];

        for (int i = 0; i < numFrames; i++)
        {
            int n = i + 1;
            frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_projectilea" + n);
        }

        setSprite("spacebullet_projectilea1");
    }

    public void callProjectileAnoa()
    {
        numFrames = 4;
        frames = new FAtlasElement[numFrames];

        for (int i = 0; i < numFrames; i++)
        {
            int n = i + 1;
            frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_projectileanoa" + n);
        }

        setSprite("spacebullet_projectileanoa1");
    }

    public void callMissileA()
    {
        numFrames = 4;
        frames = new FAtlasElement[numFrames];

        for (int i = 0; i < numFrames; i++)
        {
            int n = i + 1;
            frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_missilea" + n);
        }

        setSprite("spacebullet_missilea1");
    }

    public void callMissileKaidun()
    {
        numFrames = 4;
        frames = new FAtlasElement[numFrames];

        for (int i = 0; i < numFrames; i++)
        {
            int n = i + 1;
            frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_missilek" + n);
        }

        setSprite("spacebullet_missilek1");
    }


    /// <summary>
    /// Converts atan2's radians to degrees with the sign flipped; a target straight above origin
    /// gives atan2(1, 0) = π/2, returned as -90.
    /// </summary>
    protected float getAngle (Vector2 origin, Vector2 target)
    {
        float t = 0;
        float answer = Mathf.Atan2(target.y - origin.y, target.x - origin.x);
        
        t = answer * -57.29577951308232f;
        return t;
    }

	/// <summary>
	/// start is recorded on the first call, with (0,0) treated as unset, so a bullet launched from
	/// exactly (0,0) records it again on every call.
	/// </summary>
	public void goTowardsGoal ()
	{
		animate();
		if(start == Vector2.zero)
		{
			start = GetPosition();
		}
		

		// The angle runs from goal toward start, the reverse of the travel direction; both points
		// stay fixed once start is set, so the rotation is constant for the flight.
		float angle = getAngle(goal, start);

		if(rotation != angle)
		{
			rotation = angle;
		}

		float x1 = this.x;
		float y1 = this.y;
		float x2 = goal.x;
		float y2 = goal.y;
		// Moves speed units along the unit vector toward goal per unit of modspeed * deltaTime;
		// from (0,0) to (3,4) the distance is 5, giving xSpeed 3.5 * 3 / 5 = 2.1 and ySpeed 2.8.
		// There is no arrival check: a step longer than the remaining distance passes the goal and
		// the next call heads back, and at exactly the goal mag is 0, so the division gives NaN.
		float mag = Mathf.Sqrt(((x2 - x1)*(x2 - x1)) + ((y2 - y1)*(y2 - y1)));
		float xSpeed = (speed * (x2 - x1)) / mag;

		float ySpeed = (speed * (y2 - y1)) / mag;

		 this.x += xSpeed * SettingsManager.modspeed * Time.deltaTime;
		 this.y += ySpeed * SettingsManager.modspeed * Time.deltaTime;
	}


    /// <summary>
    /// Advances one frame, wrapping at numFrames, each time frameCount reaches 6; it needs frames
    /// filled by a setup call.
    /// </summary>
    public void animate ()
    {
        if(frameCount >= 6)
        {
             frameIndex = (frameIndex + 1) % numFrames;
            setElement(frames[frameIndex]);
            frameCount = 0;
        }

        frameCount += SettingsManager.modspeed * Time.deltaTime;
    }
}
