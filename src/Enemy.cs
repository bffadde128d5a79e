/*
 * Base class for the enemies: it holds the behaviour flags that subclasses set in their
 * constructors and runs the per-frame AI. Unless tactically paused, updater clears animated,
 * repositions the halo, counts down hit recovery, calls Gravity and run, then fades the health
 * bar. run turns the direction flags into desiredPosition changes and sets animated, so it acts
 * once per updater call. Animate picks the attack animation and hides guns. CreateSelfFromActor
 * turns an existing CRactor into an enemy, and the drop list stores names that getForSureDrops
 * converts to items.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
public class Enemy : CRactor
{
    //Enemy AI
    #region attributes
    protected float attackStandCooldown = 0;
    protected float attackStandCooldownOG = 0;
    public bool ok = false;
    public bool isDead = false;
    /// <summary>
    /// Set by Animate when the stand-shoot countdown ends; while it is true, Animate hides the main
    /// and secondary guns whenever they are visible.
    /// </summary>
    bool hideGun;
    public bool looksAround;
    public float lookAroundCounter;
    public bool isLookingAround;
    /// <summary>
    /// Base length for looking around; CreateSelfFromActor adds a random 0 to 119 to it on each
    /// call.
    /// </summary>
    public float looksAroundCounterOG = 48;
    public float yMinChase;
    public CRactor swalledEnemy;
    public bool swallowsEnemies;
    public bool bouncesOnWalls;
    public bool avoidsLedges;
    public bool livesOnCeiling;
    public bool bouncesONEdgeOfscreen;
    public bool returnToMovement;
    public bool helpsAllies;
    public float helpRange;
    public float helpSignal;
    public bool swoopsDown;
    public bool fliesIdle;
    public bool idles;
    /// <summary>
    /// True from the moment swoopDown drops the enemy off the ceiling until the target leaves the
    /// 100-unit window below it.
    /// </summary>
    bool isSwooping;
    public int quality = 1;
    public bool canShoot;
    public bool canAttack;
    public bool canChase;
    public bool jumpsAtPlayer;
    public bool knocksPlayerBackWhenClose;
    public float extraKnockback;
    public bool attacksWhenFar;
    public bool attacksWhenClose;
    public bool pausesWhenAttacks;
    public bool usesSecondaryWeapon;
    public float swapOG;
    public float miscCooldown;
    public float miscCooldownOG;
    public bool swapsAnger;
    public bool wanders;
    public bool runsAtHalfHealth;
    public bool dashesToPlayer;
    public bool idlesWithRunAnim;
    public bool canstealth;
    public Vector2 spawnPoint = Vector2.zero;
    public List<string> splits;
    public float Awareness;
    public bool isObjective;
    public int debrisAmount = 1;
    #endregion
    public Enemy()
        : base()
    {
        
        // Base constructor bodies run before subclass bodies, so subclasses can override these
        // defaults. The bar starts at alpha 0 and only shows once its alpha is raised, after which
        // updater fades it back out.
        canChase = true;
        halfKnockback = true;
		healthbar = new CRobject();
		AddChild(healthbar);
        healthbar.setSprite("enemyhp10"); 
        // Subclasses such as Bat replace this offset with height/2 + 1 + healthbar.height/2 once
        // their sprite is set.
        healthbar.y = 32 +healthbar.height/2;
		healthbar.alpha = 0;
        isAttention = true;
        generateId();
    }

    #region Difficulty Related Stuff
    /// <summary>
    /// Restarts the stand-shoot countdown at the subclass value; Animate switches to stand or run
    /// only after the countdown reaches 0.
    /// </summary>
    public void resetFireAnimaCOOldown()
    {
        attackStandCooldown = attackStandCooldownOG;
    }
#endregion
    #region Creation Stuff
    /// <summary>
    /// Turns an existing CRactor into this enemy. It takes over the actor's sprite parts and
    /// equipment, copies race, health, team, position and gun, and gives it generic walking melee
    /// flags.
    /// </summary>
    public void CreateSelfFromActor(CRactor c)
    {

        looksAround = true;
        // Adds a random 0 to 119 to the look-around length, so each enemy gets its own timing.
        looksAroundCounterOG += UnityEngine.Random.Range(0, 120);
        this.race = c.race;
        this.singleSprite = c.singleSprite;
        this.head = c.head;
        this.legs = c.legs;
        this.torso = c.torso;
        this.hairOrAccessory = c.hairOrAccessory;
        this.isSingleSprite = c.isSingleSprite;
        this.SetHpOriginal(c.GetHpOriginal());
        this.setHealth(c.getHealth());
        this.headpeice = c.headpeice;
        this.chestpeice = c.chestpeice;
        this.leggings = c.leggings;
        // The enemy runs 0.2 slower than its source; for example, a runSpeed of 1.0 becomes 0.8.
        this.runSpeed = c.runSpeed-0.2f;
        this.tmxobject = c.tmxobject;
        // Set only when the chest piece obscures the body; checked at the end to hide the parts it
        // covers.
        bool invisiblebody = false;
        // Raises both maximum and current health to 3 when the maximum is below 3, so a wounded
        // 2-max actor becomes a 3/3 enemy. A maximum of 3 or more keeps the copied current health.
        if (this.GetHpOriginal() < 3)
        {
            this.SetHpOriginal(3);
            this.setHealth(3);
        }
        //Add all pieces and gun
        if (singleSprite != null)
        {
            AddChild(singleSprite);
            setSprite(singleSprite.getSpriteString());
        }
        if (torso != null)
        {
            AddChild(torso);
            // This setSprite runs after the single sprite's, so when both exist the torso's sprite
            // string is the one kept.
            setSprite(torso.getSpriteString());
        }
        if (legs != null)
        {
            AddChild(legs);
        }
        if (head != null)
        {
            AddChild(head);
        }
        if (headpeice != null)
        {
            swapHelmet(headpeice);
        }
        if (chestpeice != null)
        {
            swapChestpeice(chestpeice);
            if (chestpeice.obscuresBody)
                invisiblebody = true;
        }
        if (leggings != null)
        {
            swapLeggings(leggings);
        }
        if (hairOrAccessory != null)
        {
            AddChild(hairOrAccessory);
        }
        // The enemy starts with Unarmed and takes the source's gun only when that gun is not null,
        // so an unarmed source leaves it holding Unarmed.
        swapGun(new Unarmed());
        Awareness = 96;
        canMove = true;
        canShoot = true;
        faceRight();
        canChase = true;
        bouncesOnWalls = true;
        avoidsLedges = true;
        attacksAllies = c.attacksAllies;
        team = c.team;
        setIsVisible(false);
        setTotallyAtPosition(c.GetPosition());
        if (c.getGun() != null)
        {
            swapGun(c.getGun());
        }
        // An obscuring chest piece hides the single sprite, head, torso, legs, leggings and
        // helmet. The chest piece and the hair or accessory stay visible.
        if (invisiblebody)
        {
            if (singleSprite != null)
            {
                singleSprite.isVisible = false;
            }
            if (head != null)
            {
                torso.isVisible = false;
                legs.isVisible = false;
                head.isVisible = false;
            }
            if (leggings != null)
            {
                leggings.isVisible = false;
            }
            if (headpeice != null)
            {
                headpeice.isVisible = false;
            }
        }
        sortZ = 4;
    }


    /// <summary>
    /// Builds a random id from a colour word, zero to two dashes and a random float, for example
    /// green-4821.377. The colour checks are not in numeric order: 1 gives green and 2 gives blue.
    /// </summary>
    public void generateId()
    {
        id = "";
        int color = UnityEngine.Random.Range(0, 10);
        if (color == 0)
        {
            id += "red";
        }
        else if (color == 2)
        {
            id += "blue";
        }
        else if (color == 1)
        {
            id += "green";
        }
        else if (color == 3)
        {
            id += "yellow";
        }
        else if (color == 4)
        {
            id += "orange";
        }
        else if (color == 5)
        {
            id += "purple";
        }
        else if (color == 6)
        {
            id += "brown";
        }
        else if (color == 7)
        {
            id += "black";
        }
        else if (color == 8)
        {
            id += "white";
        }
        else if (color == 9)
        {
            id += "magenta";
        }
        else if (color == 10)
        {
            id += "cyan";
        }
        // The loop bound is redrawn on every check. It stops at j = 0 with chance 1/3 and at j = 1
        // with chance 2/3, so the dash counts 0, 1 and 2 come out about 3/9, 4/9 and 2/9 of the
        // time.
        for (int j = 0; j < UnityEngine.Random.Range(0,3); j++)
        {
            id += "-";
        }
        id += UnityEngine.Random.Range(0f, 10000f);
    }
    #endregion
    #region AI

    /// <summary>
    /// Single-sprite enemies switch their segment to its standing frame, while multi-part ones fall
    /// back to standanim.
    /// </summary>
    public void stand()
    {
        if (singleSprite != null)
        {
            singleSprite.standing();
        }
        else
        {
            standanim();
        }
    }
    #endregion

    #region Items Dropped
    /// <summary>
    /// Null until the first addItemToDefinitelyDrop call; getForSureDrops treats null as no drops
    /// and returns an empty list.
    /// </summary>
    List<string> itemsForSureToDrop;
	/// <summary>
	/// A list of items that ALWAYS drops, bosses use this.
	/// </summary>
	/// <returns>The for sure drops.</returns>
	public List<DroppableItem> getForSureDrops(){
		List<DroppableItem> forsures = new List<DroppableItem>();
		if(itemsForSureToDrop != null){
			for(int i = 0; i < itemsForSureToDrop.Count; i ++){
				// Each name goes through MasterItemGenerator on every call, and a name added twice
				// produces two items.
				DroppableItem d = MasterItemGenerator.generateDropItemByString(itemsForSureToDrop[i]);
				forsures.Add(d);
			}
		}
        return forsures;
	}

    /// <summary>
    /// Names are kept in the order added, and duplicates are allowed; BigMech adds drop_ticket this
    /// way.
    /// </summary>
    public void addItemToDefinitelyDrop(string item)
    {
        if (itemsForSureToDrop == null)
        {
            itemsForSureToDrop = new List<string>();
        }
        itemsForSureToDrop.Add(item);
    }
    #endregion
    #region Animation
    /// <summary>
    /// First hides guns: either gun whenever hideGun is set, and both whenever the enemy is not
    /// attacking. Then, during an attack or a pending punch, it plays the use or punch animation if
    /// the gun asks for one. Otherwise it holds the stand-shoot pose until attackStandCooldown runs
    /// out, then switches to stand or run.
    /// </summary>
    public void Animate()
    {
        if (getGun() != null)
        {
            if (getGun().isVisible && hideGun)
            {
                getGun().isVisible = false;
            }
        }
        if (secondGun != null)
        {
            if (secondGun.isVisible && hideGun)
            {
                secondGun.isVisible = false;
            }
        }
        if (!isAttacking)
        {
            if (gun != null && gun.isVisible)
            {
                gun.isVisible = false;
            }
            if (secondGun != null)
            {
                if (secondGun.isVisible)
                {
                    secondGun.isVisible = false;
                }
            }
        }
        if (pleasePunch || isAttacking == true)
        {
            // Stealthy enemies become fully opaque while attacking.
            if (canstealth == true)
            {
                if (this.alpha != 1)
                {
                    this.alpha = 1;
                }
            }
            // getGun() is dereferenced here, so pleasePunch or isAttacking must only be set while
            // a gun is held.
            if (getGun().requiresUseANimation)
            {
                useAnim();
            }
            else if (getGun().requiresPunchAnimation)
            {
                punchAnim();
            }
            else
            {
                if (attackStandCooldown > 0)
                {
                    // The decrement is 0.1 × modspeed × deltaTime. If that comes to 0.1 per call,
                    // a cooldown of 2 holds the pose for 20 calls.
                    attackStandCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                    standshootanim();
                }
                else
                {
                    // Clamps any negative overshoot back to 0.
                    attackStandCooldown = 0;
                    // Enemies that idle standing switch to standanim only for a real attack, not
                    // for a pending punch. Enemies that idle with the run animation switch to
                    // runanim in both cases. Either switch sets hideGun.
                    if (idlesWithRunAnim == false)
                    {
                        if (!pleasePunch)
                        {
                            standanim();
                            hideGun = true;
                        }
                    }
                    else
                    {
                        runanim();
                        hideGun = true;
                    }
                }
            }
        }
    }
    #endregion
    #region Updater
    /// <summary>
    /// Per-frame entry point. Clearing animated lets run act once per call, and skipping everything
    /// under tactical pause freezes movement, hit recovery and the health-bar fade together.
    /// </summary>
    public void updater()
    {
        if (!PauseManager.tacticalPause)
        {
            this.animated = false;
            halo.Update();
            // Pins the halo's centre half its own height above -height/2, so it sits at the
            // enemy's lower edge.
            if (halo.y != -height / 2 + halo.height / 2)
            {
                halo.y = -height / 2 + halo.height / 2;
            }
            
            // Hit recovery: gotHitCounter drops by one per call, not scaled by deltaTime, while
            // okToHit is false. playerOk is called once the counter is 0 or below.
            if(gotHitCounter > 0 && okToHit == false)
            {
                gotHitCounter--;
            }

            if (gotHitCounter <= 0 && okToHit == false)
            {
                playerOk();
            }
            Gravity();
            run();
			if(healthbar.alpha > 0){
				// Fades the bar by 0.02 × modspeed × deltaTime per call while its alpha is
				// positive, so the last step can leave it slightly below 0.
				healthbar.alpha -= 0.02f* SettingsManager.modspeed*Time.deltaTime;
			}
        }
    }
    #endregion
    #region Behaviors
    /// <summary>
    /// Ceiling-diving behaviour toward pos. When the target is below and within 100 units to either
    /// side, an enemy on the ceiling drops with yspeed -runSpeed and half its xspeed. It then keeps
    /// sinking and drifts sideways toward the target at half runSpeed. Outside that window,
    /// isSwooping is cleared.
    /// </summary>
    void swoopDown(Vector2 pos)
    {
        // The run animation plays whenever the enemy is off the ceiling, whether or not it is
        // swooping.
        if (!onCeiling)
        {
            runanim();
        }
        // Example: with the enemy at x 200, y 300, a target at (250, 100) is inside the window
        // because 100 < 250 < 300 and 100 < 300; a target at (320, 100) is not.
        if (pos.x < this.x + 100 && pos.x > this.x-100 && pos.y < this.y)
        {
            if (onCeiling && !isSwooping)
            {
                isSwooping = true;
                onCeiling = false;
                yspeed = -runSpeed;
                xspeed = xspeed / 2;
            }
            if (isSwooping)
            {

                if (pos.y < this.y && isSwooping)
                {
                    desiredPosition.y -= runSpeed * SettingsManager.modspeed*Time.deltaTime;
                }
                if (pos.x > this.x && !onCeiling)
                {
                    desiredPosition.x += (runSpeed/2)*SettingsManager.modspeed*Time.deltaTime;
                    faceRight();
                }
                else if (pos.x < this.x && !onCeiling)
                {
                    desiredPosition.x -= (runSpeed/2)*SettingsManager.modspeed*Time.deltaTime;
                    faceLeft();
                }
                return;
            }
        }
        else
        {
            if (isSwooping == true)
            {
                isSwooping = false;
            }
        }
    }
    /// <summary>
    /// Movement for one updater call. It returns early while looking around, when already animated
    /// this call, or for idlers with no item to use. Otherwise, unless attacking, it handles
    /// jumping at the player, idle bobbing, wall bounces and the walk animation. It then moves
    /// desiredPosition by runSpeed × modspeed × deltaTime in the facing direction.
    /// </summary>
    public void run()
    {
        if (isLookingAround)
        {
            stand();
            return;
        }
        if (!animated)
        {
            animated = true;
            bool stop = false;
            // A status condition with cantMove blocks only the canMove section below; jumping at
            // the player still runs.
            if (this.conditions.Count > 0)
            {
                foreach (StatusCondition c in conditions)
                {
                    if (c.cantMove)
                        stop = true;
                }
            }
            // Enemies with idles set, such as Bat, return here while itemToUse is empty, so they
            // do not move through this method.
            if (idles && itemToUse == string.Empty)
            {
                return;
            }
            if (!isAttacking)
            {
                // When both flags are set, backward wins the conflict.
                if (moveForward == true && moveBackward == true)
                {
                    moveBackward = true;
                    moveForward = false;
                }
                // Jumping enemies jump while grounded and steer by runSpeed in the air. The
                // moveForward branch clears moveBackward, so only one steering step applies per
                // call.
                if (jumpsAtPlayer && onGround && itemToUse == string.Empty)
                {
                    jump();
                }
                else if (jumpsAtPlayer && !onGround && itemToUse == string.Empty)
                {
                    if (moveForward)
                    {
                        faceRight();
                        desiredPosition.x += runSpeed * SettingsManager.modspeed * Time.deltaTime;
                        moveBackward = false;
                    }
                    if (moveBackward)
                    {
                        faceLeft();
                        desiredPosition.x -= runSpeed * SettingsManager.modspeed * Time.deltaTime;
                        moveForward = false;
                    }
                }
                if (canMove && !stop)
                {
                    if (fliesIdle)
                    {
                        // Idle flight: miscCooldown drains over time and desiredPosition.y shifts
                        // by miscFloat on every call. When the cooldown goes below 0, it restarts
                        // at idleCooldown plus a random extra up to idleCooldown and miscFloat
                        // flips sign, producing an up-and-down bob.
                        miscCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                        desiredPosition.y += miscFloat;
                        if (miscCooldown < 0)
                        {
                            miscCooldown = idleCooldown+UnityEngine.Random.Range(0, idleCooldown);
                            miscFloat = miscFloat * -1;
                        }
                    }
                    if (bouncesOnWalls)
                    {
                        // Consumes the wall flag: the direction flips and AIencounteredwall is
                        // cleared, so one wall contact causes one turn.
                        if (AIencounteredwall)
                        {
                            if (moveForward == true)
                            {
                                moveBackward = true;
                                moveForward = false;
                            }
                            else
                            {
                                moveBackward = false;
                                moveForward = true;
                            }
                            AIencounteredwall = false;
                        }
                    }
                    if (canMove)
                    {
                        if (moveBackward == true || moveForward == true)
                        {
                            runanim();
                        }
                        else
                        {
                            standanim();
                        }
                    }
                    // Example: runSpeed 0.8 with modspeed × deltaTime equal to 1 moves
                    // desiredPosition.x by 0.8 per call, right when moving forward and left when
                    // moving backward.
                    if (moveForward)
                    {
                        faceRight();
                        desiredPosition.x += runSpeed * SettingsManager.modspeed * Time.deltaTime;
                        moveBackward = false;
                    }
                    else if (moveBackward)
                    {
                        faceLeft();
                        desiredPosition.x -= runSpeed * SettingsManager.modspeed * Time.deltaTime;
                        moveForward = false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Flips between the two direction flags. If both are set, forward is checked first and becomes
    /// backward; if neither is set, nothing changes.
    /// </summary>
    public void switchDirection()
    {
        if (moveForward)
        {
            moveForward = false;
            moveBackward = true;
            return;
        }
        if (moveBackward)
        {
            moveBackward = false;
            moveForward = true;
            return;
        }
    }

    /// <summary>
    /// Fixed-size box offset from x and y that ignores sprite size. Tall sprites get 11 by 25
    /// starting 10 below y, and short ones 11 by 10 starting 2 below y.
    /// </summary>
    public Rect hitBox()
    {
        Rect rect = new Rect(x + 2.5f, y - 10, 11, 25);
        if (spriteIsTall == false)
        {
            rect = new Rect(x + 2.5f, y - 2, 11, 10);
        }
        return rect;
    }

    /// <summary>
    /// Shoves desiredPosition away from the attack by power × 2 + 2; for example, power 1.5 pushes
    /// 5. An attack at exactly the same x pushes nothing.
    /// </summary>
    public void pushBack(float power, Vector2 attackPOS)
    {
        float pushback = (power * 2)+2;
        if (attackPOS.x < x)
        {
            desiredPosition.x += pushback;
        }
        if (attackPOS.x > x)
        {
            desiredPosition.x -= pushback;
        }
    }

    /// <summary>
    /// Box centred on x with the single sprite's size, its lower edge at y - height/2 -
    /// spriteHeight/4. For example, x 100, y 50, height 16 and a 32 by 32 sprite give Rect(84, 34,
    /// 32, 32). Multi-part enemies fall back to boundingBox.
    /// </summary>
    public Rect FullyADJboundingBox()
    {
        if (singleSprite == null)
        {
            return boundingBox();
        }
        return new Rect(x - singleSprite.width / 2, y - this.height / 2 - (singleSprite.height / 4), singleSprite.width, singleSprite.height);
    }
    #endregion
    /// <summary>
    /// Sets the current and desired positions together, so both agree at v.
    /// </summary>
    public void setEnemyAtExactSpot(Vector2 v)
    {
        x = v.x;
        y = v.y;
        this.desiredPosition.x = v.x;
        this.desiredPosition.y = v.y;
    }
}
