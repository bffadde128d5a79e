/*
 * Shows one map event and runs its timing. A set* method binds a CRevent, picks the icon and hover
 * text and sets or adjusts the cooldown; SetAsteroidEffect or SetNebulaEffect can add ring sprites
 * around the marker, kept in additional. update() counts the cooldown down, fades those sprites
 * once it passes -1 and pulses the marker's own alpha. goTowardsPoint moves the marker toward a
 * point at a speed taken from the first ship its event generates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventMarker : CRInfoObject
{
	public string race = string.Empty;

	/// <summary>
	/// Unknown and combat markers add -15 to 30 to this default (165 to 210); asteroid markers
	/// replace it with 30 to 180.
	/// </summary>
	public float cooldown = 180f;

	public CRevent theEvent;

	/// <summary>
	/// Sprites made by SetAsteroidEffect or SetNebulaEffect; update() fades them once the cooldown
	/// passes -1.
	/// </summary>
	public List<CRInfoObject> additional;

	/// <summary>
	/// Stays 0 until goTowardsPoint derives it from the event's first generated ship.
	/// </summary>
	public float speed;

	public bool needsAsteroid;

	public bool needsNebula;

	public bool isShip;

	public bool isAsteroid;

	public bool isUnknown;

	public EventMarker()
	{
		this.sortZ = 3f;
	}

	protected float getAngle(Vector2 origin, Vector2 target)
	{
		float result = 0f;
		// Atan2 gives radians counterclockwise from +x; multiplying by -57.295776 (-180/pi) gives
		// degrees with the sign flipped, so a target at (+1,+1) from the origin yields -45.
		float radians = Mathf.Atan2(target.y - origin.y, target.x - origin.x);
		result = radians * -57.295776f;
		return result;
	}

	public void goTowardsPoint(Vector2 v)
	{
		// This call only sets the speed and returns without moving; a first ship with topSpeed 12
		// gives 0.1. If the result is still 0, the next call derives it again.
		if (this.speed == 0f && this.theEvent.isEnemyEvent() && this.theEvent.itemsOrLevelToGenerate != null)
		{
			this.speed = ShipGenerator.generateEnemiesShipbyString(this.theEvent.itemsOrLevelToGenerate)[0].topSpeed / 120f;
			return;
		}
		if (this.speed > 0f)
		{
			// Faces the marker toward the target horizontally; an equal x keeps the current
			// facing.
			if (v.x > this.x && this.scaleX != 1f)
			{
				this.scaleX = 1f;
			}
			else if (v.x < this.x && this.scaleX != -1f)
			{
				this.scaleX = -1f;
			}
			float fromX = this.x;
			float fromY = this.y;
			float x = v.x;
			float y = v.y;
			// Dividing the offset by distance makes a unit direction, so each step is speed ×
			// modspeed × deltaTime long: speed 0.1, modspeed 1, deltaTime 0.02 and offset (3,4)
			// give a step of (0.0012, 0.0016).
			float distance = Mathf.Sqrt((x - fromX) * (x - fromX) + (y - fromY) * (y - fromY));
			float stepX = this.speed * SettingsManager.modspeed * Time.deltaTime * (x - fromX) / distance;
			float stepY = this.speed * SettingsManager.modspeed * Time.deltaTime * (y - fromY) / distance;
			this.x += stepX;
			this.y += stepY;
		}
	}

	public void SetAsteroidEffect()
	{
		// Four rings of 16 slots at radii 20, 16, 12 and 8; i runs 1 to 16, so angles step by
		// -22.5 degrees and slot 16 lands at -360, the same spot as 0.
		this.additional = new List<CRInfoObject>();
		for (int i = 1; i <= 16; i++)
		{
			// Rolls of 75 to 99 out of 0 to 99 place a rock: a 25 in 100 chance per slot, about 4
			// per ring and 16 in all on average.
			int roll = UnityEngine.Random.Range(0, 100);
			if (roll >= 75)
			{
				float angle = -6.2831855f * i / 16f;
				Vector2 v = new Vector2(Mathf.Cos(angle) * 20f, Mathf.Sin(angle) * 20f);
				CRInfoObject crinfoObject = new CRInfoObject();
				crinfoObject.setSprite("map_asteroid3");
				crinfoObject.x = this.x + v.x;
				crinfoObject.y = this.y + v.y;
				// Children go into the marker's own container, so the marker must already have
				// one; positions are copied from x and y now and do not follow later moves.
				this.container.AddChild(crinfoObject);
				// With the default sortZ of 3, each satellite gets 2.9.
				crinfoObject.sortZ = this.sortZ - 0.1f;
				this.additional.Add(crinfoObject);
			}
		}
		for (int j = 1; j <= 16; j++)
		{
			int roll = UnityEngine.Random.Range(0, 100);
			if (roll >= 75)
			{
				float angle = -6.2831855f * j / 16f;
				Vector2 v2 = new Vector2(Mathf.Cos(angle) * 16f, Mathf.Sin(angle) * 16f);
				CRInfoObject crinfoObject2 = new CRInfoObject();
				crinfoObject2.setSprite("map_asteroid2");
				crinfoObject2.x = this.x + v2.x;
				crinfoObject2.y = this.y + v2.y;
				this.container.AddChild(crinfoObject2);
				crinfoObject2.sortZ = this.sortZ - 0.1f;
				this.additional.Add(crinfoObject2);
			}
		}
		for (int k = 1; k <= 16; k++)
		{
			int roll = UnityEngine.Random.Range(0, 100);
			if (roll >= 75)
			{
				float angle = -6.2831855f * k / 16f;
				Vector2 v3 = new Vector2(Mathf.Cos(angle) * 12f, Mathf.Sin(angle) * 12f);
				CRInfoObject crinfoObject3 = new CRInfoObject();
				crinfoObject3.setSprite("map_asteroid1");
				crinfoObject3.x = this.x + v3.x;
				crinfoObject3.y = this.y + v3.y;
				this.container.AddChild(crinfoObject3);
				crinfoObject3.sortZ = this.sortZ - 0.1f;
				this.additional.Add(crinfoObject3);
			}
		}
		for (int l = 1; l <= 16; l++)
		{
			int roll = UnityEngine.Random.Range(0, 100);
			if (roll >= 75)
			{
				float angle = -6.2831855f * l / 16f;
				Vector2 v4 = new Vector2(Mathf.Cos(angle) * 8f, Mathf.Sin(angle) * 8f);
				CRInfoObject crinfoObject4 = new CRInfoObject();
				crinfoObject4.setSprite("map_asteroid1");
				crinfoObject4.x = this.x + v4.x;
				crinfoObject4.y = this.y + v4.y;
				this.container.AddChild(crinfoObject4);
				crinfoObject4.sortZ = this.sortZ - 0.1f;
				this.additional.Add(crinfoObject4);
			}
		}
	}

	public void SetNebulaEffect()
	{
		// Same ring layout as the asteroid effect but with no roll, so all 64 slots are filled,
		// plus one sprite at the marker's own position below: 65 in all.
		this.additional = new List<CRInfoObject>();
		for (int i = 1; i <= 16; i++)
		{
			float angle = -6.2831855f * i / 16f;
			Vector2 v = new Vector2(Mathf.Cos(angle) * 20f, Mathf.Sin(angle) * 20f);
			CRInfoObject crinfoObject = new CRInfoObject();
			crinfoObject.setSprite("map_nebula3");
			crinfoObject.x = this.x + v.x;
			crinfoObject.y = this.y + v.y;
			this.container.AddChild(crinfoObject);
			crinfoObject.sortZ = this.sortZ - 0.1f;
			this.additional.Add(crinfoObject);
		}
		for (int j = 1; j <= 16; j++)
		{
			float angle = -6.2831855f * j / 16f;
			Vector2 v2 = new Vector2(Mathf.Cos(angle) * 16f, Mathf.Sin(angle) * 16f);
			CRInfoObject crinfoObject2 = new CRInfoObject();
			crinfoObject2.setSprite("map_nebula2");
			crinfoObject2.x = this.x + v2.x;
			crinfoObject2.y = this.y + v2.y;
			this.container.AddChild(crinfoObject2);
			crinfoObject2.sortZ = this.sortZ - 0.1f;
			this.additional.Add(crinfoObject2);
		}
		for (int k = 1; k <= 16; k++)
		{
			float angle = -6.2831855f * k / 16f;
			Vector2 v3 = new Vector2(Mathf.Cos(angle) * 12f, Mathf.Sin(angle) * 12f);
			CRInfoObject crinfoObject3 = new CRInfoObject();
			crinfoObject3.setSprite("map_nebula1");
			crinfoObject3.x = this.x + v3.x;
			crinfoObject3.y = this.y + v3.y;
			this.container.AddChild(crinfoObject3);
			crinfoObject3.sortZ = this.sortZ - 0.1f;
			this.additional.Add(crinfoObject3);
		}
		for (int l = 1; l <= 16; l++)
		{
			float angle = -6.2831855f * l / 16f;
			Vector2 v4 = new Vector2(Mathf.Cos(angle) * 8f, Mathf.Sin(angle) * 8f);
			CRInfoObject crinfoObject4 = new CRInfoObject();
			crinfoObject4.setSprite("map_nebula1");
			crinfoObject4.x = this.x + v4.x;
			crinfoObject4.y = this.y + v4.y;
			this.container.AddChild(crinfoObject4);
			crinfoObject4.sortZ = this.sortZ - 0.1f;
			this.additional.Add(crinfoObject4);
		}
		CRInfoObject crinfoObject5 = new CRInfoObject();
		crinfoObject5.setSprite("map_nebula1");
		crinfoObject5.x = this.x;
		crinfoObject5.y = this.y;
		this.container.AddChild(crinfoObject5);
		crinfoObject5.sortZ = this.sortZ - 0.1f;
		this.additional.Add(crinfoObject5);
	}

	public void setUnknownEvent(CRevent e)
	{
		this.isUnknown = true;
		this.theEvent = e;
		this.setSprite("unknownicon");
		this.hoverInfo = "unknown Anomaly";
		// Float Random.Range here gives -15 to 30, so the default 180 becomes 165 to 210.
		this.cooldown += UnityEngine.Random.Range(-15f, 30f);
	}

	public void setAsAsteroidEvent(CRevent e)
	{
		this.isAsteroid = true;
		this.theEvent = e;
		this.setSprite("asteroidicon");
		this.hoverInfo = "Special Asteroid";
		this.needsAsteroid = true;
		// This replaces the cooldown instead of adjusting it.
		this.cooldown = UnityEngine.Random.Range(30f, 180f);
	}

	public void setAsCombatEvent(CRevent e)
	{
		this.isShip = true;
		this.theEvent = e;
		float hiddenAbove = 81f;
		int roll = UnityEngine.Random.Range(0, 100);
		// The roll is 0 to 99, so 82 to 99 (18 in 100) shows a neutral icon; otherwise isHostile
		// picks the hostile or friendly one.
		if (roll > hiddenAbove)
		{
			this.setSprite("shipneutralicon");
			this.hoverInfo = "Unknown Ship";
		}
		else if (e.isHostile)
		{
			this.setSprite("shipicon");
			this.hoverInfo = "Hostile Ship";
		}
		else
		{
			this.setSprite("shipfriendlyicon");
			this.hoverInfo = "Friendly Ship";
		}
		// With a scanner, the icon becomes the largest ship's icon plus _center, whichever branch
		// ran above. The strict > keeps the first of equal sizes, and if no size is above 0, index
		// 0 is used.
		if (ShipManager.getInstance().hasScanner)
		{
			List<Ship> list = ShipGenerator.generateEnemiesShipbyString(e.itemsOrLevelToGenerate);
			int index = 0;
			int largestSize = 0;
			foreach (Ship ship in list)
			{
				if (ship.size > largestSize)
				{
					index = list.IndexOf(ship);
					largestSize = ship.size;
				}
			}
			this.setSprite(list[index].iconString + "_center");
		}
		this.cooldown += UnityEngine.Random.Range(-15f, 30f);
	}

	public void update()
	{
		// While either pause is set, neither the cooldown nor any fade advances.
		if (PauseManager.tacticalPause || PauseManager.pause)
		{
			return;
		}
		// deltaTime is in seconds, so at modspeed 1 the cooldown falls 0.1 per second: from 180 it
		// takes 1810 seconds to pass -1.
		this.cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		if (this.additional != null && this.cooldown < -1f)
		{
			for (int i = 0; i < this.additional.Count; i++)
			{
				// At modspeed 1 satellites lose 0.1 alpha per second, so from 1 they reach 0 after
				// 10 seconds.
				this.additional[i].alpha -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
			}
		}
		if (this.isVisible)
		{
			// The visible marker fades 0.01 per second and snaps back to 1 on reaching 0: a
			// 100-second cycle at modspeed 1.
			this.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
			if (this.alpha <= 0f)
			{
				this.alpha = 1f;
			}
		}
	}
}
