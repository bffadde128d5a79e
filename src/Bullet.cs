/*
 * A projectile sprite with a faint, larger copy of itself drawn behind it. Each moveBullet call
 * advances it sideways by speed and vertically by a drift scaled to range, and can leave smoke
 * puffs. bulletRect gives a slightly shrunk hit box, and setCondition gives the bullet its own
 * copy of a status effect.
 */
using System;
using Rewired;
using UnityEngine;

public class Bullet : CRobject
{
	public bool shotLeft;

	public bool shotRight;

	public bool smokes;

	public FSprite secondSprite;

	/// <summary>
	/// Position is built up here and copied into x and y by moveBullet, so the start point must be
	/// written to movement; setting x or y directly is overwritten on the next move.
	/// </summary>
	public Vector2 movement = new Vector2(0f, 0f);

	public float speed = 12f;

	public float endAt;

	public float range;

	public float smokeCooldown = 0.5f;

	public StatusCondition condition;

	public bool hasCondition;

	public float yPath;

	public bool generatesExplosion;

	public bool done;

	public Bullet(string str)
	{
		// "con" becomes con1 to con5 with equal odds, because the integer Random.Range excludes
		// its upper bound and so rolls 0 to 4.
		if (str == "con")
		{
			int variant = 1;
			int roll = UnityEngine.Random.Range(0, 5);
			if (roll <= 0)
			{
				variant = 1;
			}
			else if (roll == 1)
			{
				variant = 2;
			}
			else if (roll == 2)
			{
				variant = 3;
			}
			else if (roll == 3)
			{
				variant = 4;
			}
			else if (roll >= 4)
			{
				variant = 5;
			}
			str += variant;
		}
		setSprite(str);
		secondSprite = new FSprite(str);
		secondSprite.scale = 1.2f;
		AddChild(secondSprite);
		secondSprite.MoveToBack();
		secondSprite.alpha = 0.1f;
	}

	public void setCondition(StatusCondition c)
	{
		hasCondition = true;
		// Copies only the listed fields into a fresh object, so changes to this bullet's condition
		// leave the passed-in one untouched.
		StatusCondition statusCondition = new StatusCondition();
		statusCondition.cooldown = c.cooldown;
		statusCondition.halfSpeed = c.halfSpeed;
		statusCondition.cantMove = c.cantMove;
		statusCondition.isPoison = c.isPoison;
		statusCondition.amount = c.amount;
		statusCondition.iconString = c.iconString;
		statusCondition.effect = c.effect;
		statusCondition.effectSound = c.effectSound;
		statusCondition.effectSprite = c.effectSprite;
		statusCondition.posIsMid = c.posIsMid;
		statusCondition.posIsBottom = c.posIsBottom;
		statusCondition.name = c.name;
		statusCondition.conditionCooldown = c.conditionCooldown;
		statusCondition.conditionCooldownOG = c.conditionCooldownOG;
		condition = statusCondition;
	}

	public void moveBullet()
	{
		if (shotLeft)
		{
			movement.x -= speed * SettingsManager.modspeed * Time.deltaTime;
			if (scaleX != 1f)
			{
				scaleX = 1f;
			}
		}
		if (shotRight)
		{
			movement.x += speed * SettingsManager.modspeed * Time.deltaTime;
			if (scaleX != -1f)
			{
				scaleX = -1f;
			}
		}
		// The vertical step is yPath divided by range/16. For yPath 8 and range 128 that gives 8/8
		// = 1 × modspeed × deltaTime, so range must be nonzero.
		movement.y += yPath / (range / 16f) * SettingsManager.modspeed * Time.deltaTime;
		x = movement.x;
		y = movement.y;
		if (smokes && container != null)
		{
			smokeCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
			if (smokeCooldown <= 0f)
			{
				smokeCooldown = 0.5f;
				Vector2 position = GetPosition();
				if (shotLeft)
				{
					position.x += 1f;
				}
				else
				{
					position.x -= 1f;
				}
				SpecialFX.generateSmokePuff(GetPosition(), position, 1.5f, container, 0f, 0f, null);
			}
		}
	}

	public Rect bulletRect()
	{
		float boxX = x;
		float boxY = y;
		// The hit box trims 2 from each side length and floors at 2, so a 10×3 sprite gives 8×2.
		float boxWidth = width - 2f;
		float boxHeight = height - 2f;
		if (boxWidth <= 2f)
		{
			boxWidth = 2f;
		}
		if (boxHeight <= 2f)
		{
			boxHeight = 2f;
		}
		return new Rect(boxX, boxY, boxWidth, boxHeight);
	}
}
