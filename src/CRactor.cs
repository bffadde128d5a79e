using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Anything that moves on a map: crewmen, enemies, dropped items, coins. Movement goes through
/// desiredPosition: speeds, gravity and knockback move it, the level's collision code corrects it,
/// and SetAtDesiredPosition applies it. An actor is drawn either from one sprite segment
/// (singleSprite) or from head, torso and legs with hair and armor on top, and the *anim methods
/// step those parts through their frames. It also carries health and a health bar, a gun and the
/// bullets it has fired, timed status conditions, a selector and option buttons.
/// </summary>
public class CRactor : CRInfoObject
{
	#region movement
	/// <summary>
	/// Where the actor will be put by SetAtDesiredPosition at the end of this update.
	/// </summary>
	public Vector2 desiredPosition;

	/// <summary>
	/// Speeds per modspeed-scaled frame; yspeed is positive upwards.
	/// </summary>
	public float xspeed;

	public float yspeed;

	public float runSpeed = 1f;

	/// <summary>
	/// Facing: 1 to the right, -1 to the left; the actor is mirrored with scaleX to match.
	/// </summary>
	public float SX = 1f;

	public bool moveForward;

	public bool moveBackward;

	public bool isMoving;

	public bool isStanding;

	public bool isJumping;

	public bool canMove;

	public bool onGround;

	public bool onCeiling;

	public bool onLadder;

	/// <summary>
	/// Climbing down rather than up while onLadder.
	/// </summary>
	public bool ladderDown;

	/// <summary>
	/// Another routine drives the climbing, so the path code leaves the ladder flags alone.
	/// </summary>
	public bool manualLadder;

	/// <summary>
	/// Grounded by something other than the tile collision (a moving platform) this frame.
	/// </summary>
	public bool overrideOnGround;

	public bool defiesGravity;

	public bool doesntJump;

	/// <summary>
	/// Set by the collision code when a wall stopped the actor.
	/// </summary>
	public bool AIencounteredwall;

	public bool hitLockedDoor;

	public TMXTile currentTile;

	public TMXTile prevTile;

	/// <summary>
	/// Sideways push from a hit; applyKnockBack moves by it and lets it die away.
	/// </summary>
	public float knockX;

	public bool ignoreKnockback;

	public bool ignoreYKnock;

	public bool halfKnockback;

	/// <summary>
	/// Free value for a subclass's movement (an idle drift, a wander timer).
	/// </summary>
	public float miscFloat;

	public float idleCooldown;

	private const float gravity = 0.25f;

	private const float maxFallSpeed = -12f;

	private const float jumpSpeed = 5.5f;
	#endregion

	#region body
	public bool isSingleSprite;

	public CrewSpriteSegment singleSprite;

	public CrewSpriteSegment head;

	public CrewSpriteSegment torso;

	public CrewSpriteSegment legs;

	public CrewSpriteSegment hairOrAccessory;

	public CrewSpriteSegment brainSlug;

	public CrewSpriteSegment krill;

	public CrewArmor headpeice;

	public CrewArmor chestpeice;

	public CrewArmor leggings;

	public bool hasheadpeice;

	public bool hasChestpeice;

	public bool hasLeggings;

	public bool canEquipArmor = true;

	public bool canEquipGuns = true;

	public string race = string.Empty;

	public bool spriteIsTall = true;

	public bool spriteIsGiant;

	/// <summary>
	/// Steps the run frames at half the usual rate.
	/// </summary>
	public bool slowWalk;

	/// <summary>
	/// What a hit throws off: blood, sparks, static.
	/// </summary>
	public bool usesBlood;

	public bool sparks;

	public bool statics;

	public bool nosrill;

	public Halo halo;

	public CRobject healthbar;

	public OffscreenEmote offScreenEmote;

	public Selector selectSprite;

	public SelectedOptions options;

	public int currentAnimation;

	public float frameCount;

	public int frameIndex;

	public int runFrames = 6;

	public bool animated;

	private int deathFrame;

	private float deathCount;

	private float idleCount;

	private bool punching;
	#endregion

	#region health
	public float health;

	public float hpOriginal;

	/// <summary>
	/// Health above hpOriginal given by traits and upgrades.
	/// </summary>
	public float extraHP;

	public bool dead;

	/// <summary>
	/// Not hittable again until gotHitCounter runs out and playerOk is called.
	/// </summary>
	public bool okToHit = true;

	public bool hurt;

	public float gotHitCounter;

	public PersonalShield shield;

	/// <summary>
	/// Queued health and money changes, shown as rising text by the managers.
	/// </summary>
	public List<PopMod> hpadjusts = new List<PopMod>();

	public List<PopMod> dyadjust = new List<PopMod>();

	public float popcool = 3.5f;

	public float popcoolog = 3.5f;

	public List<StatusCondition> conditions = new List<StatusCondition>();

	/// <summary>
	/// Speed taken off by conditions; negative makes the actor faster.
	/// </summary>
	public float conditionSpeed;

	private const float hitRecovery = 10f;
	#endregion

	#region combat and jobs
	public PlayerGun gun;

	public PlayerGun secondGun;

	/// <summary>
	/// Where the gun sits and bullets start, in the actor's own space.
	/// </summary>
	public Vector2 shootpoint = new Vector2(4f, 0f);

	public float rangeMod;

	public float cooldownMod;

	public float gunAccuracyMod;

	public CRactor target;

	public string team = string.Empty;

	public bool attacksAllies;

	public bool isAttacking;

	public bool isShooting;

	public bool isFighting;

	public bool pleasePunch;

	public bool guard;

	/// <summary>
	/// Time left before a guard forgets its target; restarts from searchOG.
	/// </summary>
	public float search;

	public float searchOG = 120f;

	/// <summary>
	/// Id of what the actor is using or attacking; empty for nothing.
	/// </summary>
	public string itemToUse = string.Empty;

	public string user = string.Empty;

	public bool inUse;

	public bool isSelected;

	/// <summary>
	/// Hovering it with a crewman selected shows the attack cursor instead of the talk cursor.
	/// </summary>
	public bool isAttention;

	public bool isTalk;

	public bool isCrewman;

	public bool isPickup = true;

	public bool psychic;

	public List<CRInventoryItem> items;

	public List<string> responsesRandom = new List<string>();

	public Enemy pet;

	private List<Bullet> bullets = new List<Bullet>();

	private List<Vector2> bulletStarts = new List<Vector2>();
	#endregion

	public CRactor()
	{
		options = new SelectedOptions();
		halo = new Halo();
		halo.alpha = 0f;
		halo.sortZ = 0f;
		AddChild(halo);
		halo.MoveToBack();
	}

	#region movement
	/// <summary>
	/// Pulls the actor down (or climbs it while onLadder) and moves desiredPosition by yspeed.
	/// </summary>
	public void Gravity()
	{
		if (onLadder)
		{
			yspeed = ladderDown ? -runSpeed : runSpeed;
		}
		else if (!defiesGravity)
		{
			yspeed -= gravity * SettingsManager.modspeed * Time.deltaTime;
			if (yspeed < maxFallSpeed)
			{
				yspeed = maxFallSpeed;
			}
		}
		if (onGround && yspeed <= 0f)
		{
			isJumping = false;
		}
		moveByYspeed();
	}

	public void moveByYspeed()
	{
		desiredPosition.y += yspeed * SettingsManager.modspeed * Time.deltaTime;
	}

	public void moveByXSpeed()
	{
		desiredPosition.x += xspeed * SettingsManager.modspeed * Time.deltaTime;
	}

	public void SetAtDesiredPosition()
	{
		x = desiredPosition.x;
		y = desiredPosition.y;
	}

	/// <summary>
	/// Puts the actor at v at once, with nothing pending.
	/// </summary>
	public void setTotallyAtPosition(Vector2 v)
	{
		x = v.x;
		y = v.y;
		desiredPosition = v;
	}

	public void jump()
	{
		if (doesntJump || onLadder || !onGround)
		{
			return;
		}
		yspeed = jumpSpeed;
		onGround = false;
		isJumping = true;
	}

	public void faceRight()
	{
		SX = 1f;
		scaleX = 1f;
	}

	public void faceLeft()
	{
		SX = -1f;
		scaleX = -1f;
	}

	public float GetSX()
	{
		return SX;
	}

	/// <summary>
	/// Pushes the actor away from from, sideways by knockX and upwards by half the power along
	/// the same direction.
	/// </summary>
	public void addKnockBack(Vector2 from, float power)
	{
		if (ignoreKnockback)
		{
			return;
		}
		if (halfKnockback)
		{
			power /= 2f;
		}
		Vector2 direction = new Vector2(x - from.x, y - from.y);
		if (direction.magnitude == 0f)
		{
			direction = new Vector2(SX * -1f, 0f);
		}
		direction = direction / direction.magnitude;
		knockX += direction.x * power;
		if (!ignoreYKnock && direction.y > 0f)
		{
			yspeed += direction.y * power / 2f;
		}
	}

	/// <summary>
	/// Moves by the knockback and lets it fade by 15% a frame.
	/// </summary>
	public void applyKnockBack()
	{
		if (knockX == 0f)
		{
			return;
		}
		desiredPosition.x += knockX * SettingsManager.modspeed * Time.deltaTime;
		knockX -= knockX * 0.15f * SettingsManager.modspeed * Time.deltaTime;
		if (Mathf.Abs(knockX) < 0.1f)
		{
			knockX = 0f;
		}
	}

	public bool isGiant()
	{
		return spriteIsGiant;
	}

	public bool isTall()
	{
		return spriteIsTall;
	}
	#endregion

	#region health
	public float getHealth()
	{
		return health;
	}

	/// <summary>
	/// Sets health, capped at hpOriginal once that is known.
	/// </summary>
	public void setHealth(float h)
	{
		if (hpOriginal > 0f && h > hpOriginal)
		{
			h = hpOriginal;
		}
		health = h;
	}

	public float GetHpOriginal()
	{
		return hpOriginal;
	}

	public void SetHpOriginal(float hp)
	{
		hpOriginal = hp;
	}

	/// <summary>
	/// Sets the full health and fills health to it.
	/// </summary>
	public void setOriginalHealth(float hp)
	{
		hpOriginal = hp;
		health = hp;
	}

	/// <summary>
	/// A hit, ignored while the actor is still recovering from the last one (see okToHit).
	/// </summary>
	public void gotHit(float damage, Vector2 from)
	{
		if (!okToHit)
		{
			return;
		}
		takeHit(damage, from);
	}

	/// <summary>
	/// A shield takes the damage first; otherwise armor pieces absorb what they can and lose that
	/// much armor, and the rest comes off health. The actor flashes, throws off blood or sparks,
	/// is pushed a little away from the hit, and counts down gotHitCounter before okToHit again.
	/// </summary>
	private void takeHit(float damage, Vector2 from)
	{
		okToHit = false;
		hurt = true;
		gotHitCounter = hitRecovery;
		hitEffects(from);
		addKnockBack(from, 1f);
		if (shield != null && shield.health > 0f)
		{
			shield.GotHit();
			shield.health -= damage;
			if (shield.health < 0f)
			{
				shield.health = 0f;
			}
			return;
		}
		float left = absorbWithArmor(damage);
		if (left > 0f)
		{
			loseHealth(left);
		}
	}

	/// <summary>
	/// Damage straight off health (poison, sickness), with no armor, shield or push.
	/// </summary>
	public void gotHitNoArmorOrKnockBack(float damage)
	{
		loseHealth(damage);
	}

	private void loseHealth(float damage)
	{
		setHealth(health - damage);
		PopMod pop = new PopMod();
		pop.amount = -damage;
		pop.descriptor = "hp";
		pop.color = HexToColor(DBred());
		hpadjusts.Add(pop);
		pingHealth();
	}

	/// <summary>
	/// Chest, then head, then legs take the damage, one armor point per point of damage (a part
	/// point still costs a whole armor point). Returns what is left for health.
	/// </summary>
	private float absorbWithArmor(float damage)
	{
		CrewArmor[] pieces = new CrewArmor[] { chestpeice, headpeice, leggings };
		for (int i = 0; i < pieces.Length && damage > 0f; i++)
		{
			CrewArmor piece = pieces[i];
			if (piece == null || piece.armorValue <= 0)
			{
				continue;
			}
			int used = (int)Mathf.Ceil(Mathf.Min(damage, piece.armorValue));
			piece.armorValue -= used;
			damage -= used;
			if (piece.armorValue <= 0)
			{
				piece.armorValue = 0;
				if (offScreenEmote != null)
				{
					offScreenEmote.showEquipBreak();
				}
			}
		}
		if (damage < 0f)
		{
			damage = 0f;
		}
		return damage;
	}

	private void hitEffects(Vector2 from)
	{
		flashParts(Color.white, 1f);
		if (container == null)
		{
			return;
		}
		if (sparks)
		{
			SpecialFX.GenerateSpark(GetPosition(), container, 0.1f, false, null);
		}
		if (statics)
		{
			FXObject electric = new FXObject();
			electric.CallElectricEffect();
			AddChild(electric);
			SpecialFX.runSpecialEffect(electric);
		}
		if (usesBlood)
		{
			FXObject blood = new FXObject();
			blood.callRedHitGFX();
			blood.setColor(Color.red);
			AddChild(blood);
			SpecialFX.runSpecialEffect(blood);
		}
	}

	/// <summary>
	/// Hittable again: clears the hurt state.
	/// </summary>
	public void playerOk()
	{
		okToHit = true;
		hurt = false;
		gotHitCounter = 0f;
	}

	/// <summary>
	/// Shows the health bar and sets it to the current health (bar elements are the bar's name
	/// with 0 to 10 on the end).
	/// </summary>
	public void pingHealth()
	{
		if (healthbar == null)
		{
			return;
		}
		float full = hpOriginal + extraHP;
		int step = 0;
		if (full > 0f)
		{
			step = (int)Mathf.Ceil(Mathf.Clamp((health + extraHP) / full, 0f, 1f) * 10f);
		}
		string bar = healthbar.getSpriteString().TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
		if (healthbar.getSpriteString() != bar + step)
		{
			healthbar.setElement(Futile.atlasManager.GetElementWithName(bar + step));
		}
		healthbar.alpha = 1f;
	}

	public void PopHealthBar()
	{
		if (healthbar != null)
		{
			healthbar.alpha = 1f;
		}
	}

	public void SetHealthBarAlpha(float a)
	{
		if (healthbar != null)
		{
			healthbar.alpha = a;
		}
	}

	/// <summary>
	/// Plays the death frames once; dead is set after the last one.
	/// </summary>
	public void deadanim()
	{
		int frames = 0;
		CrewSpriteSegment[] parts = allParts();
		for (int i = 0; i < parts.Length; i++)
		{
			if (parts[i] != null && parts[i].dead != null && parts[i].dead.Length > frames)
			{
				frames = parts[i].dead.Length;
			}
		}
		if (frames == 0)
		{
			dead = true;
			return;
		}
		if (deathCount >= 6f)
		{
			deathCount = 0f;
			deathFrame++;
		}
		deathCount += SettingsManager.modspeed * Time.deltaTime;
		if (deathFrame >= frames - 1)
		{
			deathFrame = frames - 1;
			dead = true;
		}
		for (int i = 0; i < parts.Length; i++)
		{
			if (parts[i] != null && parts[i].dead != null && deathFrame < parts[i].dead.Length)
			{
				parts[i].deadanim(deathFrame);
			}
		}
	}

	/// <summary>
	/// Flashes the visible parts (or the actor itself when it has none) in c for time.
	/// </summary>
	private void flashParts(Color c, float time)
	{
		CrewSpriteSegment[] parts = allParts();
		bool any = false;
		for (int i = 0; i < parts.Length; i++)
		{
			if (parts[i] != null)
			{
				SpecialFX.FlashObject(parts[i], c, time);
				any = true;
			}
		}
		if (!any)
		{
			SpecialFX.FlashObject(this, c, time);
		}
	}

	public void LevelUpFlash()
	{
		flashParts(HexToColor(DByellow()), 2f);
	}

	public void SelectedFlash()
	{
		flashParts(Color.white, 1f);
	}

	/// <summary>
	/// Tints the body blue.
	/// </summary>
	public void BlueMyself()
	{
		Color blue = HexToColor(DBblue());
		if (isSingleSprite)
		{
			if (singleSprite != null)
			{
				singleSprite.setColor(blue);
			}
			else
			{
				setColor(blue);
			}
			return;
		}
		if (head != null)
		{
			head.setColor(blue);
		}
		if (torso != null)
		{
			torso.setColor(blue);
		}
		if (legs != null)
		{
			legs.setColor(blue);
		}
	}
	#endregion

	#region conditions
	/// <summary>
	/// Applies a condition. One of the same name only has its time raised to the longer of the
	/// two. Speed changes, the effect sprite and sound start here.
	/// </summary>
	public void AddCondition(StatusCondition c)
	{
		foreach (StatusCondition existing in conditions)
		{
			if (existing.name == c.name)
			{
				if (existing.cooldown < c.cooldown)
				{
					existing.cooldown = c.cooldown;
				}
				return;
			}
		}
		conditions.Add(c);
		if (c.adjustsSpeed)
		{
			conditionSpeed -= c.amount;
		}
		if (c.effectSound != null && c.effectSound != string.Empty)
		{
			CRSoundManager.playSoundEffect(c.effectSound);
		}
		if (c.effectSprite != null && c.effectSprite != string.Empty)
		{
			c.effect = new FSprite(c.effectSprite);
			if (c.posIsBottom)
			{
				c.effect.y = -(height / 2f) + c.effect.height / 2f;
			}
			else if (c.posIsMid)
			{
				c.effect.y = 0f;
			}
			else
			{
				c.effect.y = height / 2f + c.effect.height / 2f;
			}
			c.effect.sortZ = 10f;
			AddChild(c.effect);
		}
	}

	/// <summary>
	/// Applies a copy, so each actor counts its own time.
	/// </summary>
	public void CloneConditionToActor(StatusCondition c)
	{
		StatusCondition copy = new StatusCondition();
		copy.name = c.name;
		copy.cooldown = c.cooldown;
		copy.amount = c.amount;
		copy.isPoison = c.isPoison;
		copy.halfSpeed = c.halfSpeed;
		copy.cantMove = c.cantMove;
		copy.adjustsSpeed = c.adjustsSpeed;
		copy.conditionCooldown = c.conditionCooldown;
		copy.conditionCooldownOG = c.conditionCooldownOG;
		copy.iconString = c.iconString;
		copy.effectSprite = c.effectSprite;
		copy.effectSound = c.effectSound;
		copy.posIsMid = c.posIsMid;
		copy.posIsBottom = c.posIsBottom;
		AddCondition(copy);
	}

	/// <summary>
	/// Counts every condition down at 0.1 per scaled second; poison deals its amount each time its
	/// tick timer runs out, so a duration of n tick periods deals n ticks, the last on the frame the
	/// condition ends. Conditions whose time is up are removed.
	/// </summary>
	public void updateConditions()
	{
		List<StatusCondition> ended = null;
		float step = 0.1f * SettingsManager.modspeed * Time.deltaTime;
		foreach (StatusCondition c in conditions)
		{
			c.cooldown -= step;
			if (c.isPoison)
			{
				c.conditionCooldown -= step;
				// A tick due within half a step falls on this frame: float rounding of the step
				// must not push it a frame late, past the end of the condition.
				if (c.conditionCooldown < step / 2f)
				{
					c.conditionCooldown = c.conditionCooldownOG;
					gotHitNoArmorOrKnockBack(c.amount);
					if (c.effectSound != null && c.effectSound != string.Empty)
					{
						CRSoundManager.playSoundEffect(c.effectSound);
					}
				}
			}
			if (c.cooldown <= 0f)
			{
				if (ended == null)
				{
					ended = new List<StatusCondition>();
				}
				ended.Add(c);
			}
		}
		if (ended != null)
		{
			foreach (StatusCondition c in ended)
			{
				removeCondition(c);
			}
		}
	}

	public void RemoveConditionByName(string conditionName)
	{
		List<StatusCondition> named = new List<StatusCondition>();
		foreach (StatusCondition c in conditions)
		{
			if (c.name == conditionName)
			{
				named.Add(c);
			}
		}
		foreach (StatusCondition c in named)
		{
			removeCondition(c);
		}
	}

	private void removeCondition(StatusCondition c)
	{
		conditions.Remove(c);
		if (c.adjustsSpeed)
		{
			conditionSpeed += c.amount;
		}
		if (c.effect != null)
		{
			c.effect.RemoveFromContainer();
			c.effect = null;
		}
	}
	#endregion

	#region equipment
	public PlayerGun getGun()
	{
		return gun;
	}

	/// <summary>
	/// Holds newGun at the shoot point in place of the current gun.
	/// </summary>
	public void swapGun(PlayerGun newGun)
	{
		if (gun != null && gun != newGun)
		{
			gun.RemoveFromContainer();
		}
		gun = newGun;
		if (gun != null)
		{
			gun.x = shootpoint.x;
			gun.y = shootpoint.y;
			gun.sortZ = 5f;
			AddChild(gun);
		}
	}

	/// <summary>
	/// Switches to the second gun, putting the current one away.
	/// </summary>
	public void swapWeapons()
	{
		if (secondGun == null)
		{
			return;
		}
		PlayerGun putAway = gun;
		if (putAway != null)
		{
			putAway.isVisible = false;
			putAway.RemoveFromContainer();
		}
		gun = null;
		swapGun(secondGun);
		secondGun = putAway;
	}

	public void swapHelmet(CrewArmor armor)
	{
		if (headpeice != null && headpeice != armor)
		{
			headpeice.RemoveFromContainer();
		}
		headpeice = armor;
		hasheadpeice = true;
		CrewGenerator.generateSpecificHelmetToSpriteSegement(armor, race);
		armor.isEquipped = true;
		armor.sortZ = 3f;
		AddChild(armor);
		if (hairOrAccessory != null)
		{
			hairOrAccessory.isVisible = !armor.obscuresHair;
		}
	}

	public void swapChestpeice(CrewArmor armor)
	{
		if (chestpeice != null && chestpeice != armor)
		{
			chestpeice.RemoveFromContainer();
		}
		chestpeice = armor;
		hasChestpeice = true;
		CrewGenerator.generateSpecificShirtToSpriteSegement(armor, race);
		armor.isEquipped = true;
		armor.sortZ = 4f;
		AddChild(armor);
	}

	public void swapLeggings(CrewArmor armor)
	{
		if (leggings != null && leggings != armor)
		{
			leggings.RemoveFromContainer();
		}
		leggings = armor;
		hasLeggings = true;
		CrewGenerator.generateSpecificLegsForSpriteSegment(armor, race);
		armor.isEquipped = true;
		armor.sortZ = 3f;
		AddChild(armor);
	}
	#endregion

	#region shooting
	/// <summary>
	/// Within the gun's range (plus rangeMod) of the actor.
	/// </summary>
	public bool isVectorWithinGunRadius(Vector2 v)
	{
		if (gun == null)
		{
			return false;
		}
		return Vector2.Distance(GetPosition(), v) <= gun.range + rangeMod;
	}

	/// <summary>
	/// Fires the gun if it is ready: a bullet leaves the shoot point in the facing direction and
	/// is added to layer. Guns that need the punch pose start it.
	/// </summary>
	public void shootGun(FContainer layer)
	{
		if (gun == null || layer == null || !gun.okToFire())
		{
			return;
		}
		if (!gun.fire())
		{
			return;
		}
		isShooting = true;
		gun.hideCooldown = gun.hideCooldownOG;
		if (cooldownMod > 0f && gun.cooldown > 0f)
		{
			gun.cooldown = Mathf.Max(0f, gun.cooldown - cooldownMod);
		}
		if (gun.requiresPunchAnimation)
		{
			pleasePunch = true;
		}
		if (!gun.usesBullets)
		{
			return;
		}
		Vector2 start = LocalToOther(shootpoint, layer);
		Bullet bullet = new Bullet(gun.ammoString);
		bullet.x = start.x;
		bullet.y = start.y;
		bullet.movement = start;
		bullet.speed = gun.speed;
		bullet.range = gun.range + rangeMod;
		bullet.shotRight = SX >= 0f;
		bullet.shotLeft = !bullet.shotRight;
		bullet.endAt = bullet.shotRight ? start.x + bullet.range : start.x - bullet.range;
		bullet.yPath = spread();
		bullet.smokes = gun.bulletSmokes;
		bullet.generatesExplosion = gun.generatesExplosion;
		if (gun.hasStatusCondition && gun.condition != null)
		{
			bullet.setCondition(gun.condition);
		}
		layer.AddChild(bullet);
		bullet.sortZ = sortZ + 1f;
		bullets.Add(bullet);
		bulletStarts.Add(start);
	}

	/// <summary>
	/// The gun's random spread, narrowed by gunAccuracyMod (widened when it is negative).
	/// </summary>
	private float spread()
	{
		float s = gun.getRandomAccuracy();
		if (s > 0f)
		{
			s = Mathf.Max(0f, s - gunAccuracyMod);
		}
		else if (s < 0f)
		{
			s = Mathf.Min(0f, s + gunAccuracyMod);
		}
		return s;
	}

	/// <summary>
	/// Stops showing the gun as firing.
	/// </summary>
	public void unshoot()
	{
		isShooting = false;
		if (gun != null)
		{
			gun.isVisible = false;
		}
	}

	/// <summary>
	/// Per-frame gun work: cooldown, recharge, keeping the gun at the shoot point, and moving the
	/// bullets. A bullet ends at its range or, unless the gun's shots pass through walls, on an
	/// obstacle tile of map.
	/// </summary>
	public void updateGun(TMXMap map, TMXLayer obstacles)
	{
		if (gun != null)
		{
			gun.updater();
			if (gun.recharges && gun.currentAmmo < gun.maxAmmo)
			{
				float rate = gun.rechargeRate > 0f ? gun.rechargeRate : 0.01f;
				gun.currentAmmo += rate * SettingsManager.modspeed * Time.deltaTime;
				if (gun.currentAmmo > gun.maxAmmo)
				{
					gun.currentAmmo = gun.maxAmmo;
				}
			}
			if (gun.container == this)
			{
				gun.x = shootpoint.x;
				gun.y = shootpoint.y;
			}
		}
		for (int i = 0; i < bullets.Count; i++)
		{
			Bullet b = bullets[i];
			if (b.done)
			{
				continue;
			}
			b.moveBullet();
			if ((b.shotRight && b.x >= b.endAt) || (b.shotLeft && b.x <= b.endAt))
			{
				b.done = true;
			}
			// The map's grid lookup gives the tile under a point (its column starts 8 left and its
			// row 16 down), so the bullet's own cell is looked up 8 right and 16 up.
			else if (gun != null && !gun.noCollide && map != null && obstacles != null && b.container == map && map.getATileFromVector2(new Vector2(b.x + 8f, b.y + 16f), obstacles) != null)
			{
				b.done = true;
				if (b.generatesExplosion)
				{
					SpecialFX.generateExplosions(b.GetPosition(), map, 2f, 16f);
				}
			}
		}
		removeDoneBullets();
	}

	/// <summary>
	/// Bullets that reach other hurt it by the gun's power (even while it recovers from an earlier
	/// hit), push it back, and pass on their condition; each bullet hits once.
	/// </summary>
	public void checkBulletsForCollision(CRactor other)
	{
		if (other == null || gun == null || other.getHealth() <= 0f)
		{
			return;
		}
		for (int i = 0; i < bullets.Count; i++)
		{
			Bullet b = bullets[i];
			if (b.done || b.container == null || b.container != other.container)
			{
				continue;
			}
			if (!RXRectExtensions.CheckIntersect(b.bulletRect(), other.boundingBox()))
			{
				continue;
			}
			b.done = true;
			float damage = gun.power;
			if (gun.dealsRandomDamage)
			{
				damage = Random.Range(gun.power - gun.misc, gun.power + gun.misc);
			}
			Vector2 hitFrom = bulletStarts[i];
			other.takeHit(damage, hitFrom);
			other.addKnockBack(hitFrom, gun.knockBackAmount);
			if (gun.yKNock > 0f && !other.ignoreYKnock)
			{
				other.yspeed += gun.yKNock;
			}
			if (b.hasCondition && b.condition != null)
			{
				other.AddCondition(b.condition);
			}
			if (b.generatesExplosion)
			{
				SpecialFX.generateExplosions(b.GetPosition(), b.container, 2f, 16f);
			}
		}
		removeDoneBullets();
	}

	public void clearBullets()
	{
		foreach (Bullet b in bullets)
		{
			b.RemoveAllChildren();
			b.RemoveFromContainer();
		}
		bullets.Clear();
		bulletStarts.Clear();
	}

	private void removeDoneBullets()
	{
		for (int i = bullets.Count - 1; i >= 0; i--)
		{
			if (bullets[i].done)
			{
				bullets[i].RemoveAllChildren();
				bullets[i].RemoveFromContainer();
				bullets.RemoveAt(i);
				bulletStarts.RemoveAt(i);
			}
		}
	}
	#endregion

	#region selection and options
	/// <summary>
	/// Adds a hidden selector just above the head.
	/// </summary>
	public void addSelector()
	{
		if (selectSprite != null)
		{
			selectSprite.RemoveFromContainer();
		}
		selectSprite = new Selector();
		selectSprite.y = height / 2f + 1f + selectSprite.height / 2f;
		selectSprite.isVisible = false;
		AddChild(selectSprite);
	}

	public void giveSelectorText(string str)
	{
		if (selectSprite != null)
		{
			selectSprite.displayText(str, Color.white);
		}
	}

	public void displaySelectorSprite()
	{
		isSelected = true;
		if (selectSprite != null)
		{
			selectSprite.isVisible = true;
		}
	}

	public void hideSelectorSprite()
	{
		isSelected = false;
		if (selectSprite != null)
		{
			selectSprite.isVisible = false;
		}
	}

	public List<SELoption> getoptions()
	{
		return options.getAllOptions();
	}

	public void clearOptions()
	{
		options.clearOptions();
	}

	/// <summary>
	/// While the mouse is over it: with a crewman selected, the attack cursor for actors marked
	/// isAttention and the talk cursor for others; otherwise the selector cursor.
	/// </summary>
	public void checkForCursorUpdate(bool crewmanSelected)
	{
		if (container == null || !boundingBox().Contains(container.GetLocalMousePosition()))
		{
			return;
		}
		if (crewmanSelected && isAttention)
		{
			MouseManager.attackCursors();
		}
		else if (crewmanSelected)
		{
			MouseManager.talkCursor();
		}
		else
		{
			MouseManager.selectorCursor();
		}
	}
	#endregion

	/// <summary>
	/// Per-frame upkeep shared by simple actors: recovery from a hit and the condition timers.
	/// </summary>
	public void update()
	{
		animated = false;
		if (!okToHit)
		{
			gotHitCounter -= SettingsManager.modspeed * Time.deltaTime;
			if (gotHitCounter <= 0f)
			{
				playerOk();
			}
		}
		if (conditions.Count > 0)
		{
			updateConditions();
		}
	}

	#region animation
	private CrewSpriteSegment[] allParts()
	{
		if (isSingleSprite)
		{
			return new CrewSpriteSegment[] { singleSprite };
		}
		return new CrewSpriteSegment[] { head, hairOrAccessory, headpeice, brainSlug, torso, chestpeice, krill, legs, leggings };
	}

	private CrewSpriteSegment[] headParts()
	{
		return new CrewSpriteSegment[] { head, hairOrAccessory, headpeice, brainSlug };
	}

	private CrewSpriteSegment[] bodyParts()
	{
		return new CrewSpriteSegment[] { torso, chestpeice, krill };
	}

	private CrewSpriteSegment[] legParts()
	{
		return new CrewSpriteSegment[] { legs, leggings };
	}

	/// <summary>
	/// Moves to the next frame every 6 scaled units (12 with slowWalk); true when it moved.
	/// </summary>
	private bool stepFrame()
	{
		float length = slowWalk ? 12f : 6f;
		frameCount += SettingsManager.modspeed * Time.deltaTime;
		if (frameCount >= length)
		{
			frameCount = 0f;
			frameIndex = (frameIndex + 1) % runFrames;
			return true;
		}
		return false;
	}

	private void standParts(CrewSpriteSegment[] parts)
	{
		for (int i = 0; i < parts.Length; i++)
		{
			if (parts[i] != null && parts[i].stand != null)
			{
				parts[i].standing();
			}
		}
	}

	private void runParts(CrewSpriteSegment[] parts)
	{
		for (int i = 0; i < parts.Length; i++)
		{
			if (parts[i] != null && parts[i].run != null && parts[i].run.Length > 0)
			{
				parts[i].runanim(frameIndex % parts[i].run.Length);
			}
		}
	}

	public void standanim()
	{
		standParts(allParts());
	}

	public void runanim()
	{
		stepFrame();
		if (isSingleSprite)
		{
			runParts(allParts());
			return;
		}
		standParts(headParts());
		runParts(bodyParts());
		runParts(legParts());
	}

	/// <summary>
	/// Running while shooting: the legs run and the body holds the gun (a rifle pose for
	/// two-handed guns).
	/// </summary>
	public void runshootanim()
	{
		stepFrame();
		bool rifle = gun != null && gun.isTwoHanded;
		CrewSpriteSegment[] body = isSingleSprite ? allParts() : bodyParts();
		for (int i = 0; i < body.Length; i++)
		{
			CrewSpriteSegment p = body[i];
			if (p == null)
			{
				continue;
			}
			FAtlasElement[] frames = rifle ? p.shootrunrifle : p.shootrungun;
			if (frames != null && frames.Length > 0)
			{
				if (rifle)
				{
					p.shootrifleandrunanim(frameIndex % frames.Length);
				}
				else
				{
					p.shootgunandrunanim(frameIndex % frames.Length);
				}
			}
			else if (p.run != null && p.run.Length > 0)
			{
				p.runanim(frameIndex % p.run.Length);
			}
		}
		if (!isSingleSprite)
		{
			standParts(headParts());
			runParts(legParts());
		}
	}

	/// <summary>
	/// Standing while shooting: the gun pose, rifle or pistol.
	/// </summary>
	public void standshootanim()
	{
		bool rifle = gun != null && gun.isTwoHanded;
		CrewSpriteSegment[] body = isSingleSprite ? allParts() : bodyParts();
		for (int i = 0; i < body.Length; i++)
		{
			CrewSpriteSegment p = body[i];
			if (p == null)
			{
				continue;
			}
			if (rifle && p.shootrifle != null)
			{
				p.shootarifle();
			}
			else if (p.shootgun != null)
			{
				p.shootagun();
			}
			else if (p.stand != null)
			{
				p.standing();
			}
		}
		if (!isSingleSprite)
		{
			standParts(headParts());
			standParts(legParts());
		}
	}

	public void jumpAnim()
	{
		CrewSpriteSegment[] parts = isSingleSprite ? allParts() : new CrewSpriteSegment[] { torso, chestpeice, krill, legs, leggings };
		for (int i = 0; i < parts.Length; i++)
		{
			if (parts[i] != null && parts[i].jump != null)
			{
				parts[i].jumping();
			}
		}
		if (!isSingleSprite)
		{
			standParts(headParts());
		}
	}

	/// <summary>
	/// One swing through the punch frames from the first; pleasePunch is cleared when it ends.
	/// </summary>
	public void punchAnim()
	{
		if (!punching)
		{
			punching = true;
			frameIndex = 0;
			frameCount = 0f;
		}
		else if (stepFrame() && frameIndex == 0)
		{
			punching = false;
			pleasePunch = false;
		}
		CrewSpriteSegment[] body = isSingleSprite ? allParts() : bodyParts();
		for (int i = 0; i < body.Length; i++)
		{
			if (body[i] != null)
			{
				body[i].punchanim(frameIndex);
			}
		}
		if (!isSingleSprite)
		{
			standParts(headParts());
			standParts(legParts());
		}
	}

	/// <summary>
	/// Working a station or object: the use frames loop.
	/// </summary>
	public void useAnim()
	{
		stepFrame();
		CrewSpriteSegment[] body = isSingleSprite ? allParts() : bodyParts();
		for (int i = 0; i < body.Length; i++)
		{
			if (body[i] != null && body[i].use != null && body[i].use.Length > 0)
			{
				body[i].useanim(frameIndex % body[i].use.Length);
			}
		}
		if (!isSingleSprite)
		{
			standParts(headParts());
			standParts(legParts());
		}
	}

	/// <summary>
	/// Idle breathing: the head and what sits on it bob down one unit and back every 30 scaled
	/// units.
	/// </summary>
	public void idleAnimate()
	{
		if (isSingleSprite || head == null)
		{
			return;
		}
		idleCount += SettingsManager.modspeed * Time.deltaTime;
		if (idleCount < 30f)
		{
			return;
		}
		idleCount = 0f;
		float bob = head.y == 0f ? -1f : 0f;
		CrewSpriteSegment[] parts = headParts();
		for (int i = 0; i < parts.Length; i++)
		{
			if (parts[i] != null)
			{
				parts[i].y = bob;
			}
		}
	}

	/// <summary>
	/// Puts the head parts back to their rest height after idleAnimate.
	/// </summary>
	public void resetYAnimValues()
	{
		CrewSpriteSegment[] parts = headParts();
		for (int i = 0; i < parts.Length; i++)
		{
			if (parts[i] != null)
			{
				parts[i].y = 0f;
			}
		}
	}
	#endregion
}
