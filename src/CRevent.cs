/*
 * Holds the data for one map event: title and text, up to three choice labels with matching
 * after-texts, a sound key, and many flag-and-option-number pairs, plus whether it is an enemy
 * encounter or an explorable site. The constructor gives each event a random save name.
 * setAsEnemyEvent or setAsExplorable then marks the kind and fills itemsOrLevelToGenerate, which
 * holds the strings EventMarker hands to ShipGenerator for enemy events and a single level for
 * explorable ones. Completion is a one-way flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CRevent : FNode
{
	/// <summary>
	/// Set only by completed() and read by isComplete(); nothing here clears it, so once set the
	/// event stays complete.
	/// </summary>
	private bool complete;

	public string eventSaveName;

	public bool displaymouse;

	public string musicString = string.Empty;

	/// <summary>
	/// Starts at the same key UnknownSound() sets; each of the other sound methods overwrites it
	/// with its own key.
	/// </summary>
	public string soundString = "event_unknown";

	public string eventAnimation = string.Empty;

	/// <summary>
	/// The three after-texts pair by number with option1 to option3 and are read through
	/// getAfterEventForInt.
	/// </summary>
	public string afterText1 = string.Empty;

	public string afterText2 = string.Empty;

	public string afterText3 = string.Empty;

	public string option1 = string.Empty;

	public string option2 = string.Empty;

	public string option3 = string.Empty;

	/// <summary>
	/// enemyEvent and explorable are private and set only by setAsEnemyEvent and setAsExplorable;
	/// read them through isEnemyEvent() and isExplorable().
	/// </summary>
	private bool enemyEvent;

	public bool isHostile;

	private bool explorable;

	public string eventText;

	public string eventTitle;

	public List<string> itemsOrLevelToGenerate;

	public bool isTextEvent;

	public bool giveBrainsSlug;

	public int numberOfOptions;

	public bool isGetItem;

	public int getItemOption;

	public bool isGenerateRandomCrewman;

	public int generateCrewmanOption;

	public bool isUnique;

	public int amountToDamage;

	public bool isDamagePlayer;

	public int damagePlayerOption;

	public bool isLevel;

	public string thingToGenerate;

	public int generateOption;

	public bool generateEncounter;

	public int encounterOption;

	public bool isLeave;

	public int leaveOPtion;

	public bool isExplore;

	public int exploreOPtion;

	public bool isNOthing;

	public int nothingOption;

	public bool isGetMoney;

	public int moneyOption;

	public bool isKillCrewman;

	public int killCrewOption;

	public bool effectRandomCrewman;

	public int crewmanToEffect;

	public bool isGiveSick;

	public int sickOPtion;

	public bool isGiveCondition;

	public int conditionOption;

	public ShipConditions condition;

	public bool isGivePLAYERCondition;

	public int conditionPLAYEROption;

	public StatusCondition conditionPLAYER;

	public bool addsShip;

	public int addSHipOption;

	public bool isWormhole;

	public int wormholeOption;

	public bool leakLeadShip;

	public int leakLeadShipOption;

	public bool scrambles;

	public int scrambleOption;

	public bool swapsGenders;

	public int swapGenderOption;

	public bool killsHair;

	public int killHairOption;

	public bool generatesPlanetEnemies;

	public int planetEnemyOPtion;

	public bool isFlipScreen;

	public int screenFlipOption;

	public CommData comms;

	public bool hasComms;

	public CRevent()
	{
		// Builds a name such as 4821-70355-12 from three integer draws (0 to 9999, 0 to 99999, 0
		// to 9999, upper bounds excluded); nothing checks it against other names, and
		// setAsExplorable replaces it.
		this.eventSaveName = string.Concat(new object[]
		{
			UnityEngine.Random.Range(0, 10000),
			"-",
			UnityEngine.Random.Range(0, 100000),
			"-",
			UnityEngine.Random.Range(0, 10000)
		});
	}

	public string getAfterEventForInt(int i)
	{
		// Only 1, 2 and 3 map to text; 0, negatives and anything above 3 return an empty string
		// rather than failing.
		if (i == 1)
		{
			return this.afterText1;
		}
		if (i == 2)
		{
			return this.afterText2;
		}
		if (i == 3)
		{
			return this.afterText3;
		}
		return string.Empty;
	}

	public void completed()
	{
		this.complete = true;
	}

	public void UnknownSound()
	{
		this.soundString = "event_unknown";
	}

	public void GoodSound()
	{
		this.soundString = "event_good";
	}

	public void BadSound()
	{
		this.soundString = "event_bad";
	}

	public void DeadSound()
	{
		this.soundString = "event_dead";
	}

	public void MysteriousSound()
	{
		this.soundString = "event_mysterious";
	}

	public void NemesisSound()
	{
		this.soundString = "event_nemesis";
	}

	public bool isComplete()
	{
		return this.complete;
	}

	public bool isEnemyEvent()
	{
		return this.enemyEvent;
	}

	public bool isExplorable()
	{
		return this.explorable;
	}

	public void setAsEnemyEvent(List<string> str, bool hostile)
	{
		// Keeps the caller's list reference itself, so later edits to that list show up in this
		// event.
		this.isHostile = hostile;
		this.enemyEvent = true;
		this.itemsOrLevelToGenerate = str;
	}

	public void setAsExplorable(string eventName, string description, string level, string saveName)
	{
		// Here the random name from the constructor is discarded in favour of the given one.
		this.eventSaveName = saveName;
		this.explorable = true;
		this.eventTitle = eventName;
		this.eventText = description;
		// A fresh list is made on each call, so earlier contents are dropped and it ends with
		// exactly one entry.
		this.itemsOrLevelToGenerate = new List<string>();
		this.itemsOrLevelToGenerate.Add(level);
	}
}
