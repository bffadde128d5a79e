/*
 * A map tile whose extra behaviours are switched on by setAs methods. These cover moving
 * platforms, crumbling platforms and roofs, drippers, smokers, a one-shot gun, added sprites,
 * click or key selectors, charge explosions and a wandering bug. Each setter flips a flag and
 * prepares sprites. Per frame, update runs the bug drift, the selector countdown, horizontal
 * motion and the dripper cooldown. The caller drives smoke, UpdateStream, updateBullet, drop and
 * charging separately. The constructor gives every tile a random id, which SetAsUsable later
 * replaces.
 */
using System;
using UnityEngine;

public class specialTile : TMXTile
{
	/// <summary>
	/// id starts empty so setId can append its parts to it.
	/// </summary>
	public string id = string.Empty;
    public bool canMove;
    public bool hasRider;
	/// <summary>
	/// dropSpeed is the first fall step, and drop increases it by .1 on each call.
	/// </summary>
	public float dropSpeed = 1.46f;
	public string descriptor = string.Empty;
	public bool isPlatform;
	public bool isLadder;
	public bool isCrumble;
	public bool isCrumbleRoof;
	public bool switchesDamage;
	public bool adds;
	public bool addsBehind;
	public bool canInteract;
	public bool changesToCrumbleRoof;
	public bool explodes;
	public bool isButton;
	public bool effectsDoor;
	public bool chargeExplode;
	public bool go;
	public bool explodesCoins;
	public bool dropsRandomItem;
	public bool activatesSomething;
	public bool smoker;
	public string planet = string.Empty;
	public bool clearsFog;
	public bool callsPanchinko;
	public bool cuesUseAnimation;
	public FAtlasElement useSprite;
	public FAtlasElement offSprite;
	public bool noINfo;	
	/// <summary>
	/// counter is the number of update calls for which the selector stays visible and animating.
	/// </summary>
	public int counter;
	public bool isAirEmitter;
	public bool inUse;
	public string user;
	public bool isObjective;
	public bool revealsMap;
	public bool isDripper;
	public bool shootsGun;
	public Bullet bullet;
	public bool touchToActivate;
	public bool createEvent;
	public FSprite bug;
	public bool isBug;
	public string otherSprite;
	private Selector selectSprite;
	
	/// <summary>
	/// cooldown counts down by .1 per call. cooldownog is the reset value that smoke, UpdateStream
	/// and resetCooldown load back in.
	/// </summary>
	public float cooldown;
	public float cooldownog;
	public int amount;
	/// <summary>
	/// pleaseCrumble is set only by checkForPlayerLanding, and no method in this class clears it.
	/// </summary>
	private bool pleaseCrumble;
	public bool pleaseHurt;
	public bool needsVectCollision;
	Vector2 originalPosition;
	Vector2 rightPos, leftPos;
	bool goLeft;
	public bool fired;
	public bool done;
	/// <summary>
	/// UpdateStream spawns bubbles only while addY is 0 and sets it to amount after each spawn.
	/// With a nonzero amount, no more bubbles appear until addY is set back to 0.
	/// </summary>
	public float addY;
	public bool needsPL;
	public string itemToUse;
    public specialTile()
	{
		setId();
	}
	
        public void update()
        {
			
			// The bug sprite is created lazily on the first update after the tile has a container,
			// and starts at the tile's position.
			if (isBug)
			{
				if (bug == null)
				{
					if (container != null)
					{
						bug = new FSprite("1x1black");
						bug.sortZ = 2;
						container.AddChild(bug);
						bug.SetPosition(GetPosition());
					}
				}
				else
				{
					Vector2 pos = bug.GetPosition();
					// Range with int bounds gives an integer from -5 to 4. It is multiplied by
					// deltaTime, so the drift is a small random step each frame.
					pos.x += UnityEngine.Random.Range(-5, 5) * Time.deltaTime;
					pos.y += UnityEngine.Random.Range(-5, 5) * Time.deltaTime;
					// The step is kept only if the new point lies over an obstacle or background
					// tile. Otherwise the bug stays where it is this frame.
					if (PlanetManager.getLevel().area.map.getATileFromVector2(pos, PlanetManager.getLevel().area.obstacles) != null || PlanetManager.getLevel().area.map.getATileFromVector2(pos, PlanetManager.getLevel().area.background) != null)
					{
						bug.SetPosition(pos);
					}
				}
			}
			// With counter 3, the selector becomes visible and is animated on three updates
			// (counter 2, 1, 0) and then hidden. This only toggles isVisible and does not re-add
			// the selector to its container, unlike showSelector.
			if (selectSprite != null)
            {
                if (counter > 0 && selectSprite.isVisible == false)
                {
                    selectSprite.isVisible = true;
                }
                if (selectSprite.isVisible == true)
                {
                    selectSprite.animate();
                    counter--;
                }
                if (counter <= 0&&selectSprite.isVisible==true)
                {
                    selectSprite.isVisible = false;
                }
            }
			if (canMove)
			{
				updateMove();
			}
			if (this.isDripper == true)
			{
				this.updateCooldown();
			}
        }
	/// <summary>
	/// Use only swaps to useSprite. inUse and user are left for the caller to set, and OffUse
	/// clears them.
	/// </summary>
	public void Use()
	{
		setElement(useSprite);
	}
	public void OffUse()
	{
		setElement(offSprite);
		user = string.Empty;
		inUse = false;
	}
	/// <summary>
	/// The current sprite is captured as the off image before anything else. id is replaced by a
	/// number from 0 to 9999 followed by "use", for example "4821use".
	/// </summary>
	public void SetAsUsable(string onsprite)
	{
		offSprite = Futile.atlasManager.GetElementWithName(this.getSpriteString());
		useSprite = Futile.atlasManager.GetElementWithName(onsprite);
		cuesUseAnimation = true;
		canInteract = true;
		id = UnityEngine.Random.Range(0,10000) + "use";
	}
	public void setAsSmoker()
	{
		smoker = true;
	}
	/// <summary>
	/// Puffs smoke when cooldown reaches 0 and reloads cooldownog. With cooldownog 3, a puff comes
	/// about every 31 calls.
	/// </summary>
	public void smoke()
	{
		if (cooldown <= 0)
		{
			cooldown = this.cooldownog;
			SpecialFX.generateSmokePuff(GetPosition(), new Vector2(x, y + 16), .8f, this.container);
		}
		else
		{
			cooldown -= .1f;
		}
	}
	/// <summary>
	/// Each spawn places a bubble effect at the tile and sets addY to amount, which gates the next
	/// spawn.
	/// </summary>
	public void UpdateStream()
	{
		if (addY == 0)
		{
			cooldown -= .1f;
			if (cooldown <= 0)
			{
				cooldown = cooldownog;
				FXObject newFX = new FXObject();
				newFX.CallBubbleAnim();
				newFX.x = x;
				newFX.y = y;
				container.AddChild(newFX);
				SpecialFX.runSpecialEffect(newFX);
				addY = amount;
			}
			
		}
	}
	/// <summary>
	/// Builds ids of the form word, dashes, number, such as "fish--4312.77". The word comes from
	/// Range(0,10), which yields 0 to 9, so all ten branches can be chosen.
	/// </summary>
	private void setId()
	{
		int a = UnityEngine.Random.Range(0,10);
		if (a == 0)
		{
			id += "cat";
		}
		else if (a == 1)
		{
			id += "dog";
		}
		else if (a == 2)
		{
			id += "fish";
		}
		else if (a == 3)
		{
			id += "hamster";
		}
		else if (a == 4)
		{
			id += "rabbit";
		}
		else if (a == 5)
		{
			id += "chinchilla";
		}
		else if (a == 6)
		{
			id += "oyster";
		}
		else if (a == 7)
		{
			id += "bird";
		}
		else if (a == 8)
		{
			id += "cicada";
		}
		else if (a == 9)
		{
			id += "mooninite";
		}
		// The loop bound is drawn again on every pass and is 1 or 2. The first dash is always
		// added, and a second one is added half the time.
		for (int i = 0; i < UnityEngine.Random.Range(1,3);i++)
		{
		id += "-";
		}
		id += UnityEngine.Random.Range(0f,10000f);
	}
	public void setAsDropsRandomItem()
	{
		dropsRandomItem = true;
	}
	/// <summary>
	/// Requires setAsShoots and shootGun first. The bullet moves until it is more than half a
	/// screen width left of the tile, then done stops further movement.
	/// </summary>
	public void updateBullet()
	{
		if (done == false)
		{
			bullet.moveBullet();
			if (bullet.x < x - Futile.screen.halfWidth)
			{
				done = true;
			}
		}
	}
	/// <summary>
	/// The gun takes precedence over adding sprites. fired makes the shot happen once, while adds
	/// can run on every call.
	/// </summary>
	public void activate()
	{
		if (shootsGun == true)
		{
			if (fired == false)
			{
				shootGun();
			}
		}
		else if (adds == true)
		{
			addExtraSprites();
		}
	}
	/// <summary>
	/// There is no guard, so each call adds another copy of otherSprite and another dust effect.
	/// </summary>
	public void addExtraSprites()
	{
		FSprite spr = new FSprite(otherSprite);
		AddChild(spr);
		if (addsBehind)
		{
			spr.MoveToBack();
		}
		FXObject fx = new FXObject();
		fx.callWallDust();
		AddChild(fx);
		SpecialFX.runSpecialEffect(fx);
	}
	/// <summary>
	/// The tile must already be in a container, because the bullet is added there. The bullet
	/// starts at the tile, travels left across a range of one screen width, and the muzzle flash
	/// sits at the tile's left edge.
	/// </summary>
	public void shootGun()
	{
		fired = true;
		bullet.speed = 13.1f;
		bullet.yPath = 0.01f;
		bullet.shotLeft = true; 
		container.AddChild(bullet);
		bullet.sortZ = sortZ + 1;
		bullet.x = x;
		bullet.y = y;
		bullet.movement.x = x;
		bullet.movement.y = y;
		bullet.range = Futile.screen.width;
		FXObject fx = new FXObject();
		fx.callMuzzle();
		fx.x = -(width / 2);
		fx.y = 0;
		AddChild(fx);
		SpecialFX.runSpecialEffect(fx);
		fx.sortZ = 0;
		fx.MoveToBack();
	}
	public void setAsExplodesCoins(int amt)
	{
		amount = amt;
		explodesCoins = true;
	}
	/// <summary>
	/// Here cooldown is reused as the charge rate that charging reads, not as a countdown.
	/// </summary>
	public void setAsChargeExplode(float amount)
	{
		cooldown = amount;
		chargeExplode = true;
		canInteract = true;
	}
	/// <summary>
	/// The first call adds a red copy behind the tile and drops alpha just below 1 to mark that
	/// charging has started. With amount 5, each later call removes .05 alpha, so after about 20
	/// calls alpha reaches 0 and the tile is tinted red.
	/// </summary>
	public void charging()
	{
		if (this.getBaseAlpha() == 1)
		{
			FSprite spr = new FSprite(this.spriteString);
			AddChild(spr);
			spr.color = Color.red;
			spr.MoveToBack();
			setBaseAlpha(.999999f);
		}
		else
		{
			setBaseAlpha(getBaseAlpha() - cooldown * .01f);
			if (getBaseAlpha() <= 0)
			{
				setColor(Color.red);
			}
		}
	}
	public void setAsBoulder()
	{
		this.RemoveAllChildren();
		// With int bounds, Range(1,5) gives 1 to 4. Stored as a float it still prints without
		// decimals, giving names such as "boulder3".
		float r = UnityEngine.Random.Range(1,5);
		setSprite("boulder"+r);
		pleaseHurt = true;
		this.sortZ = 3;
		this.needsVectCollision = true;
	}
	public void setAsButton(string str)
	{
		setSprite(str);
	}
	/// <summary>
	/// The selector is created only once, and it shows "click".
	/// </summary>
	public void setAsEffectsDoor(string door)
	{
		this.effectsDoor = true;
		itemToUse = door;
		if (selectSprite == null)
		{
			addSelelctor();
			this.selectSprite.displayText("click",Color.white);
		}
	}
	public void setAsActivateSomething(string door)
	{
		this.activatesSomething = true;
		itemToUse = door;
		if (selectSprite == null)
		{
			addSelelctor();
			this.selectSprite.displayText("click", Color.white);
		}
	}
	public void setAsExplode()
	{
		this.explodes = true;
		canInteract = true;
	}
	public void setAsCanInteract(string sprite)
	{
		setSprite(sprite);
		canInteract = true;
	}
	/// <summary>
	/// Places the selector just above the tile. For a 32-high tile and a 16-high selector, y = 16 +
	/// 1 + 8 = 25. The selector starts hidden. touchToActivate must be set before this call to get
	/// the empty label.
	/// </summary>
	public void addSelelctor()
	{
		selectSprite = new Selector();
		selectSprite.y = this.height / 2 + 1 + selectSprite.height / 2;
		selectSprite.isVisible = false;
		selectSprite.MoveToFront();
		if (!touchToActivate)
		{
			selectSprite.displayText("click", Color.white);
		}
		else
		{
			selectSprite.displayText(string.Empty, Color.white);
		}
		AddChild(selectSprite);
	}
	/// <summary>
	/// Hiding also detaches the selector, and showSelector re-attaches it.
	/// </summary>
	public void hideSelector()
	{
		if (selectSprite != null)
		{
			if (selectSprite.isVisible)
			{
				selectSprite.isVisible = false;
				selectSprite.RemoveFromContainer();
			}
		}
	}
	public bool ISVisible()
	{
		if (selectSprite != null)
		{
			if (selectSprite.isVisible)
			{
				selectSprite.isVisible = true;
			}
		}
		return false;
	}
	public void showSelector()
	{
		if (selectSprite != null)
		{
			if (!selectSprite.isVisible)
			{
				selectSprite.isVisible = true;
				AddChild(selectSprite);
			}
		}
	}
	public void setAsShoots()
	{
		shootsGun = true;
		bullet = new Bullet("bullet");
	}
	public void setAddsSprite(string sprite, bool front)
	{
		this.adds = true;
		this.otherSprite = sprite;
		if (front == false)
		{
			this.addsBehind = true;
		}
	}
	/// <summary>
	/// Layers a crumbles base, the sprite named by property2 raised 16 units, and a random crumble
	/// overlay. The selector, created if missing with the "e" label, is moved to the front
	/// afterwards so it draws above these layers.
	/// </summary>
	public void setAsPullDownCrumble(TMXobject ob)
	{
		this.changesToCrumbleRoof = true;
		FSprite c = new FSprite("crumbles");
		AddChild(c);
		FSprite r = new FSprite(ob.property2);
		otherSprite = ob.property2;
		r.y = 16;
		AddChild(r);
		int i = UnityEngine.Random.Range(1, 5);
		FSprite f = new FSprite("crumble" + i);
		f.y = 16;
		AddChild(f);
		if (selectSprite == null)
		{
			addSelelctor();
			this.selectSprite.displayText("e", Color.white);
		}
		this.selectSprite.MoveToFront();
	}
	/// <summary>
	/// The argument must hold a '*'. "pipe*drop" sets the sprite to pipe and otherSprite to drop,
	/// and input without a '*' makes s[1] throw.
	/// </summary>
	public void setAsDripper(string sprite)
	{
		string[] s = sprite.Split('*');
		setSprite(s[0]);
		this.isDripper = true;
		int i = UnityEngine.Random.Range(1, 5);
		this.otherSprite = s[1];

	}
	public void setAsCrumblingRoof(string sprite)
	{
			setSprite(sprite);
			this.isCrumbleRoof = true;
			this.isPlatform = true;
			int i = UnityEngine.Random.Range(1, 5);
			FSprite f = new FSprite("crumble" + i);
			AddChild(f);
	}
	/// <summary>
	/// The fall accelerates: steps of 1.46, 1.56 and 1.66 move the tile down 4.68 units over three
	/// calls.
	/// </summary>
	public void drop()
	{
		y -= dropSpeed;
		dropSpeed += .1f;
	}
	public void setAsCrumblingPlatform(string sprite)
	{
		setSprite(sprite);
		this.isCrumble = true;
		this.isPlatform = true;
		int i = UnityEngine.Random.Range(1, 5);
		FSprite f = new FSprite("crumble" + i);
		AddChild(f);
	}
	public void updateCooldown()
	{
		cooldown -= .1f;
	}
	public void resetCooldown()
	{
		cooldown = cooldownog;
	}
	public bool cooldownComplete()
	{
		if (cooldown <= 0)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Latches once the grounded player's box overlaps the tile while the player's y is above the
	/// tile's y.
	/// </summary>
	public void checkForPlayerLanding(crewPlayer player)
	{
		if (pleaseCrumble == false)
		{
			if (player.onGround && RXRectExtensions.CheckIntersect(player.boundingBox(), boundingBox()) && player.y > y)
			{
				pleaseCrumble = true;
			}
		}
	}
	/// <summary>
	/// The ends are offsets from originalPos. x is not moved to originalPos, so motion starts
	/// leftward from the current x.
	/// </summary>
	public void setCanMove(Vector2 originalPos, float endRightX, float endLeftX)
	{
		goLeft = true;
		originalPosition = originalPos;
		rightPos = new Vector2(originalPos.x + endRightX, originalPos.y);
		leftPos = new Vector2(originalPos.x - endLeftX, originalPos.y);
		canMove = true;
	}
	/// <summary>
	/// Moves .5 per update, then clamps exactly to an end and reverses there.
	/// </summary>
	private void updateMove()
	{
		if (goLeft)
		{
			x -= .5f;
			if (x <= leftPos.x)
			{
				x = leftPos.x;
				goLeft = false;
			}
		}
		else
		{
			x += .5f;
			if (x >= rightPos.x)
			{
				x = rightPos.x;
				goLeft = true;
			}
		}
	}
	/// <summary>
	/// Returns the tile's current .5 step with the sign of its direction, so a rider can be moved
	/// by the same amount.
	/// </summary>
	public float getPlayerMoveFloat()
	{
		float mve = 0;
		if (goLeft)
		{
			mve = -.5f;
		}
		else
		{
			mve = .5f;
		}
		return mve;
	}
}
