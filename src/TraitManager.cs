/*
 * Holds one crewman's traits and turns them into cached modifiers and flags, which the getters and
 * public fields expose. addTrait skips a trait whose name is already present, files live traits in
 * a second list, then calls update. update counts down each live trait's cooldown and applies its
 * HP change when the cooldown runs out. When the trait count differs from the last computed one,
 * it also resets every cached value and rebuilds them from the non-live traits. Live effects
 * advance only while callers keep calling update.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;
using System;

/// <summary>
/// The manager that will keep track of all traits a crewmen has
/// </summary>
public class TraitManager:FNode
{

	List<Trait> traits = new List<Trait>();
	/// <summary>
	/// Starts at 999 so the first update sees a count mismatch and does a full rebuild.
	/// </summary>
	int traitCount = 999;

	public bool inspires = false;
	float movementModifier = 0;
	float expModifier = 0;
	float damageMitigate = 0;
	float gunAccuracyMod = 0;
	public float lootingModifier = 0f;
	public float misfireChance = 0;
	public float chanceToLive = 0;
	int coinsToAdd = 0;
	bool likesDeath = false;
	public float tempEXPmod = 0f;
	float crewEXPmod = 0;
	float chanceToStealCoins = 0f;
	bool isPugilist = false;
	bool blueMyself = false;
	bool isHipster = false;
	float repairModifier = 0f;
	public float rangeMod = 0f;
	public float cooldownModifier = 0f;
	/// <summary>
	/// Created only when the first live trait arrives, so it may be null; update and clear check
	/// for that.
	/// </summary>
	List<Trait> liveTraits;
	bool runsGun = false;
	/// <summary>
	/// Running sum fed by live-trait ticks. Unlike the other values it is not reset on rebuild, so
	/// it keeps growing, for example by -1 per Doomed cycle.
	/// </summary>
	public float liveHPAdjustment = 0f;
	public float HPadjustment = 0f;
	public float FireRepMod = 0f;
	bool explodes = false;
	bool isDiplomate = false;
	bool arsonist = false;
	public float tacticalMOdifier = 0f;
	bool medic = false;
	bool isGlutton = false;
	bool isSolvezo = false;
	public bool invisible = false;
	bool isNinja = false;

	public void addTrait(Trait t)
	{
		// Duplicates are matched by name alone, so Trait_explodes and Trait_weak (both "Thin
		// Skin") cannot both be held.
		for(int i = 0;i<traits.Count;i++)
		{
			if(traits[i].name == t.name)
			{
				return;
			}
		}
		traits.Add (t);
		// Live traits also stay in the main list, but the rebuild skips them; their effect comes
		// only through the cooldown tick.
		if(t.isLive)
		{
			if(liveTraits == null)
			{
				liveTraits = new List<Trait>();
			}
			liveTraits.Add(t);
		}
		update();
	}

	public bool IsNinja()
	{
		return isNinja;
	}

	public bool IsGlutton()
	{
		return isGlutton;
	}

	public bool IsSolvezo()
	{
		return isSolvezo;
	}

	public bool Arsonist()
	{
		return arsonist;
	}

	public float TacticalModifier()
	{
		return tacticalMOdifier;
	}

	public bool ExplodesONdeath()
	{
		return explodes;
	}

	public bool IsMedic()
	{
		return medic;
	}

	public float GetRepairModifier()
	{
		return repairModifier;
	}

	public bool IsDiplomat()
	{
		return isDiplomate;
	}

	public bool IsPugilist()
	{
		return isPugilist;
	}

	public bool BlueMyself()
	{
		return blueMyself;
	}

	public float getCrewXMPmod()
	{
		return crewEXPmod;
	}

	public bool IsHipster()
	{
		return isHipster;
	}

	public bool RunsGUns()
	{
		return runsGun;
	}

	public bool likesdeath()
	{
		return likesDeath;
	}

	public int getExtraCoins()
	{
		return coinsToAdd;
	}

	/// <summary>
	/// Removes all data
	/// </summary>
	public void clear()
	{
		// Cached values are kept until the next update whose trait count differs from traitCount.
		traits.Clear();
		if(liveTraits != null)
		{
			liveTraits.Clear();
		}
	}

	public float getMovementModifiers()
	{
		return movementModifier;
	}

	public float getEXPmodifier()
	{
		return expModifier;
	}

	public float getDamageMitigationPercent()
	{
		return damageMitigate;
	}

	public float getGunAccuracyModifier()
	{
		return gunAccuracyMod;
	}

	public float GetChanceToTakeMoney()
	{
		return chanceToStealCoins;
	}

	/// <summary>
	/// Refreshes values and ticks the live traits
	/// </summary>
	public void update()
	{
		if(liveTraits!=null && liveTraits.Count>0)
		{
			for(int j = 0;j<liveTraits.Count;j++)
			{
				// Only traits with a positive original cooldown tick. Each call removes 0.1, so
				// Doomed's 15 lasts about 150 calls before firing.
				if(liveTraits[j].cooldownOG>0)
				{
					liveTraits[j].cooldown -= .1f;
					if(liveTraits[j].cooldown<=0)
					{
						// Reloading from cooldownOG makes the effect repeat every cycle instead of
						// firing once.
						liveTraits[j].cooldown = liveTraits[j].cooldownOG;
						if(liveTraits[j].adustsHP)
						{
							liveHPAdjustment+= liveTraits[j].modifier;
						}
					}
				}
			}
		}
		// The rebuild runs only when the number of traits has changed since the last one.
		if(traits!=null && traitCount!= traits.Count)
		{
			movementModifier = 0;
			expModifier = 0;
			damageMitigate = 0;
			gunAccuracyMod = 0;
			traitCount = traits.Count;
			misfireChance = 0;
			coinsToAdd = 0;
			chanceToLive = 0;
			likesDeath = false;
			crewEXPmod = 0;
			chanceToStealCoins = 0;
			isPugilist = false;
			blueMyself = false;
			inspires = false;
			isHipster = false;
			rangeMod = 0;
			repairModifier = 0;
			lootingModifier = 0;
			medic = false;
			isSolvezo = false;
			isGlutton = false;
			cooldownModifier = 0;
			arsonist = false;
			isDiplomate = false;
			explodes = false;
			invisible = false;
			FireRepMod = 0f;
			tacticalMOdifier = 0f;
			runsGun = false;
			HPadjustment = 0;
			isNinja = false;

			for(int i = 0;i<traits.Count;i++)
			{
				// Because of the else-if chain, a trait feeds at most one value: the first of its
				// flags in this order, using its single modifier.
				if(!traits[i].isLive)
				{
					if(traits[i].midigatesDamagePercent)
					{
						damageMitigate+= traits[i].modifier;
					}
					else if(traits[i].isEXPmodifier)
					{
						expModifier+= traits[i].modifier;
					}
					else if(traits[i].isMovementModifier)
					{
						// Additive: Energetic (0.3) plus Lethargic (-0.06) gives 0.24.
						movementModifier+= traits[i].modifier;
					}
					else if(traits[i].improvesWeaponAccuracy)
					{
						gunAccuracyMod+= traits[i].modifier;
					}
					else if(traits[i].chanceToNotFire)
					{
						misfireChance+= traits[i].modifier;
					}
					else if(traits[i].multipliesMoneyAmount)
					{
						// Truncated to int, so a modifier of 5 adds 5 but 2.7 would add 2.
						coinsToAdd+=(int)traits[i].modifier;
					}
					else if(traits[i].avoidsDeath)
					{
						chanceToLive+= traits[i].modifier;
					}
					else if(traits[i].likesDeath)
					{
						likesDeath = true;
					}
					else if(traits[i].boostsCrewXP)
					{
						// Assigned, not added: with several crew-XP traits, the last one in the
						// list wins.
						crewEXPmod = traits[i].modifier ;
					}
					else if(traits[i].takesMoney)
					{
						chanceToStealCoins += traits[i].modifier;
					}
					else if(traits[i].isPugilist)
					{
						isPugilist = true;
					}
					else if(traits[i].blueMyself)
					{
						blueMyself = true;
					}
					else if(traits[i].hipster)
					{
						isHipster = true;
					}
					else if(traits[i].increasesRange)
					{
						rangeMod +=traits[i].modifier;
					}
					else if(traits[i].betterRepair)
					{
						repairModifier+= traits[i].modifier;
					}
					else if(traits[i].isLootingMOdifier)
					{
						lootingModifier += traits[i].modifier;
					}
					else if(traits[i].isGunRUnner)
					{
						runsGun = true;
					}
					else if(traits[i].permanentHPAdjust)
					{
						HPadjustment+=traits[i].modifier;
					}
					else if(traits[i].fireRepMod)
					{
						FireRepMod+=traits[i].modifier;
					}
					else if(traits[i].invisible)
					{
						invisible = true;
					}
					else if(traits[i].explodes)
					{
						explodes = true;
					}
					else if(traits[i].isDiplomat)
					{
						isDiplomate = true;
					}
					else if(traits[i].isArsonist)
					{
						arsonist = true;
					}
					else if(traits[i].tacticalbonus)
					{
						tacticalMOdifier+= traits[i].modifier;
					}
					else if(traits[i].isMedic)
					{
						medic = true;
					}
					else if(traits[i].isInspire)
					{
						inspires = true;
					}
					else if(traits[i].isNinja)
					{
						isNinja = true;
					}
					else if(traits[i].isSolvezo)
					{
						isSolvezo = true;
					}
					else if(traits[i].isFood)
					{
						isGlutton = true;
					}
				}
			}
		}
	}

	public List<Trait> getAllTraits()
	{
		return traits;
	}
}
