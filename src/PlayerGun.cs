/*
 * The base weapon holds each gun's settings and its fire cycle. updater must be called regularly
 * to arm the gun and run down the cooldown, and okToFire reports readiness. fire spends one round,
 * plays a sound and starts the cooldown once the burst counter reaches zero.
 */
using System;
using System.Collections.Generic;
using Rewired;
using UnityEngine;

public class PlayerGun : FSprite
{
	public float cooldown;

	public float cooldownOrig;

	public List<string> sounds;

	public bool noCollide;

	public bool generatesExplosion;

	private bool fired;

	private bool canFire;

	public bool makesHappy;

	public bool rollToPass;

	public bool usesHunger;

	public bool cantRemove;

	public float power;

	public bool requiresPunchAnimation;

	public bool requiresUseANimation;

	public bool bulletSmokes;

	public bool smokesOnFire;

	public string sound;

	public bool isTwoHanded;

	public bool isOneHanded;

	public float range;

	public string ammoString;

	public float currentAmmo;

	public float maxAmmo;

	public float speed = 12f;

	public float misc;

	public string statusSprite = "status_needlePistol";

	public bool dealsRandomDamage;

	public bool hasStatusCondition;

	public StatusCondition condition;

	public bool impedesEnemyMovement;

	public bool shields;

	public float knockBackAmount;

	public float yKNock;

	public bool isMelee;

	public string name;

	public string offSprite;

	public string onSprite;

	public string saveString;

	public bool recharges;

	public float rechargeRate;

	public float dischargeRate;

	public float accuracy;

	public float hideCooldownOG;

	public float hideCooldown;

	public bool usesBullets = true;

	public int amountToFire = 1;

	public int amountToFireOG = 1;

	/// <summary>
	/// Returns a uniform spread in [-accuracy, accuracy]; zero returns without a random draw.
	/// </summary>
	public float getRandomAccuracy()
	{
		if (accuracy == 0f)
		{
			return 0f;
		}
		float num = UnityEngine.Random.Range(-accuracy, accuracy);
		return num;
	}

	public void updater()
	{
		// cooldown drains by 0.1 × modspeed per second of frame time, so cooldownOrig 6 at
		// modspeed 1 takes 60 seconds.
		if (fired)
		{
			if (cooldown <= 0f)
			{
				cooldown = 0f;
				canFire = true;
				fired = false;
				amountToFire = amountToFireOG;
			}
			else
			{
				cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
			}
		}
		// fired and canFire both start false, so the first updater call arms the gun, and fire
		// returns false before that.
		if (!fired && !canFire)
		{
			canFire = true;
			amountToFire = amountToFireOG;
		}
	}

	public bool okToFire()
	{
		return canFire;
	}

	public bool fire()
	{
		if (canFire && currentAmmo > 0f)
		{
			// Each shot lowers the burst counter. Shotgun's 3 allows three shots before the
			// cooldown, and updater restores the counter from amountToFireOG.
			amountToFire--;
			if (amountToFire <= 0)
			{
				cooldown = cooldownOrig;
				canFire = false;
				fired = true;
			}
			string text = sound;
			if (sounds != null)
			{
				int index = UnityEngine.Random.Range(0, sounds.Count);
				text = sounds[index];
			}
			if (CrewmenManager.onPlanet && container != null)
			{
				float plusVolume = 0f;
				if (!PlanetManager.getLevel().isPositionWithinCamera(container.GetPosition()))
				{
					// This uses the count left after the shot, so a Shotgun's first off-camera
					// shot gets -0.3 and its last gets 0.
					plusVolume = -0.15f * amountToFire;
				}
				CRSoundManager.playSoundEffectMOD(text, plusVolume);
			}
			else
			{
				CRSoundManager.playSoundEffect(text);
			}
			currentAmmo -= 1f;
			if (smokesOnFire && container != null)
			{
				SpecialFX.generateSmokePuff(GetPosition(), new Vector2(x, y + 3f), 0.75f, container, 0f, 0f, null);
			}
			return true;
		}
		return false;
	}
}
