/*
 * A crew member actor. It keeps five skill levels with their experience, three needs that decay
 * over time (hunger, sleep, boredom), traits, upgrades and a waypoint path, and it drives its own
 * animation, selection display and speech bubbles. update() is the per-frame entry point. It
 * refreshes target markers, promotes skills through checkEXPUP, copies trait modifiers onto actor
 * fields, decays needs, applies gravity and movement, and finally calls animate. Callers move a
 * crewman by filling the path list (setADestination, addPathPoint) and setting needsPath.
 * checkIfPointPassed pops reached points, and missedPointClearPath recovers when a point cannot be
 * reached. Station work sets itemToUse and isUsingStation, and clearUsing resets both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Crewmen : CRactor
{
	public float needsSearch;

	public bool dontTalk;

	public float prevAlpha;

	public SelectedOptions boarddisembark;

	public bool wasReset;

	public bool hasMoveCommand;

	public Target targetSprite;

	public float boarded;

	/// <summary>
	/// Pathfinding result handed to AStar.RemovePath and nulled when missedPointClearPath gives up
	/// on the current route.
	/// </summary>
	public AStar lastPath;

	public List<string> clickSound;

	public int unhappinessrating;

	public bool noStationUse;

	public bool blinks;

	public bool doubleFireDamage;

	public bool halfFireDamage;

	public bool noAir;

	public FDrawingSprite pathsprite;

	public float lootSpeed;

	private CrewIcon icon;

	public float sickCounter;

	public bool lowHealth;

	public Vector2 offShipPosition;

	public bool crazyMode;

	/// <summary>
	/// Index into ShipManager.getShipByIndex. Set by setCurrentShip, or by loadSavedFleetIndex when
	/// restoring without reparenting.
	/// </summary>
	private int currentShip;

	public string currentSHipName;

	public bool cantFindPath;

	public bool rolledForLife;

	public bool goAndHarvest;

	public bool previousWasHarvest;

	public bool previousWasGuard;

	public bool deathGasp;

	public string disembarkResponse;

	public string boardResponse;

	protected List<string> healed;

	protected List<string> reponsesHurt;

	protected List<string> responsesCommanded;

	protected List<string> responsesEquipped;

	protected List<string> responsesStuck;

	protected List<string> responsesFull;

	private CrewmanUpgradeManager upgrades;

	/// <summary>
	/// Counts frames in which checkIfPointPassed sees the crewman on the ceiling while still moving
	/// upward. Above 11, the next waypoint is treated as vertically unreachable. It is reset to 0
	/// whenever a point is passed or the path is cleared.
	/// </summary>
	public int hitCeilingCounter;

	/// <summary>
	/// Shown above the head only on a planet. Its element is switched among the three atlas
	/// elements loaded in setGraphics (harvest, guard, attack).
	/// </summary>
	private FSprite actionIcon;

	private FAtlasElement harvestElement;

	private FAtlasElement guardElement;

	private FAtlasElement attackElement;

	/// <summary>
	/// 0 to 3, derived by CalculateRank from the highest skill level and mapped to rankString by
	/// SetRank.
	/// </summary>
	public int rank;

	private Emoticon emote;

	public bool frowny;

	public bool showRightClick;

	public bool showLeftClick;

	public string firstName;

	public string lastName;

	public bool isMale;

	public bool isFemale;

	public string skinColor;

	public bool didHit;

	public bool needsPath;

	public bool workingOnPath;

	public bool standIdle;

	public bool isReparing;

	public bool isUsingStation;

	public bool isUsingSpecial;

	private int roomNo;

	protected int scanLevel;

	protected int tacticalLevel;

	protected int navigationLevel;

	protected int engineeringLevel;

	protected int repairLevel;

	/// <summary>
	/// Set only when Tactical levels up in checkEXPUP. Read through leveled() and reset by
	/// clearedLeveled().
	/// </summary>
	private bool leveledUP;

	/// <summary>
	/// Experience per skill. A skill rises one level when its experience reaches level + 1, and the
	/// experience then restarts at 0, so level 0 needs 1 point and level 4 needs 5.
	/// </summary>
	public float scanEXP;

	public float tactEXP;

	public float navEXP;

	public float engEXP;

	public float repEXP;

	public int cost = 200;

	public bool isCaptain;

	public int index;

	/// <summary>
	/// When true, update skips updateNeeds, so hunger, sleep and boredom stop decaying.
	/// </summary>
	public bool pauseNeeds;

	/// <summary>
	/// Guard flags so that the hungry, sleepy and bored status conditions are each added only once.
	/// They are cleared by feed, sleeping and entertain.
	/// </summary>
	private bool hungry;

	public bool angry;

	private bool sleepy;

	private bool boredy;

	private TraitManager traits;

	public string graveString = "grave";

	public bool cannotDisembark;

	/// <summary>
	/// 99 until rollForPersonalityType picks 0 to 3. Type 1 widens the anger and talking roll
	/// windows, type 2 the random-station window, and type 3 shortens the wandering wait.
	/// </summary>
	public int personalityType = 99;

	public bool wantsToTalk;

	public int elevatorStatus;

	public string elevatorID;

	/// <summary>
	/// Countdown before the next chance at a random remark in update. It drains by a random 0.001
	/// to 0.1 per scaled second, about 0.05 on average, so a full 30 lasts roughly 600 scaled
	/// seconds.
	/// </summary>
	private float commentaryCounter = 30f;

	public bool commanded;

	/// <summary>
	/// Drains at 0.1 per scaled second while sick. Each time it reaches 0 it deals 1 damage and
	/// refills from sickHitCountOG, so the default 12 gives one hit about every 120 scaled seconds.
	/// </summary>
	public float sickHitcounter = 12f;

	public float sickHitCountOG = 12f;

	public int armor;

	public float cpopcool = 3.5f;

	public float cpopcoolog = 3.5f;

	/// <summary>
	/// Inventory capacity checked by addItemToInventory. With the default 1, a second item is
	/// refused with a speech line.
	/// </summary>
	public int maxItems = 1;

	/// <summary>
	/// Read by missedPointClearPath. Above 0, the crewman re-paths to its original final
	/// destination after a miss. At 0 or below, it stays where it is and says a line.
	/// </summary>
	public int pathAttempts = 3;

	public string sound = string.Empty;

	public bool canLevelUp = true;

	public bool canBeCaptain = true;

	/// <summary>
	/// Starts at a value rank can never take, so the first update always runs CalculateRank and
	/// SetRank.
	/// </summary>
	private int previousRank = 999;

	public string rankString = "Novice";

	/// <summary>
	/// Drains only while all three needs are at or below 10. When it reaches 0 a frown emote is
	/// shown and it restarts at 29.
	/// </summary>
	private float frownCooldown = 45f;

	public string hairColor = string.Empty;

	/// <summary>
	/// Waypoints in travel order. Index 0 is the point currently being approached.
	/// </summary>
	private List<Vector2> path = new List<Vector2>();

	public float oxygen = 100f;

	/// <summary>
	/// Path markers shown only while the crewman is selected. The first one is removed each time a
	/// waypoint is passed, so markers stay aligned with the remaining points.
	/// </summary>
	private List<CRobject> tempSprites = new List<CRobject>();

	/// <summary>
	/// Current need values and their maxima. updateNeeds drains each need by 0.008 per scaled
	/// second, so from full, hunger (60) empties after 7500 scaled seconds, sleep (120) after 15000
	/// and boredom (80) after 10000.
	/// </summary>
	protected float hunger = 60f;

	protected float hungerOrig = 60f;

	protected float sleep = 120f;

	protected float sleepOrig = 120f;

	protected float bored = 80f;

	protected float boredOrig = 80f;

	public bool canBeClicked = true;

	/// <summary>
	/// Creates the response lists empty, so the response methods stay silent until
	/// SetupGenericResponses fills them. miscFloat, the wandering countdown used by
	/// handleWandering, starts at an integer from 15 to 29, because Random.Range with int arguments
	/// excludes the upper bound.
	/// </summary>
	public Crewmen()
	{
		items = new List<CRInventoryItem>();
		hoverInfo = "crewman";
		miscFloat = UnityEngine.Random.Range(15, 30);
		upgrades = new CrewmanUpgradeManager();
		traits = new TraitManager();
		reponsesHurt = new List<string>();
		responsesCommanded = new List<string>();
		responsesEquipped = new List<string>();
		responsesStuck = new List<string>();
		responsesFull = new List<string>();
		responsesRandom = new List<string>();
		dyadjust = new List<PopMod>();
	}

	public void SetTarget(CRobject ob, bool hostile)
	{
		// Any previous marker is detached first, so at most one target marker exists. It is lime
		// for friendly targets and red for hostile ones.
		if (targetSprite != null)
		{
			targetSprite.RemoveAllChildren();
			targetSprite.RemoveFromContainer();
			targetSprite = null;
		}
		Color color = HexToColor(DBlime());
		if (hostile)
		{
			color = HexToColor(DBred());
		}
		targetSprite = new Target(ob, ob.width, ob.height, color);
	}

	public bool Arsonist()
	{
		return traits.Arsonist();
	}

	public bool IsDiplomat()
	{
		return traits.IsDiplomat();
	}

	public bool Explodes()
	{
		return traits.ExplodesONdeath();
	}

	public bool IsMedic()
	{
		return traits.IsMedic();
	}

	public float GetExtraHP()
	{
		return extraHP;
	}

	public bool IsGluttion()
	{
		return traits.IsGlutton();
	}

	public bool IsSolvezo()
	{
		return traits.IsSolvezo();
	}

	public void EquipResponse()
	{
		// Range(0, 100) yields 0 to 99, so matching 5 or 6 gives a 2% chance of a remark.
		int roll = UnityEngine.Random.Range(0, 100);
		if ((roll == 5 || roll == 6) && responsesEquipped != null && responsesEquipped.Count > 0)
		{
			newMessage(responsesEquipped[UnityEngine.Random.Range(0, responsesEquipped.Count)]);
		}
	}

	public bool Inspires()
	{
		return traits.inspires;
	}

	public bool IsNinja()
	{
		return traits.IsNinja();
	}

	public List<CrewmanUpgrade> GetAllUpgrades()
	{
		return upgrades.GetAllUpgrades();
	}

	public bool IsPugilist()
	{
		return traits.IsPugilist();
	}

	public bool IsHipster()
	{
		return traits.IsHipster();
	}

	public void SetupGenericResponses()
	{
		reponsesHurt.Add("Owch");
		reponsesHurt.Add("That hurt");
		reponsesHurt.Add("Hah!");
		responsesCommanded.Add("On my way");
		responsesCommanded.Add("Moving");
		responsesCommanded.Add("Ok");
		responsesEquipped.Add("Nice!");
		responsesEquipped.Add("Fits perfect");
		responsesEquipped.Add("Equipped");
		responsesStuck.Add("Whoops");
		responsesStuck.Add("Darn");
		responsesStuck.Add("Missed it");
		responsesFull.Add("I'm already carrying something");
		responsesFull.Add("I need to drop off what I have first");
		responsesFull.Add("I'm carrying too much");
		responsesRandom.Add("I'm not crazy you're crazy");
		responsesRandom.Add("Would you look at that");
		responsesRandom.Add("I like space");
		responsesRandom.Add("Hm");
	}

	public void FullInvResponse()
	{
		if (responsesFull.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, responsesFull.Count);
			newMessage(responsesFull[index]);
		}
	}

	public void CommandedResponse()
	{
		if (responsesCommanded.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, responsesCommanded.Count);
			newMessage(responsesCommanded[index]);
		}
	}

	public bool stealCoin()
	{
		// The trait chance is read as a percentage. With 25, rolls 0 to 24 succeed, which is 25 in
		// 100. Zero or negative values return false without rolling.
		if (traits.GetChanceToTakeMoney() <= 0f)
		{
			return false;
		}
		if (UnityEngine.Random.Range(0, 100) < traits.GetChanceToTakeMoney())
		{
			return true;
		}
		return false;
	}

	public void addBrainSlug()
	{
		// Only the listed races get the sprite segment. For any other race the call does nothing.
		if (race == "human" || race == "anoa" || race == "suna" || race == "kaidun" || race == "kursha")
		{
			brainSlug = new CrewSpriteSegment();
			brainSlug.colorName = "brainslug";
			CrewGenerator.generateSpecificHelmetToSpriteSegement(brainSlug, race);
			AddChild(brainSlug);
			brainSlug.sortZ = 5f;
		}
	}

	public void addKrill()
	{
		// Equips a Krill weapon whose ammo mirrors hunger: maxAmmo is the hunger maximum and
		// currentAmmo the current hunger. UpdateKrill keeps them in step every frame.
		krill = new CrewSpriteSegment();
		krill.colorName = "krill";
		CrewGenerator.generateSpecificShirtToSpriteSegement(krill, race);
		AddChild(krill);
		krill.sortZ = 6f;
		swapGun(new Krill());
		getGun().maxAmmo = hungerOrig;
		getGun().currentAmmo = hunger;
	}

	public bool likesDeath()
	{
		return traits.likesdeath();
	}

	public float chanceToSurvive()
	{
		return traits.chanceToLive;
	}

	public void addTempSprite(CRobject ob)
	{
		tempSprites.Add(ob);
	}

	/// <summary>
	/// Declared with new, so it runs only when called through a Crewmen reference, not through the
	/// base type.
	/// </summary>
	public new void kill()
	{
		health = 0f;
		dead = true;
	}

	public void addItemToInventory(CRInventoryItem item)
	{
		// Null items, or items with an empty save name or sprite name, are rejected with only a
		// debug log.
		if (item == null || item.saveName == string.Empty || item.getSpriteString() == string.Empty)
		{
			Debug.Log("nothing!");
		}
		else
		{
			if (items == null)
			{
				items = new List<CRInventoryItem>();
			}
			// Each accepted item also adds an "item" status condition whose huge cooldown keeps
			// its icon up indefinitely.
			if (items.Count < maxItems)
			{
				items.Add(item);
				StatusCondition statusCondition = new StatusCondition();
				statusCondition.name = "item";
				statusCondition.cooldown = 1E+10f;
				statusCondition.iconString = "hasitemicon";
				AddCondition(statusCondition);
			}
			else
			{
				newMessage("I'm carrying too much.");
			}
		}
	}

	public int getExtraCoins()
	{
		return traits.getExtraCoins();
	}

	public float chanceTOMisfire()
	{
		return traits.misfireChance;
	}

	public new void moveByYspeed()
	{
		desiredPosition.y += yspeed;
	}

	public void setPlanetOptions()
	{
		// Rebuilds the planet menu in the order gather, guard, return. handleSelectedOPtions
		// reacts to these through their isGather, isGuard and isReturn flags.
		options.clearOptions();
		SELoption sELoption = new SELoption();
		sELoption.setAsGather();
		options.addOption(sELoption);
		SELoption sELoption2 = new SELoption();
		sELoption2.setAsGuard();
		options.addOption(sELoption2);
		SELoption sELoption3 = new SELoption();
		sELoption3.setAsReturn();
		options.addOption(sELoption3);
	}

	public new void addTrait(Trait t)
	{
		// Traits are unique by name, so adding one whose name is already present does nothing.
		for (int i = 0; i < traits.getAllTraits().Count; i++)
		{
			if (traits.getAllTraits()[i].name == t.name)
			{
				return;
			}
		}
		traits.addTrait(t);
		// extraHP is recomputed from scratch (upgrade HP boost plus trait HP adjustment) rather
		// than incremented, so repeated calls cannot double count.
		extraHP = upgrades.GetHpBoost() + traits.HPadjustment;
		if (t.blueMyself)
		{
			BlueMyself();
		}
		// The on-screen notice and alert appear only when CrewmenManager can find this crewman by
		// id. The wording depends on whether the crew is on a planet.
		if (CrewmenManager.getCrewmanById(id) != null)
		{
			TextFX child = new TextFX("+trait", Vector2.zero, Color.yellow);
			AddChild(child);
			SpecialFX.runTextEffect(child);
			if (CrewmenManager.onPlanet)
			{
				TextAlertManager.newHUDdetailstring(firstName + " " + lastName + " gained the trait " + t.name + ". You can view traits when you return to space.");
			}
			else
			{
				TextAlertManager.newSingleStringAlert(firstName + " " + lastName + " gained the trait " + t.name + ". You can view traits from thew crew file screen");
			}
		}
	}

	public void addUpgrade(CrewmanUpgrade t)
	{
		// At most four upgrades are held. Further calls are ignored.
		if (upgrades.GetAllUpgrades().Count >= 4)
		{
			return;
		}
		// Carries shield health across the rebuild. The old shield's health is kept if one
		// existed, otherwise a new shield starts at 10. The shield is recreated only if the
		// upgrade set still includes one.
		float health = 10f;
		if (shield != null)
		{
			health = shield.health;
			shield.Clear();
			shield = null;
		}
		extraHP = 0f;
		upgrades.addUpgrade(t);
		extraHP = upgrades.GetHpBoost() + traits.HPadjustment;
		if (upgrades.HasShield())
		{
			shield = new PersonalShield();
			shield.health = health;
		}
		if (CrewmenManager.getCrewmanById(id) != null)
		{
			TextFX child = new TextFX("+upgrade", Vector2.zero, Color.yellow);
			AddChild(child);
			SpecialFX.runTextEffect(child);
			if (CrewmenManager.onPlanet)
			{
				TextAlertManager.newHUDdetailstring(firstName + " " + lastName + " gained the upgrade " + t.name);
			}
			else
			{
				TextAlertManager.newSingleStringAlert(firstName + " " + lastName + " gained the upgrade " + t.name);
			}
		}
	}

	public int getPathCount()
	{
		return path.Count;
	}

	public void addPathPoint(Vector2 v)
	{
		path.Add(v);
	}

	public void clearPath()
	{
		path.Clear();
	}

	public void removePathPointAtIndex(int i)
	{
		path.RemoveAt(i);
	}

	/// <summary>
	/// Out-of-range indexes at or past the end return Vector2.zero instead of throwing.
	/// </summary>
	public Vector2 getPathVectFromIndex(int i)
	{
		if (i < path.Count)
		{
			return path[i];
		}
		return Vector2.zero;
	}

	public void setCurrentShip(Ship ship, int index)
	{
		// When moving to a different ship while using a station, frees that station on the old
		// ship before switching, so it is not left claimed.
		if (ship != ShipManager.getShipByIndex(getCurrentShipIndex()) && inUse)
		{
			Ship shipByIndex = ShipManager.getShipByIndex(getCurrentShipIndex());
			if (shipByIndex != null)
			{
				Stations stationById = shipByIndex.GetStationById(itemToUse);
				if (stationById != null)
				{
					stationById.clearUser();
				}
				clearUsing();
			}
		}
		currentShip = index;
		currentSHipName = ship.shipName;
		// Reparents onto the ship map and drops the crewman at a random spot only if it is not
		// already on that map. Otherwise its position is kept.
		if (container == null || container != ship.map)
		{
			ship.map.AddChild(this);
			sortZ = 6f;
			setTotallyAtPosition(ship.getRandomSpotOnShip());
		}
	}

	public int getCurrentShipIndex()
	{
		return currentShip;
	}

	public void loadSavedFleetIndex(int i)
	{
		currentShip = i;
	}

	public void ManuallyMoveHealthbarToBottom()
	{
		// Puts the bar just under the sprite. With height 32 and bar height 4, y = -16 - 1 - 2 =
		// -19.
		healthbar.y = 0f - height / 2f - 1f - healthbar.height / 2f;
		healthbar.x += 1f;
	}

	public void addHealthBar()
	{
		// Always discards any existing bar and builds a fresh one above the head at 17 plus half
		// the bar height.
		if (healthbar != null)
		{
			healthbar.RemoveAllChildren();
			healthbar.RemoveFromContainer();
			healthbar = null;
		}
		if (healthbar == null)
		{
			healthbar = new CRobject();
			healthbar.setSprite("friendlyhp10");
			healthbar.y = 17f + healthbar.height / 2f;
			AddChild(healthbar);
		}
	}

	public bool leveled()
	{
		return leveledUP;
	}

	public void clearedLeveled()
	{
		leveledUP = false;
	}

	/// <summary>
	/// Each skill is checked on its own, so several can level in one call but each rises at most
	/// one level per call. Experience resets to 0 rather than carrying the surplus. For example,
	/// engEXP 3.2 at level 2 becomes level 3 with 0 experience.
	/// </summary>
	public void checkEXPUP()
	{
		int inspireRoll = 9999;
		if (engEXP >= engineeringLevel + 1)
		{
			engEXP = 0f;
			engineeringLevel++;
			TextAlertManager.newSingleStringAlert(firstName + " " + lastName + " Leveled up Engineering to " + engineeringLevel);
			FXObject fXObject = new FXObject();
			fXObject.callLevelUpEffect();
			LevelUpFlash();
			AddChild(fXObject);
			SpecialFX.runSpecialEffect(fXObject);
			TextFX textFX = new TextFX("+Engineering", Vector2.zero, Color.black);
			AddChild(textFX);
			SpecialFX.runTextEffect(textFX);
			CalculateRank();
			inspireRoll = UnityEngine.Random.Range(0, 1000);
			// A level change alters station performance, so the modifier of the station in use is
			// refreshed, with okToPassBonus deciding whether the bonus applies.
			if (inUse)
			{
				Stations stationById = ShipManager.getShipByIndex(currentShip).GetStationById(itemToUse);
				if (stationById != null)
				{
					CrewmenManager.SetUserModifier(stationById, this, okToPassBonus());
				}
			}
		}
		if (scanEXP >= scanLevel + 1)
		{
			scanEXP = 0f;
			scanLevel++;
			TextAlertManager.newSingleStringAlert(firstName + " " + lastName + " Leveled up Scanning to " + scanLevel);
			FXObject fXObject2 = new FXObject();
			fXObject2.callLevelUpEffect();
			AddChild(fXObject2);
			LevelUpFlash();
			SpecialFX.runSpecialEffect(fXObject2);
			TextFX textFX2 = new TextFX("+Scan", Vector2.zero, Color.black);
			AddChild(textFX2);
			SpecialFX.runTextEffect(textFX2);
			CalculateRank();
			inspireRoll = UnityEngine.Random.Range(0, 1000);
			if (inUse)
			{
				Stations stationById2 = ShipManager.getShipByIndex(currentShip).GetStationById(itemToUse);
				if (stationById2 != null)
				{
					CrewmenManager.SetUserModifier(stationById2, this, okToPassBonus());
				}
			}
		}
		if (navEXP >= navigationLevel + 1)
		{
			navEXP = 0f;
			navigationLevel++;
			TextAlertManager.newSingleStringAlert(firstName + " " + lastName + " Leveled up Navigation to " + navigationLevel);
			FXObject fXObject3 = new FXObject();
			fXObject3.callLevelUpEffect();
			LevelUpFlash();
			AddChild(fXObject3);
			SpecialFX.runSpecialEffect(fXObject3);
			TextFX textFX3 = new TextFX("+Navigation", Vector2.zero, Color.black);
			AddChild(textFX3);
			SpecialFX.runTextEffect(textFX3);
			CalculateRank();
			inspireRoll = UnityEngine.Random.Range(0, 1000);
			CRSoundManager.playSoundEffect("levelup1");
			CRSoundManager.playSoundEffect("levelup2");
			if (inUse)
			{
				Stations stationById3 = ShipManager.getShipByIndex(currentShip).GetStationById(itemToUse);
				if (stationById3 != null)
				{
					CrewmenManager.SetUserModifier(stationById3, this, okToPassBonus());
				}
			}
		}
		if (tactEXP >= tacticalLevel + 1)
		{
			tactEXP = 0f;
			tacticalLevel++;
			TextAlertManager.newSingleStringAlert(firstName + " " + lastName + " Leveled up Tactical to " + tacticalLevel);
			leveledUP = true;
			LevelUpFlash();
			TextFX textFX4 = new TextFX("+Tactical", Vector2.zero, Color.black);
			AddChild(textFX4);
			SpecialFX.runTextEffect(textFX4);
			CalculateRank();
			inspireRoll = UnityEngine.Random.Range(0, 1000);
			if (inUse)
			{
				Stations stationById4 = ShipManager.getShipByIndex(currentShip).GetStationById(itemToUse);
				if (stationById4 != null)
				{
					CrewmenManager.SetUserModifier(stationById4, this, okToPassBonus());
				}
			}
		}
		if (repEXP >= repairLevel + 1)
		{
			repEXP = 0f;
			repairLevel++;
			TextAlertManager.newSingleStringAlert(firstName + " " + lastName + " Leveled up Repair to " + repairLevel);
			FXObject fXObject4 = new FXObject();
			fXObject4.callLevelUpEffect();
			LevelUpFlash();
			AddChild(fXObject4);
			SpecialFX.runSpecialEffect(fXObject4);
			TextFX textFX5 = new TextFX("+Repair", Vector2.zero, Color.black);
			AddChild(textFX5);
			SpecialFX.runTextEffect(textFX5);
			CalculateRank();
			inspireRoll = UnityEngine.Random.Range(0, 1000);
		}
		if (inspireRoll == 1986)
		{
			addTrait(new Trait_inspires());
		}
	}

	public void usingAStationGetExp(Stations station, bool inspired)
	{
		// Per-second gain is a base of 0.02 (0.05 when repairing), plus a bonus, plus the trait
		// modifier, plus tempEXP × 0.1 × modspeed. Only the temp term is scaled by modspeed. The
		// sum is multiplied by deltaTime and halved during planet fast-forward. With no modifiers,
		// level 0 needs 50 seconds to reach 1 point, and level 4 needs 250 seconds for 5.
		int expDivisor = 1;
		if (CrewmenManager.onPlanet && PUFastForward.FastForward())
		{
			expDivisor = 2;
		}
		if (!PauseManager.tacticalPause)
		{
			float bonusRate = 0f;
			if (inspired)
			{
				bonusRate = 0.001f;
			}
			// The combat bonus replaces the inspired bonus instead of adding to it.
			if (CombatManager.inCombat && !EnemyShipManager.HasVictory())
			{
				bonusRate = 0.002f;
			}
			// Checked after the bonus is chosen but before any experience is added, so a crewman
			// that cannot level gains nothing.
			if (!canLevelUp)
			{
				return;
			}
			// A station under repair always feeds repair experience, whatever kind of station it
			// is.
			if (!station.isBeingRepaired)
			{
				if (station.isEngineering)
				{
					// takeTempEXPmod consumes the temporary modifier, so it boosts only the first
					// gain after it is set.
					engEXP += (0.02f + bonusRate + traits.getEXPmodifier() + takeTempEXPmod() * 0.1f * SettingsManager.modspeed) * Time.deltaTime / expDivisor;
				}
				else if (station.isTactical)
				{
					tactEXP += (0.02f + bonusRate + traits.getEXPmodifier() + takeTempEXPmod() * 0.1f * SettingsManager.modspeed) * Time.deltaTime / expDivisor;
					if (CombatManager.inCombat && EnemyShipManager.HasVictory() && tactEXP % 2f == 0f)
					{
						int tacticianRoll = UnityEngine.Random.Range(0, 1000);
						if (tacticianRoll == 7)
						{
							addTrait(new Trait_Tactician());
						}
					}
				}
				else if (station.isScanner)
				{
					scanEXP += (0.02f + bonusRate + traits.getEXPmodifier() + takeTempEXPmod() * 0.1f * SettingsManager.modspeed) * Time.deltaTime / expDivisor;
				}
				else if (station.isNavigation)
				{
					navEXP += (0.02f + bonusRate + traits.getEXPmodifier() + takeTempEXPmod() * 0.1f * SettingsManager.modspeed) * Time.deltaTime / expDivisor;
				}
			}
			else
			{
				repEXP += (0.05f + bonusRate + traits.getEXPmodifier() + takeTempEXPmod() * 0.1f * SettingsManager.modspeed) * Time.deltaTime / expDivisor;
			}
		}
	}

	/// <summary>
	/// Parameters come in the order nav, eng, scan, tact, which is not the order the fields are
	/// assigned. Repair is set separately through SetRepLevel.
	/// </summary>
	public void setStats(int nav, int eng, int scan, int tact)
	{
		engineeringLevel = eng;
		navigationLevel = nav;
		scanLevel = scan;
		tacticalLevel = tact;
	}

	public void SetRepLevel(int rep)
	{
		repairLevel = rep;
	}

	public int getScannerLevel()
	{
		return scanLevel;
	}

	public int getNavigationLevel()
	{
		return navigationLevel;
	}

	public int getEngineeringLevel()
	{
		return engineeringLevel;
	}

	public int getTacticalLevel()
	{
		return tacticalLevel;
	}

	public int getRepairLevel()
	{
		return repairLevel;
	}

	public float getRepairMod()
	{
		return traits.GetRepairModifier();
	}

	public void upateRoomNo(int room)
	{
		if (roomNo != room)
		{
			roomNo = room;
		}
	}

	public int roomNumber()
	{
		return roomNo;
	}

	public void animate()
	{
		// Animation advances only while not paused. The selection, low-health and action-icon code
		// after this block still runs during a pause.
		if (!PauseManager.tacticalPause)
		{
			bool attacking = isAttacking;
			// A guard holding a gun that does not use a punch animation is drawn as attacking, and
			// its gun is forced visible.
			if (guard && !attacking && getGun() != null && !getGun().requiresPunchAnimation)
			{
				attacking = true;
				if (!getGun().isVisible)
				{
					getGun().isVisible = true;
				}
			}
			if (getHealth() > 0f)
			{
				if (!inUse)
				{
					if (!onLadder)
					{
						// A pending punch overrides every other pose and ends the method early,
						// skipping the selection and icon updates for this frame.
						if (pleasePunch)
						{
							punchAnim();
							currentAnimation = 6;
							return;
						}
						// Anger is cleared only once the head, or the single sprite, is already
						// tinted red.
						if (!pleasePunch && angry)
						{
							if (!isSingleSprite)
							{
								if (head.currentColor() == Color.red)
								{
									angry = false;
									head.setColor(Color.white);
								}
							}
							else if (currentColor() == Color.red)
							{
								angry = false;
								setColor(Color.white);
							}
						}
						if (xspeed != 0f && onGround)
						{
							if (!attacking || getGun() == null || getGun().requiresPunchAnimation)
							{
								if (!isSingleSprite && head.y != 0f)
								{
									resetYAnimValues();
								}
								// Whenever half the knockback exceeds the walking speed, the jump
								// pose is used instead of the run pose. The same test recurs in
								// each branch below.
								if (Mathf.Abs(knockX / 2f) > Mathf.Abs(xspeed))
								{
									jumpAnim();
								}
								else if (Mathf.Abs(knockX / 2f) > Mathf.Abs(xspeed))
								{
									jumpAnim();
								}
								else
								{
									runanim();
								}
								// currentAnimation codes as used here: 1 standing, 2 airborne, 3
								// running, 4 standing while attacking, 5 running while shooting, 6
								// punching or climbing, 999 shooting while standing.
								currentAnimation = 3;
							}
							else
							{
								if (!isSingleSprite && head.y != 0f)
								{
									resetYAnimValues();
								}
								currentAnimation = 5;
								if (Mathf.Abs(knockX / 2f) > Mathf.Abs(xspeed))
								{
									jumpAnim();
								}
								else
								{
									runshootanim();
								}
							}
						}
						if (!onGround && yspeed != 0f && currentAnimation != 2)
						{
							if (!isSingleSprite && head.y != 0f)
							{
								resetYAnimValues();
							}
							jumpAnim();
							currentAnimation = 2;
						}
						if (currentAnimation == 1 && !attacking)
						{
							if (Mathf.Abs(knockX / 2f) > Mathf.Abs(xspeed))
							{
								jumpAnim();
							}
							else
							{
								idleAnimate();
								standanim();
							}
						}
						else if (xspeed == 0f && onGround && !attacking && currentAnimation != 1)
						{
							if (Mathf.Abs(knockX / 2f) > Mathf.Abs(xspeed))
							{
								jumpAnim();
							}
							else
							{
								isMoving = false;
								standanim();
								currentAnimation = 1;
							}
						}
						else if (xspeed == 0f && onGround && attacking)
						{
							if (head != null && head.y != 0f)
							{
								resetYAnimValues();
							}
							currentAnimation = 4;
							// For guns that hide between shots (hideCooldownOG > 0), the shooting
							// pose is used only while the gun is visible; otherwise the plain
							// standing pose is used.
							if (getGun() != null && getGun().hideCooldownOG > 0f)
							{
								if (getGun().hideCooldown > 0f)
								{
									if (getGun().isVisible)
									{
										if (Mathf.Abs(knockX / 2f) > Mathf.Abs(xspeed))
										{
											jumpAnim();
										}
										else
										{
											currentAnimation = 999;
											standshootanim();
										}
									}
									else if (Mathf.Abs(knockX / 2f) > Mathf.Abs(xspeed))
									{
										jumpAnim();
									}
									else
									{
										standanim();
									}
								}
								else if (getGun().isVisible)
								{
									if (Mathf.Abs(knockX / 2f) > Mathf.Abs(xspeed))
									{
										jumpAnim();
									}
									else
									{
										currentAnimation = 999;
										standshootanim();
									}
								}
								else if (Mathf.Abs(knockX / 2f) > Mathf.Abs(xspeed))
								{
									jumpAnim();
								}
								else
								{
									standanim();
								}
							}
							else if (Mathf.Abs(knockX / 2f) > Mathf.Abs(xspeed))
							{
								jumpAnim();
							}
							else
							{
								standshootanim();
							}
						}
					}
					else
					{
						if (head != null && head.y != 0f)
						{
							resetYAnimValues();
						}
						climbAnim();
					}
				}
				else
				{
					// Crewmen at a station play the use animation unless they are talking. Crazy
					// mode calls it three times per frame.
					if (!wantsToTalk)
					{
						useAnim();
						if (crazyMode)
						{
							useAnim();
							useAnim();
						}
					}
				}
			}
		}
		// When neither click hint is active, the selector follows isSelected, but a selector
		// tinted red is left visible even when deselected.
		if ((!showRightClick && !showLeftClick) ? true : false)
		{
			if (isSelected)
			{
				selectSprite.isVisible = true;
				selectSprite.animate();
				if (!selectSprite.isVisible)
				{
					selectSprite.isVisible = true;
				}
			}
			else if (!isSelected && selectSprite.isVisible && selectSprite.currentColor() != Color.red)
			{
				selectSprite.isVisible = false;
			}
		}
		else
		{
			// Selecting the crewman cancels both click hints.
			if (isSelected)
			{
				showRightClick = false;
				showLeftClick = false;
			}
			if (showRightClick)
			{
				if (!selectSprite.isVisible)
				{
					selectSprite.isVisible = true;
				}
				selectSprite.ShowRightClicks();
			}
			else if (showLeftClick)
			{
				if (!selectSprite.isVisible)
				{
					selectSprite.isVisible = true;
				}
				selectSprite.ShowLeftClick();
			}
		}
		// The low-HP condition is added once health falls under a tenth of maximum (below 10 for
		// 100 max HP). On recovery its cooldown is set to 1 so the condition runs out instead of
		// being removed directly.
		if (!lowHealth && getHealth() < GetHpOriginal() / 10f)
		{
			StatusCondition statusCondition = new StatusCondition();
			statusCondition.name = "lowhp";
			statusCondition.cooldown = 1E+10f;
			statusCondition.iconString = "lowhp";
			AddCondition(statusCondition);
			lowHealth = true;
		}
		else if (lowHealth && getHealth() >= GetHpOriginal() / 10f && conditions.Count > 0)
		{
			lowHealth = false;
			foreach (StatusCondition condition in conditions)
			{
				if (condition.name == "lowhp")
				{
					condition.cooldown = 1f;
				}
			}
		}
		if (!CrewmenManager.onPlanet)
		{
			return;
		}
		// Attacking takes priority over the guard and harvest icons. The check after this hides
		// the icon when none of the three applies.
		if (!isAttacking)
		{
			if (guard)
			{
				if (actionIcon.element != guardElement)
				{
					actionIcon.element = guardElement;
				}
				if (!actionIcon.isVisible)
				{
					actionIcon.isVisible = true;
				}
			}
			else if (goAndHarvest)
			{
				if (actionIcon.element != harvestElement)
				{
					actionIcon.element = harvestElement;
				}
				if (!actionIcon.isVisible)
				{
					actionIcon.isVisible = true;
				}
			}
		}
		else
		{
			if (!actionIcon.isVisible)
			{
				actionIcon.isVisible = true;
			}
			if (actionIcon.element != attackElement)
			{
				actionIcon.element = attackElement;
			}
		}
		if (actionIcon.isVisible && !guard && !goAndHarvest && !isAttacking)
		{
			actionIcon.isVisible = false;
		}
	}

	public Selector GetSelector()
	{
		return selectSprite;
	}

	public float FireRepMod()
	{
		return traits.FireRepMod;
	}

	protected void climbAnim()
	{
		currentAnimation = 6;
		// The frame advances once frameCount reaches 6, cycling through frames 0 to 5. frameCount
		// grows by modspeed × deltaTime, so the speed setting controls the pace.
		if (frameCount >= 6f)
		{
			frameIndex = ++frameIndex % 6;
			if (!isSingleSprite)
			{
				legs.climbanim(frameIndex);
				torso.climbanim(frameIndex);
				head.standingturned();
			}
			else
			{
				singleSprite.climbanim(frameIndex);
			}
			if (hairOrAccessory != null)
			{
				hairOrAccessory.standingturned();
			}
			if (headpeice != null)
			{
				headpeice.standingturned();
			}
			if (leggings != null)
			{
				leggings.climbanim(frameIndex);
			}
			if (chestpeice != null)
			{
				chestpeice.climbanim(frameIndex);
			}
			frameCount = 0f;
		}
		frameCount += SettingsManager.modspeed * Time.deltaTime;
	}

	public void SETtempEXP(float exp)
	{
		// Stores the value on the traits, where takeTempEXPmod later reads it once and resets it.
		if (traits.tempEXPmod != exp)
		{
			traits.tempEXPmod = exp;
		}
	}

	public void handleSickness()
	{
		// Sickness fades at 0.01 per scaled second. update calls this only while sickCounter is
		// positive, so the white-restoring branch runs only on the call in which the counter drops
		// to 0 or below.
		sickCounter -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
		sickHitcounter -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		if (sickHitcounter <= 0f)
		{
			gotHitNoArmorOrKnockBack(1f);
			sickHitcounter = sickHitCountOG;
		}
		if (sickCounter > 0f)
		{
			if (isSingleSprite)
			{
				if (currentColor() != Color.green)
				{
					setColor(HexToColor(DBgreen()));
				}
				return;
			}
			if (head.currentColor() != Color.green)
			{
				head.setColor(HexToColor(DBgreen()));
			}
			if (torso.currentColor() != Color.green)
			{
				torso.setColor(HexToColor(DBgreen()));
			}
			if (legs.currentColor() != Color.green)
			{
				legs.setColor(HexToColor(DBgreen()));
			}
		}
		else if (isSingleSprite)
		{
			if (currentColor() != Color.white)
			{
				setColor(Color.white);
			}
		}
		else
		{
			if (head.currentColor() != Color.white)
			{
				head.setColor(Color.white);
			}
			if (torso.currentColor() != Color.white)
			{
				torso.setColor(Color.white);
			}
			if (legs.currentColor() != Color.white)
			{
				legs.setColor(Color.white);
			}
		}
	}

	public void ClearIcon()
	{
		if (icon != null)
		{
			icon.RemoveAllChildren();
			icon.RemoveFromContainer();
			icon = null;
		}
	}

	/// <summary>
	/// Ranks by the single highest skill: above 15 gives 3, above 8 gives 2, above 2 gives 1,
	/// otherwise 0. For example, engineering 9 with all others at 0 gives rank 2.
	/// </summary>
	public void CalculateRank()
	{
		if (healthbar == null)
		{
			addHealthBar();
		}
		if (healthbar.y != 0f - height / 2f - 1f - healthbar.height / 2f)
		{
			healthbar.y = 0f - height / 2f - 1f - healthbar.height / 2f;
		}
		rank = 0;
		if (engineeringLevel > 15 || navigationLevel > 15 || scanLevel > 15 || repairLevel > 15 || tacticalLevel > 15)
		{
			rank = 3;
		}
		else if (engineeringLevel > 8 || navigationLevel > 8 || scanLevel > 8 || repairLevel > 8 || tacticalLevel > 8)
		{
			rank = 2;
		}
		else if (engineeringLevel > 2 || navigationLevel > 2 || scanLevel > 2 || repairLevel > 2 || tacticalLevel > 2)
		{
			rank = 1;
		}
		// Also moves the health bar under the sprite and places the crew icon just left of it, at
		// the same height.
		if (icon == null)
		{
			addIcon(false);
		}
		icon.setAsCrewmen(this, CrewmenManager.getCrewmansIndex(this));
		healthbar.x += 1f;
		icon.x = healthbar.x - healthbar.width / 2f - icon.width / 2f - 1f;
		icon.y = healthbar.y;
	}

	public void SetRank()
	{
		if (healthbar.y != 0f - height / 2f - 1f - healthbar.height / 2f)
		{
			healthbar.y = 0f - height / 2f - 1f - healthbar.height / 2f;
		}
		// Rank values outside 0 to 3 leave rankString unchanged.
		if (rank == 0)
		{
			rankString = "Novice";
		}
		else if (rank == 1)
		{
			rankString = "Apprentice";
		}
		else if (rank == 2)
		{
			rankString = "Journeyman";
		}
		else if (rank == 3)
		{
			rankString = "Master";
		}
		if (icon == null)
		{
			addIcon(false);
		}
		icon.setAsCrewmen(this, CrewmenManager.getCrewmansIndex(this));
		healthbar.x += 1f;
		icon.x = healthbar.x - healthbar.width / 2f - icon.width / 2f - 1f;
		icon.y = healthbar.y;
	}

	public void HandleInvisible()
	{
		// Only hides sprites while the invisible trait is present. Nothing here makes them visible
		// again.
		if (traits.invisible)
		{
			if (singleSprite != null && singleSprite.isVisible)
			{
				singleSprite.isVisible = false;
			}
			else if (head.isVisible)
			{
				head.isVisible = false;
				torso.isVisible = false;
				legs.isVisible = false;
			}
		}
	}

	/// <summary>
	/// Returns the point a fraction t of the way from p0 to p1. With a gap of 20 and t = 0.1, the
	/// result is 2 units closer. Identical points return p0, which avoids dividing by zero.
	/// </summary>
	private Vector2 IntermediatePoint(Vector2 p0, Vector2 p1, float t)
	{
		Vector2 offset = p1 - p0;
		float magnitude = offset.magnitude;
		if (magnitude == 0f)
		{
			return p0;
		}
		Vector2 normalized = offset / magnitude;
		return p0 + normalized * (magnitude * t);
	}

	public void UpdatePet()
	{
		if (pet != null)
		{
			// Keeps the pet in the same container as its owner and drawn just in front of it.
			if (container != null && pet.container != container)
			{
				pet.RemoveFromContainer();
				container.AddChild(pet);
				pet.sortZ = sortZ + 0.1f;
			}
			if (!isAttacking)
			{
				pet.run();
				pet.isAttacking = false;
			}
			else
			{
				pet.standshootanim();
			}
			// The pet eases 10% of the way per frame toward a spot 8 units right of the crewman,
			// and snaps there once it falls more than 32 away.
			pet.SetPosition(IntermediatePoint(pet.position(), new Vector2(x + 8f, y), 0.1f));
			if (Vector2.Distance(new Vector2(x + 8f, y), pet.GetPosition()) > 32f)
			{
				pet.setTotallyAtPosition(new Vector2(x + 8f, y));
			}
		}
		else if (upgrades != null && upgrades.HasZapZat())
		{
			// A pet created here is placed into the container on the next call, by the reparenting
			// step above.
			pet = new ZapZat();
		}
	}

	public void UpdateKrill()
	{
		if (krill != null)
		{
			// Keeps the krill weapon's ammo equal to the hunger values, and re-equips it if the
			// gun was removed. A krill upgrade without a krill sprite triggers addKrill.
			if (gun != null)
			{
				if (gun.maxAmmo != GetMaxHunger())
				{
					gun.maxAmmo = GetMaxHunger();
				}
				if (gun.currentAmmo != GetCurrentHungerLevel())
				{
					gun.currentAmmo = GetCurrentHungerLevel();
				}
			}
			else
			{
				swapGun(new Krill());
			}
		}
		else if (upgrades != null && upgrades.HasKrill())
		{
			addKrill();
		}
	}

	public new void update()
	{
		if (!PauseManager.tacticalPause)
		{
			animated = false;
			healthbar.alpha = 1f;
			// The target-marker refresh below runs only while health holds exactly this value.
			if (health == -999f)
			{
				// A marker is dropped when nothing is being used or the marker has lost its
				// container. It is then rebuilt red for a live target, or lime for the harvest
				// resource named by itemToUse.
				if (targetSprite != null && (itemToUse == string.Empty || targetSprite.container == null))
				{
					targetSprite.RemoveAllChildren();
					targetSprite.RemoveFromContainer();
					targetSprite = null;
				}
				if (target != null && targetSprite == null)
				{
					SetTarget(target, true);
				}
				else if (target != null && targetSprite != null && target.id != itemToUse)
				{
					SetTarget(target, true);
				}
				else if (target == null && itemToUse != string.Empty && CrewmenManager.onPlanet && !inUse && (goAndHarvest || previousWasHarvest))
				{
					ResourceNode resourceByID = PlanetManager.getResourceByID(itemToUse);
					if (resourceByID != null)
					{
						SetTarget(resourceByID, false);
					}
				}
				if (pathsprite != null)
				{
					if (!isSelected && pathsprite.isVisible)
					{
						pathsprite.isVisible = false;
					}
					else if (isSelected && !pathsprite.isVisible)
					{
						pathsprite.isVisible = true;
					}
				}
			}
			checkEXPUP();
			if (!psychic && upgrades.IsPsychic())
			{
				psychic = true;
			}
			HandleInvisible();
			if (blinks && isSingleSprite)
			{
				singleSprite.alpha += UnityEngine.Random.Range(-0.1f, 0.1f);
				if (singleSprite.alpha < 0.5f)
				{
					singleSprite.alpha = 0.5f;
				}
			}
			// checkEXPUP already recalculates rank on level-up. This branch catches changes made
			// elsewhere, and on the very first frame, because previousRank starts at 999.
			if (rank != previousRank)
			{
				CalculateRank();
				previousRank = rank;
				SetRank();
			}
			// Random remarks require no combat, no attack and tutorial progress. When the
			// countdown expires, one roll in 100 speaks and the countdown restarts at 30.
			if (!dontTalk && responsesRandom.Count > 0 && !CombatManager.inCombat && !isAttacking && (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8))
			{
				if (commentaryCounter <= 0f)
				{
					commentaryCounter = 30f;
					int roll = UnityEngine.Random.Range(0, 100);
					if (roll == 50)
					{
						roll = UnityEngine.Random.Range(0, responsesRandom.Count);
						newMessage(responsesRandom[roll]);
					}
				}
				else
				{
					commentaryCounter -= UnityEngine.Random.Range(0.001f, 0.1f) * SettingsManager.modspeed * Time.deltaTime;
				}
			}
			if (sickCounter > 0f)
			{
				handleSickness();
			}
			if (conditions.Count > 0)
			{
				updateConditions();
			}
			// Anger does not persist on planets. Its red tint and flag are cleared every frame
			// there.
			if (CrewmenManager.onPlanet && angry)
			{
				if (!isSingleSprite)
				{
					head.setColor(Color.white);
				}
				else
				{
					setColor(Color.white);
				}
				angry = false;
			}
			if (shield != null)
			{
				shield.Update(this);
			}
			if (isSelected)
			{
				handleSelectedOPtions();
				if (!options.active())
				{
					options.displayOption(this);
				}
			}
			else if (options.active())
			{
				options.hide();
			}
			if (isSelected && tempSprites.Count > 0)
			{
				if (!tempSprites[0].isVisible)
				{
					foreach (CRobject tempSprite in tempSprites)
					{
						tempSprite.isVisible = true;
					}
				}
			}
			else if (!isSelected && tempSprites.Count > 0 && tempSprites[0].isVisible)
			{
				foreach (CRobject tempSprite2 in tempSprites)
				{
					tempSprite2.isVisible = false;
				}
			}
			// A pending live HP change from traits is applied once, shown as a green or red popup,
			// and then zeroed so it is not applied again.
			traits.update();
			if (traits.liveHPAdjustment != 0.0)
			{
				setHealth(getHealth() + traits.liveHPAdjustment);
				Color color = HexToColor(DBred());
				if (traits.liveHPAdjustment > 0f)
				{
					color = HexToColor(DBlime());
				}
				PopMod hpAdjustment = new PopMod();
				hpAdjustment.amount = traits.liveHPAdjustment;
				hpAdjustment.descriptor = "hp";
				hpAdjustment.color = color;
				hpadjusts.Add(hpAdjustment);
				traits.liveHPAdjustment = 0f;
			}
			// Shares this crewman's crew experience modifier as a temporary modifier with every
			// crewman in the same container, including itself.
			if ((double)traits.getCrewXMPmod() != 0.0)
			{
				foreach (Crewmen crewmate in CrewmenManager.getAllCrewmen())
				{
					if (crewmate.container == container)
					{
						crewmate.SETtempEXP(traits.getCrewXMPmod());
					}
				}
			}
			if (traits.rangeMod != rangeMod)
			{
				rangeMod = traits.rangeMod;
			}
			if (traits.cooldownModifier != cooldownMod)
			{
				cooldownMod = traits.cooldownModifier;
			}
			if (traits.lootingModifier != lootSpeed)
			{
				lootSpeed = traits.lootingModifier;
			}
			if (gunAccuracyMod != (double)traits.getGunAccuracyModifier())
			{
				gunAccuracyMod = traits.getGunAccuracyModifier();
			}
			// A gun that makes its holder happy entertains an idle crewman by 10 per frame, not
			// scaled by time, whenever boredom is at least 15 below maximum. With a maximum of 80
			// this starts below 65 and stops at the cap.
			if (gun != null && gun.makesHappy)
			{
				if (bored + 15f < boredOrig)
				{
					if (!inUse && itemToUse == string.Empty && path.Count <= 0 && !guard && !goAndHarvest)
					{
						isAttacking = true;
						gun.isVisible = true;
						entertain(10f);
					}
					else if (gun.isVisible)
					{
						gun.isVisible = false;
						isAttacking = false;
					}
				}
				else if (gun.isVisible)
				{
					gun.isVisible = false;
					isAttacking = false;
				}
			}
			if (!isAttacking && !guard && gun != null && gun.isVisible)
			{
				gun.isVisible = false;
			}
			if (healthbar != null && healthbar.alpha > 0f)
			{
				healthbar.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
			}
			if (emote != null)
			{
				emote.updater();
			}
			if (!pauseNeeds)
			{
				updateNeeds();
			}
			Gravity();
			if (getHealth() > 0f)
			{
				if (isSelected && onGround)
				{
					halo.CountOnMe();
				}
				halo.Update();
				move();
				// While the hit cooldown is active it drains over time. Once it reaches 0,
				// playerOk runs. If a trait asks for it, BlueMyself is reapplied when okToHit has
				// just become true. A 4% roll (96 to 99) may produce a hurt remark outside combat.
				if (!okToHit)
				{
					if (gotHitCounter > 0f)
					{
						gotHitCounter -= 1f * SettingsManager.modspeed * Time.deltaTime;
					}
					if (gotHitCounter <= 0f)
					{
						bool okToHit2 = this.okToHit;
						playerOk();
						if (traits.BlueMyself() && this.okToHit && !okToHit2)
						{
							BlueMyself();
						}
						int roll = UnityEngine.Random.Range(0, 100);
						if (roll > 95 && !CombatManager.inCombat && reponsesHurt.Count > 0)
						{
							roll = UnityEngine.Random.Range(0, reponsesHurt.Count);
							newMessage(reponsesHurt[roll]);
						}
					}
				}
			}
			UpdatePet();
			UpdateKrill();
		}
		// Runs even during a pause. Dead crewmen instead lose their selection options.
		if (getHealth() > 0f)
		{
			animate();
		}
		else if (options.getAllOptions() != null && options.getAllOptions().Count > 0)
		{
			options.clearOptions();
		}
	}

	public bool HasShield()
	{
		return upgrades.HasShield();
	}

	public void forceLevelUP()
	{
		// Always adds at least enough for one navigation level on the next checkEXPUP. At level 3
		// it adds 30 against the 4 needed, and level 0 gets 10 against the 1 needed.
		navEXP += navigationLevel * 10;
		if (navigationLevel == 0)
		{
			navEXP += 10f;
		}
	}

	public float TacticalBonus()
	{
		return traits.TacticalModifier();
	}

	public bool RunsGuns()
	{
		return traits.RunsGUns();
	}

	public void sad()
	{
		emote.display();
		emote.displayFrown();
	}

	public void happy()
	{
		emote.display();
		emote.displayHappy();
	}

	public void rollForAnger()
	{
		// The first roll hits one value in 2000 by default, or ten values (809 to 818) for
		// personality 1. The second roll passes on 91 to 95, a 5% chance, so anger has a 1 in
		// 40000 chance per call, or 1 in 4000 for personality 1.
		int roll = UnityEngine.Random.Range(0, 2000);
		int windowEnd = 810;
		if (personalityType == 1)
		{
			windowEnd = 819;
		}
		if (roll >= 809 && roll < windowEnd)
		{
			roll = UnityEngine.Random.Range(0, 100);
			if (roll > 90 && roll <= 95)
			{
				angry = true;
			}
		}
	}

	public bool rollForRandomStation()
	{
		// Applies only to a crewman not at a station whose boredom is at or below a quarter of its
		// maximum (20 of 80).
		if (!(bored <= boredOrig / 4f) || inUse)
		{
			return false;
		}
		int roll = UnityEngine.Random.Range(0, 1000);
		int bound = 502;
		if (personalityType == 2)
		{
			bound = 511;
		}
		// By default one value in 1000 opens the second roll, which passes above 70 (29 of 100).
		// Personality 2 opens on ten values and passes above 40 (59 of 100).
		if (roll >= 501 && roll < bound)
		{
			roll = UnityEngine.Random.Range(0, 100);
			bound = 70;
			if (personalityType == 2)
			{
				bound = 40;
			}
			if (roll > bound)
			{
				return true;
			}
		}
		return false;
	}

	public void rollForTalking()
	{
		// Talking is considered only for an idle crewman with no path, not already speaking, and
		// with boredom at or below a quarter of its maximum.
		if (getPath().Count <= 0 && !inUse && !IsTalking() && bored <= boredOrig / 4f)
		{
			int roll = UnityEngine.Random.Range(0, 1000);
			if (inUse)
			{
				roll -= 100;
			}
			int bound = 502;
			if (personalityType == 1)
			{
				bound = 551;
			}
			// Personality 1 widens the first window to 50 values of 1000 and passes the second
			// roll above 45 (54%), compared with 1 value and 29% by default.
			if (roll >= 501 && roll < bound)
			{
				roll = UnityEngine.Random.Range(0, 100);
				bound = 70;
				if (personalityType == 1)
				{
					bound = 45;
				}
				if (roll > bound)
				{
					wantsToTalk = true;
				}
			}
		}
	}

	public void standTheCrewman()
	{
		standanim();
	}

	public void newMessage(string str)
	{
		// The bubble is anchored a quarter width right of centre, near the top of the sprite,
		// inside the crewman's current container.
		SpecialFX.NewSpeechBubble(container, this, new Vector2(width / 4f, height / 2f - 2f), str);
	}

	public void setBored()
	{
		bored = boredOrig / 2f;
	}

	public void checkForChatBreak()
	{
		// Ends a conversation only while talking at a station and with boredom above 75% of
		// maximum (60 of 80). After that, a roll above 50 (49%) breaks it off.
		if (!wantsToTalk || !inUse || !(bored > boredOrig / 100f * 75f))
		{
			return;
		}
		int breakRoll = UnityEngine.Random.Range(0, 100);
		if (breakRoll > 50)
		{
			Crewmen crewmanById = CrewmenManager.getCrewmanById(itemToUse);
			// The partner is released only if it is talking back to this crewman, which means its
			// itemToUse is this id. Both crewmen walk to a point up to 16 units left or right of
			// where they stand.
			if (crewmanById != null && crewmanById.wantsToTalk && crewmanById.inUse && crewmanById.itemToUse == id)
			{
				crewmanById.clearUsing();
				crewmanById.addPathPoint(new Vector2(crewmanById.x + UnityEngine.Random.Range(-16, 16), crewmanById.y));
				crewmanById.needsPath = true;
				if (brainSlug != null && crewmanById.brainSlug == null)
				{
					int slugRoll = UnityEngine.Random.Range(0, 100);
					if (slugRoll == 56)
					{
						addBrainSlug();
						string text = crewmanById.lastName;
						if (text == " ")
						{
							text = string.Empty;
						}
						else
						{
							text += " ";
						}
						TextAlertManager.newSingleStringAlert(crewmanById.firstName + " " + text + "has acquired a brain slug.");
					}
				}
			}
			clearUsing();
			addPathPoint(new Vector2(x + UnityEngine.Random.Range(-16, 16), y));
			needsPath = true;
		}
	}

	public void killNeeds()
	{
		// 19 keeps every need above the 15 that okToPassBonus and the emotes check, but below the
		// 20 at which the feed, sleep and entertain methods clear their conditions.
		bored = 19f;
		hunger = 19f;
		sleep = 19f;
	}

	public bool okToPassBonus()
	{
		// Any single need at or below 15 withholds the station bonus.
		if (hunger <= 15f || sleep <= 15f || bored <= 15f)
		{
			return false;
		}
		return true;
	}

	public bool hatesLife()
	{
		if (bored <= 1f && hunger <= 1f && sleep <= 1f)
		{
			return true;
		}
		return false;
	}

	private void updateNeeds()
	{
		// Needs neither decay nor trigger anything during a tactical pause or in combat.
		if (!PauseManager.tacticalPause && !CombatManager.inCombat)
		{
			if (wantsToTalk && itemToUse != string.Empty && inUse)
			{
				if (!emote.isVisible)
				{
					emote.displayTalking();
				}
			}
			else if (!wantsToTalk && emote.isDisplaying && emote.isShowingTalk())
			{
				emote.removeDisplay();
			}
			// The unhappy state requires all three needs at or below 10. The status condition,
			// station refresh and alert happen once per entry into this state, because the frowny
			// flag guards them.
			if (hunger <= 10f && sleep <= 10f && bored <= 10f)
			{
				if (!frowny)
				{
					StatusCondition statusCondition = new StatusCondition();
					statusCondition.name = "frowny";
					statusCondition.cooldown = 1E+10f;
					statusCondition.iconString = "sadicon";
					AddCondition(statusCondition);
					if (inUse)
					{
						Stations stationById = ShipManager.getShipByIndex(currentShip).GetStationById(itemToUse);
						if (stationById != null)
						{
							CrewmenManager.SetUserModifier(stationById, this, okToPassBonus());
						}
					}
					frowny = true;
					string text = string.Empty;
					text += firstName;
					// The alert reads, for example, "Ann Lee is very unhappy.", or "Ann is very
					// unhappy." when lastName is empty.
					if (lastName != string.Empty && lastName != " ")
					{
						text = text + " " + lastName + " ";
					}
					else if (lastName != " ")
					{
						text += " ";
					}
					text += "is very unhappy.";
					TextAlertManager.newSingleStringAlert(text);
				}
				frownCooldown -= 0.06f * SettingsManager.modspeed * Time.deltaTime;
			}
			else if (frowny)
			{
				frowny = false;
			}
			float decayRate = 0.008f;
			if (hunger > 0f)
			{
				hunger -= decayRate * SettingsManager.modspeed * Time.deltaTime;
			}
			if (sleep > 0f)
			{
				sleep -= decayRate * SettingsManager.modspeed * Time.deltaTime;
			}
			if (bored > 0f)
			{
				bored -= decayRate * SettingsManager.modspeed * Time.deltaTime;
			}
			// The first frown comes 45 / 0.06 = 750 scaled seconds into the unhappy state, and
			// later frowns about every 483, after the reset to 29.
			if (frownCooldown <= 0f && emote.canDisplay)
			{
				frownCooldown = 29f;
				emote.displayFrown();
			}
			// While not wholly unhappy, each need at or below 15 gets its own emote, subject to
			// emote.canDisplay.
			if (!frowny)
			{
				if (hunger <= 15f && emote.canDisplay)
				{
					emote.displayHunger();
				}
				if (sleep <= 15f && emote.canDisplay)
				{
					emote.displaySleepy();
				}
				if (bored <= 15f && emote.canDisplay)
				{
					emote.displayBored();
				}
			}
			// Each status condition is added when its need falls below half its maximum (hunger
			// below 30, sleep below 60, boredom below 40).
			if (hunger < hungerOrig / 2f && !hungry)
			{
				hungry = true;
				StatusCondition statusCondition2 = new StatusCondition();
				statusCondition2.name = "hungry";
				statusCondition2.cooldown = 1E+10f;
				statusCondition2.iconString = "hungryicon";
				AddCondition(statusCondition2);
			}
			if (sleep < sleepOrig / 2f && !sleepy)
			{
				sleepy = true;
				StatusCondition statusCondition3 = new StatusCondition();
				statusCondition3.name = "sleepy";
				statusCondition3.cooldown = 1E+10f;
				statusCondition3.iconString = "sleepicon";
				AddCondition(statusCondition3);
			}
			if (bored < boredOrig / 2f && !boredy)
			{
				boredy = true;
				StatusCondition statusCondition4 = new StatusCondition();
				statusCondition4.name = "bored";
				statusCondition4.cooldown = 1E+10f;
				statusCondition4.iconString = "boredicon";
				AddCondition(statusCondition4);
			}
		}
	}

	public void handleWandering()
	{
		// Wandering applies only aboard ships. On a planet the method returns immediately.
		if (CrewmenManager.onPlanet)
		{
			return;
		}
		if (miscFloat <= 0f)
		{
			int baseWait = 30;
			if (personalityType == 3)
			{
				baseWait = 20;
			}
			// On expiry the crewman drops its station, path and markers, then heads to a random
			// spot on its current ship.
			inUse = false;
			Vector2 randomSpotOnShip = ShipManager.getShipByIndex(getCurrentShipIndex()).getRandomSpotOnShip();
			stopAll();
			clearUsing();
			clearPath();
			clearTempSprites();
			addPathPoint(randomSpotOnShip);
			needsPath = true;
			// Next wait is baseWait plus 5 to baseWait: 35 to 60 by default, 25 to 40 for
			// personality 3.
			miscFloat = baseWait + UnityEngine.Random.Range(5f, baseWait);
		}
		else
		{
			// Both subtractions run each frame, giving 0.16 per scaled second, so a 35 to 60 wait
			// lasts roughly 219 to 375 scaled seconds.
			miscFloat -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
			miscFloat -= 0.11f * SettingsManager.modspeed * Time.deltaTime;
		}
		// For the one crewman with this id, inUse mirrors standing still: set while not moving,
		// cleared while moving.
		if (!(id == "internetjanitor"))
		{
			return;
		}
		if (!isMoving)
		{
			if (!inUse)
			{
				inUse = true;
			}
		}
		else
		{
			inUse = false;
		}
	}

	public void feed(float amt)
	{
		// Adds the amount and then clamps to the maximum. The hungry condition is removed once
		// hunger exceeds 20. sleeping and entertain below follow the same pattern for their needs.
		if (hunger < hungerOrig)
		{
			hunger += amt;
		}
		if (hunger > hungerOrig)
		{
			hunger = hungerOrig;
		}
		if (hunger > 20f && hungry)
		{
			hungry = false;
			RemoveConditionByName("hungry");
		}
	}

	public void sleeping(float amt)
	{
		if (sleep < sleepOrig)
		{
			sleep += amt;
		}
		if (sleep > sleepOrig)
		{
			sleep = sleepOrig;
		}
		if (sleep > 20f && sleepy)
		{
			sleepy = false;
			RemoveConditionByName("sleepy");
		}
	}

	public void entertain(float amt)
	{
		if (bored < boredOrig)
		{
			bored += amt;
		}
		if (bored > boredOrig)
		{
			bored = boredOrig;
		}
		if (bored > 20f && boredy)
		{
			boredy = false;
			RemoveConditionByName("bored");
		}
	}

	public bool hungerFull()
	{
		bool result = false;
		// Within 0.5 of the maximum counts as full, which absorbs small float shortfalls.
		// allRested and notBored use the same margin.
		if ((double)(hunger + 0.5f) >= hungerOrig)
		{
			result = true;
		}
		return result;
	}

	public bool allRested()
	{
		bool result = false;
		if ((double)(sleep + 0.5f) >= sleepOrig)
		{
			result = true;
		}
		return result;
	}

	public bool notBored()
	{
		bool result = false;
		if ((double)(bored + 0.5f) >= boredOrig)
		{
			result = true;
		}
		return result;
	}

	public bool isHungry()
	{
		return hungry;
	}

	public bool isSleepy()
	{
		return sleepy;
	}

	public bool isBored()
	{
		return boredy;
	}

	public bool isDead()
	{
		return dead;
	}

	public void rollForPersonalityType()
	{
		// The int overload excludes the upper bound, so the result is 0 to 3.
		personalityType = UnityEngine.Random.Range(0, 4);
		if (personalityType > 3)
		{
			personalityType = 0;
		}
	}

	public List<string> PlanetDetails()
	{
		List<string> lines = new List<string>();
		string raceLine = "Race: " + race;
		string rankLine = "Rank: " + rankString;
		// Health and maximum are floored to ints. Positive extraHP is appended after them, for
		// example "Health: 42/100 +10".
		string healthLine = "Health: " + (int)Mathf.Floor(getHealth()) + "/" + (int)Mathf.Floor(GetHpOriginal());
		if (extraHP > 0)
		{
			healthLine = healthLine + " +" + extraHP;
		}
		string navigationLine = "Navigation: " + navigationLevel;
		string engineeringLine = "Engineering: " + engineeringLevel;
		string scanLine = "Scanning: " + scanLevel;
		string tacticalLine = "Tactical: " + tacticalLevel;
		string repairLine = "Repair: " + repairLevel;
		lines.Add(raceLine);
		lines.Add(rankLine);
		lines.Add(healthLine);
		lines.Add(navigationLine);
		lines.Add(engineeringLine);
		lines.Add(scanLine);
		lines.Add(tacticalLine);
		lines.Add(repairLine);
		return lines;
	}

	public List<string> details()
	{
		List<string> lines = new List<string>();
		string nameLine = firstName + " " + lastName;
		// Unlike PlanetDetails, this line folds extraHP into the maximum shown.
		string healthLine = "Health: " + (int)Mathf.Floor(health) + "/" + (int)Mathf.Floor(hpOriginal + extraHP);
		string navigationLine = "Navigation: " + navigationLevel;
		string engineeringLine = "Engineering: " + engineeringLevel;
		string scanLine = "Scanning: " + scanLevel;
		string tacticalLine = "Tactical: " + tacticalLevel;
		string repairLine = "Repair: " + repairLevel;
		lines.Add(nameLine);
		lines.Add(healthLine);
		lines.Add(navigationLine);
		lines.Add(engineeringLine);
		lines.Add(scanLine);
		lines.Add(tacticalLine);
		lines.Add(repairLine);
		return lines;
	}

	public void clearUsing()
	{
		// On a planet, the resource node named by itemToUse is released only if this crewman is
		// its recorded user, so another crewman's claim is left alone.
		if (CrewmenManager.onPlanet && container == PlanetManager.getLevel().area.map)
		{
			ResourceNode resourceByID = PlanetManager.getResourceByID(itemToUse);
			if (resourceByID != null && resourceByID.user == id)
			{
				resourceByID.clearUser();
			}
		}
		target = null;
		crazyMode = false;
		isFighting = false;
		inUse = false;
		isReparing = false;
		itemToUse = string.Empty;
		isUsingStation = false;
		standIdle = false;
		wantsToTalk = false;
		// Restores the default draw depth, which station use may have changed.
		if (sortZ != 6f)
		{
			sortZ = 6f;
		}
	}

	public void setGraphics()
	{
		// Sets the draw order: head 1, hair and legs 2, torso, headpiece and leggings 3, chest
		// piece 4, selector 5. The placeholder base sprite is hidden. The emote, selector, health
		// bar and action icon created here are used unchecked by update and animate, so this must
		// run before them.
		if (!isSingleSprite)
		{
			head.MoveToBack();
			head.sortZ = 1f;
		}
		shouldSortByZ = true;
		if (hairOrAccessory != null)
		{
			hairOrAccessory.sortZ = 2f;
		}
		if (!isSingleSprite)
		{
			torso.sortZ = 3f;
			legs.sortZ = 2f;
		}
		setSprite("human_mtorso_pink_run1");
		setIsVisible(false);
		if (headpeice != null)
		{
			headpeice.sortZ = 3f;
		}
		if (leggings != null)
		{
			leggings.sortZ = 3f;
		}
		if (chestpeice != null)
		{
			chestpeice.sortZ = 4f;
		}
		emote = new Emoticon();
		AddChild(emote);
		emote.x = width / 2f + emote.emoteBubble.width / 2f - 5f;
		emote.y = height / 2f + 2f;
		addSelector();
		selectSprite.sortZ = 5f;
		selectSprite.MoveToFront();
		addHealthBar();
		actionIcon = new FSprite("harvesting");
		actionIcon.y = height / 2f + actionIcon.height / 2f + 1f;
		AddChild(actionIcon);
		actionIcon.isVisible = false;
		harvestElement = Futile.atlasManager.GetElementWithName("harvesting");
		guardElement = Futile.atlasManager.GetElementWithName("guard");
		attackElement = Futile.atlasManager.GetElementWithName("attackingg");
		addIcon(false);
	}

	public void questIcon()
	{
		if (icon == null)
		{
			addIcon(false);
		}
		icon.setAsQuest();
	}

	public void captainIcon()
	{
		if (icon == null)
		{
			addIcon(false);
		}
		icon.setAsCaptain();
	}

	public void crewIcon()
	{
		if (icon == null)
		{
			addIcon(false);
		}
		icon.setAsCrewmen(this, CrewmenManager.getCrewmansIndex(this));
	}

	public void showIcon()
	{
		if (icon == null)
		{
			addIcon(false);
		}
		icon.display();
	}

	public CrewIcon GetIcon()
	{
		return icon;
	}

	public void addIcon(bool isNPC)
	{
		// Any existing icon is replaced. Crew icons sit at the bottom left. NPC icons sit at the
		// top left, and for NPCs the health bar is also reset to its position above the head.
		if (icon != null)
		{
			icon.RemoveAllChildren();
			icon.RemoveFromContainer();
			icon = null;
		}
		icon = new CrewIcon();
		if (!isNPC)
		{
			icon.y = 0f - height / 2f + icon.height / 2f;
		}
		else
		{
			icon.y = height / 2f - icon.height / 2f;
			if (healthbar != null)
			{
				healthbar.y = 17f + healthbar.height / 2f;
			}
		}
		icon.x = 0f - width / 2f + icon.width / 2f;
		AddChild(icon);
		icon.sortZ = 1f;
	}

	public bool IsTalking()
	{
		return SpecialFX.IsObjectTalking(this);
	}

	public new Rect clickBox()
	{
		// A 20 by 50 box centred on the crewman.
		Rect result = new Rect(x - 10f, y - 25f, 20f, 50f);
		return result;
	}

	public new Rect stopBox()
	{
		// A narrow 6 by 64 box centred on the crewman. checkIfPointPassed treats a waypoint inside
		// it as reached.
		Rect result = new Rect(x - 3f, y - 32f, 6f, 64f);
		return result;
	}

	public void GoAndAttackAnInvader(Crewmen invader)
	{
		clearUsing();
		// The target is recorded only by id in itemToUse. Unlike a station, no user is set on the
		// invader.
		itemToUse = invader.id;
		setADestination(invader.GetPosition());
	}

	public void GoAndAttackAStation(Stations station)
	{
		itemToUse = station.id;
		isUsingStation = true;
		setADestination(station.GetPosition());
	}

	public void GoAndUseAnElevator(ShipElevator e)
	{
		elevatorID = e.id;
		isUsingStation = true;
		setADestination(e.GetPosition());
	}

	public void clearTraits()
	{
		traits.clear();
	}

	public void goAndUseResourceNode(CRinteractable node)
	{
		clearTempSprites();
		clearUsing();
		// Takes the node over from any previous user before claiming it with this id.
		node.clearUser();
		clearPath();
		stopAll();
		addPathPoint(node.GetPosition());
		needsPath = true;
		isUsingStation = true;
		itemToUse = node.id;
		node.user = id;
		if (isSelected)
		{
			SpecialFX.FlashObject(node, HexToColor(DBblue()), 1.5f);
			FXObject fXObject = new FXObject();
			fXObject.CallSelectUse();
			node.AddChild(fXObject);
			SpecialFX.runSpecialEffect(fXObject);
		}
	}

	public void GoAndUseAStation(CRinteractable station)
	{
		clearUsing();
		itemToUse = station.id;
		station.user = id;
		isUsingStation = true;
		setADestination(station.GetPosition());
		if (isSelected)
		{
			SpecialFX.FlashObject(station, HexToColor(DBblue()), 1.5f);
			FXObject fXObject = new FXObject();
			fXObject.CallSelectUse();
			station.AddChild(fXObject);
			SpecialFX.runSpecialEffect(fXObject);
		}
	}

	public void goAndRepairStation(CRinteractable repairable)
	{
		// Crewmen of the dronecopter race are not sent to repair.
		if (!(race == "dronecopter"))
		{
			clearUsing();
			itemToUse = repairable.id;
			repairable.user = id;
			isUsingStation = true;
			repairable.isBeingRepaired = true;
			setADestination(repairable.GetPosition());
			if (isSelected)
			{
				SpecialFX.FlashObject(repairable, HexToColor(DBblue()), 1.5f);
				FXObject fXObject = new FXObject();
				fXObject.CallSelectUse();
				repairable.AddChild(fXObject);
				SpecialFX.runSpecialEffect(fXObject);
			}
		}
	}

	public List<Trait> getAllTraits()
	{
		return traits.getAllTraits();
	}

	public void setADestination(Vector2 v)
	{
		// Replaces the whole path with the single destination. needsPath signals that the full
		// route still has to be computed.
		path.Clear();
		path.Add(v);
		needsPath = true;
	}

	public void replacePathInIndex(Vector2 newPath, int index)
	{
		// Inserting at the index and then removing the element that moved to index + 1 replaces
		// the point at that index.
		path.Insert(index, newPath);
		path.RemoveAt(index + 1);
	}

	public void UpdatePathSPrite()
	{
		// With one or no points left there is no line to draw, so the sprite is destroyed.
		if (path.Count <= 1)
		{
			if (pathsprite != null)
			{
				pathsprite.RemoveFromContainer();
				pathsprite.Clear();
				pathsprite = null;
			}
			return;
		}
		if (pathsprite == null)
		{
			pathsprite = new FDrawingSprite();
			if (pathsprite != null)
			{
				pathsprite.SetLineThickness(1f);
			}
			pathsprite.SetLineColor(HexToColor(DBcyan()));
			if (isUsingStation)
			{
				pathsprite.SetLineColor(HexToColor(DBgreen()));
			}
			else if (isAttacking)
			{
				pathsprite.SetLineColor(HexToColor(DBred()));
			}
		}
		if (pathsprite != null)
		{
			pathsprite.Clear();
			pathsprite.SetLineThickness(1f);
		}
		pathsprite.SetLineColor(HexToColor(DBcyan()));
		if (isUsingStation)
		{
			pathsprite.SetLineColor(HexToColor(DBgreen()));
		}
		else if (isAttacking)
		{
			pathsprite.SetLineColor(HexToColor(DBred()));
		}
		// The line starts 8 below desiredPosition.
		pathsprite.MoveTo(desiredPosition.x, desiredPosition.y - 8f);
		Vector2 p = new Vector2(x, y - 8f);
		if (path == null)
		{
			return;
		}
		for (int i = 0; i < path.Count; i++)
		{
			// A point is drawn only if it is between 2 and 64 away from the last drawn point, the
			// next point is no more than 64 away from it, and no other path point lies within 6 of
			// it. For example, with a previous point at x = 0, a point at x = 1 is skipped as too
			// close, and a point at x = 30 is drawn if isolated.
			if (!(Vector2.Distance(p, path[i]) < 2f) && !(Vector2.Distance(p, path[i]) > 64f) && (i >= path.Count - 1 || !(Vector2.Distance(path[i + 1], path[i]) > 64f)))
			{
				bool hasNearbyPoint = false;
				foreach (Vector2 item in path)
				{
					if (item != path[i] && Vector2.Distance(path[i], item) < 6f)
					{
						hasNearbyPoint = true;
						break;
					}
				}
				if (!hasNearbyPoint)
				{
					pathsprite.LineTo(path[i].x, path[i].y);
					p = path[i];
				}
			}
		}
	}

	public void checkIfPointPassed()
	{
		if (path.Count <= 0)
		{
			return;
		}
		// Counts ceiling bumps while the crewman is still rising. After 11 of them, the vertical
		// gap is forced to 100 below.
		if (onCeiling && yspeed > 0f)
		{
			hitCeilingCounter++;
		}
		float distanceToPoint = Vector2.Distance(GetPosition(), path[0]);
		float horizontalGap = Mathf.Abs(GetPosition().x - path[0].x);
		float verticalGap = Mathf.Abs(GetPosition().y - path[0].y);
		if (hitCeilingCounter > 11)
		{
			verticalGap = 100f;
		}
		// A wall between the crewman and the point, together with more than 32 of height
		// difference, also counts as unreachable.
		if (verticalGap > 32f && CrewmenManager.HasWallBetweenPoints(GetPosition(), path[0]))
		{
			verticalGap = 100f;
		}
		// On the planet map, a point more than 64 above the crewman, after the adjustments above,
		// abandons the current route through missedPointClearPath.
		if (verticalGap > 64f && path[0].y > y && CrewmenManager.onPlanet && PlanetManager.getLevel().area.map == container)
		{
			missedPointClearPath(distanceToPoint);
		}
		else if (getPath().Count > 0)
		{
			// Upward speed is cancelled once the point lies below the crewman's feet, so it does
			// not overshoot.
			if (path[0].y < y - height / 2f && yspeed > 0f)
			{
				yspeed = 0f;
			}
			// The point counts as reached when it is inside stopBox or within 1 horizontally, and
			// no more than 32 vertically. For example, a point 0.5 to the side and 20 above is
			// reached; the same point 40 above is not.
			if ((stopBox().Contains(path[0]) || horizontalGap <= 1f) && verticalGap <= 32f)
			{
				hitCeilingCounter = 0;
				path.RemoveAt(0);
				UpdatePathSPrite();
				if (tempSprites != null && tempSprites.Count > 0)
				{
					tempSprites[0].RemoveAllChildren();
					tempSprites[0].RemoveFromContainer();
					tempSprites.RemoveAt(0);
				}
				if (path.Count <= 0)
				{
					stopAll();
					clearTempSprites();
					if (pathsprite != null)
					{
						pathsprite.Flush();
						pathsprite.Clear();
					}
				}
			}
		}
	}

	public void missedPointClearPath(float dist)
	{
		// Rolls above 95 (4%) give a stuck remark, and only for misses more than 32 away.
		if (responsesStuck.Count > 0 && dist > 32f && UnityEngine.Random.Range(0, 100) > 95)
		{
			int index = UnityEngine.Random.Range(0, responsesStuck.Count);
			newMessage(responsesStuck[index]);
		}
		// The final destination and the use target are saved before the clears below erase them.
		Vector2 item = path[path.Count - 1];
		if (pathsprite != null)
		{
			pathsprite.RemoveFromContainer();
			pathsprite = null;
		}
		string itemToUse = this.itemToUse;
		bool wasHarvesting = goAndHarvest;
		bool wasAttacking = isAttacking;
		clearTempSprites();
		clearPath();
		stopAll();
		clearAI();
		clearUsing();
		hitCeilingCounter = 0;
		if (yspeed > 0f)
		{
			yspeed = 0f;
			isJumping = false;
		}
		if (wasHarvesting)
		{
			previousWasHarvest = true;
		}
		// An attacking crewman keeps its attack state and target id through the reset.
		if (wasAttacking)
		{
			isAttacking = true;
			this.itemToUse = itemToUse;
		}
		if (CrewmenManager.getCrewmanById(id) != null && offScreenEmote != null)
		{
			offScreenEmote.showConfused();
		}
		clearPath();
		stopAll();
		moveForward = false;
		moveBackward = false;
		xspeed = 0f;
		// By default the crewman re-paths to where it already stands. When attempts remain, this
		// is replaced by the saved final destination, so it tries again.
		addPathPoint(GetPosition());
		needsPath = true;
		if (pathAttempts <= 0)
		{
			int messageRoll = UnityEngine.Random.Range(0, 100);
			if (messageRoll < 35)
			{
				newMessage("Whoops");
			}
			else if (messageRoll >= 35 && messageRoll < 70)
			{
				newMessage("Didn't quite make it");
			}
			else if (messageRoll >= 70)
			{
				newMessage("I need a new path");
			}
		}
		else
		{
			clearPath();
			addPathPoint(item);
			needsPath = true;
		}
		if (lastPath != null)
		{
			AStar.RemovePath(lastPath);
			lastPath = null;
		}
	}

	/// <summary>
	/// Like missedPointClearPath, but with no retry, no new waypoint and no preservation of an
	/// attack.
	/// </summary>
	public void TotalClearPath()
	{
		if (pathsprite != null)
		{
			pathsprite.RemoveFromContainer();
			pathsprite = null;
		}
		bool wasHarvesting = goAndHarvest;
		clearTempSprites();
		clearPath();
		stopAll();
		clearAI();
		clearUsing();
		hitCeilingCounter = 0;
		if (yspeed > 0f)
		{
			yspeed = 0f;
			isJumping = false;
		}
		if (wasHarvesting)
		{
			previousWasHarvest = true;
		}
		if (CrewmenManager.getCrewmanById(id) != null && offScreenEmote != null)
		{
			offScreenEmote.showConfused();
		}
		clearPath();
		stopAll();
		moveForward = false;
		moveBackward = false;
		xspeed = 0f;
	}

	public float takeTempEXPmod()
	{
		// The modifier is read once and reset to 0, so it affects only one experience gain. Zero
		// or negative values are left in place and 0 is returned.
		if (traits.tempEXPmod > 0f)
		{
			float tempEXPmod = traits.tempEXPmod;
			traits.tempEXPmod = 0f;
			return tempEXPmod;
		}
		return 0f;
	}

	public List<Vector2> getPath()
	{
		return path;
	}

	public void goRight(Vector2 v)
	{
		if (!PauseManager.tacticalPause)
		{
			float slowdown = 0f;
			// Any condition with halfSpeed halves the speed. Several such conditions do not stack,
			// because the value is assigned, not added.
			if (conditions.Count > 0)
			{
				foreach (StatusCondition condition in conditions)
				{
					if (condition.halfSpeed)
					{
						slowdown = 0f - runSpeed / 2f;
					}
				}
			}
			// Sets the direction flags that move() uses to recompute xspeed on its next call. The
			// crewman turns only when the target is more than 3 units away.
			moveForward = true;
			moveBackward = false;
			if (!AIencounteredwall)
			{
				xspeed = 0f - runSpeed - traits.getMovementModifiers() - slowdown;
			}
			if (v.x > x + 3f)
			{
				faceRight();
			}
		}
	}

	public bool IsFacingRight()
	{
		// Facing is read from the horizontal scale: exactly 1 is facing right, and anything else
		// counts as not facing right.
		if (SX == 1f)
		{
			return true;
		}
		return false;
	}

	public void goLeft(Vector2 v)
	{
		if (!PauseManager.tacticalPause)
		{
			float slowdown = 0f;
			if (conditions.Count > 0)
			{
				foreach (StatusCondition condition in conditions)
				{
					if (condition.halfSpeed)
					{
						slowdown = 0f - runSpeed / 2f;
					}
				}
			}
			moveBackward = true;
			moveForward = false;
			if (!AIencounteredwall)
			{
				xspeed = runSpeed + traits.getMovementModifiers() + slowdown;
			}
			if (v.x < x - 3f)
			{
				faceLeft();
			}
		}
	}

	public void stopAll()
	{
		moveForward = false;
		moveBackward = false;
		xspeed = 0f;
		isMoving = false;
		onLadder = false;
		ladderDown = false;
		// Also empties the path. Callers that want a new route add points after calling this.
		path.Clear();
	}

	public new void move()
	{
		float slowdown = 0f;
		if (conditions.Count > 0)
		{
			foreach (StatusCondition condition in conditions)
			{
				if (condition.halfSpeed)
				{
					slowdown = runSpeed / 2f;
				}
			}
		}
		// The condition speed adds to the halving. With runSpeed 2, no trait bonus and a halfSpeed
		// condition, forward xspeed is 2 - 1 = 1.
		slowdown += conditionSpeed;
		if (moveBackward)
		{
			xspeed = 0f - (runSpeed + traits.getMovementModifiers()) + slowdown;
			// Walking off while at a station releases it, so a station is never left claimed by a
			// crewman that is moving away.
			if (inUse && isUsingStation)
			{
				clearUsing();
				inUse = false;
				itemToUse = string.Empty;
			}
			if (inUse && isReparing)
			{
				clearUsing();
			}
			isMoving = true;
		}
		if (moveForward)
		{
			xspeed = runSpeed + traits.getMovementModifiers() - slowdown;
			if (inUse && isUsingStation)
			{
				inUse = false;
				itemToUse = string.Empty;
			}
			if (inUse && isReparing)
			{
				clearUsing();
			}
			isMoving = true;
		}
		moveByXSpeed();
	}

	public bool checckIfAtEndLocation()
	{
		if (path.Count > 0)
		{
			// Measures against path[0], the next waypoint, not the final one. Within 8.1 counts as
			// arrived.
			float distanceToPoint = Vector2.Distance(GetPosition(), path[0]);
			if ((double)distanceToPoint <= 8.1)
			{
				return true;
			}
		}
		return false;
	}

	public int getMaxArmor()
	{
		// Sums the original armour values of whichever pieces are worn. Missing pieces add 0.
		// getCurrentArmor does the same with current values.
		int maxArmor = 0;
		if (headpeice != null)
		{
			maxArmor += headpeice.armorValueOrig;
		}
		if (chestpeice != null)
		{
			maxArmor += chestpeice.armorValueOrig;
		}
		if (leggings != null)
		{
			maxArmor += leggings.armorValueOrig;
		}
		return maxArmor;
	}

	public int getCurrentArmor()
	{
		int currentArmor = 0;
		if (headpeice != null)
		{
			currentArmor += headpeice.armorValue;
		}
		if (chestpeice != null)
		{
			currentArmor += chestpeice.armorValue;
		}
		if (leggings != null)
		{
			currentArmor += leggings.armorValue;
		}
		return currentArmor;
	}

	public void clearTempSprites()
	{
		// The path line is detached and emptied but its reference is kept. The markers are
		// detached and the list emptied.
		if (pathsprite != null)
		{
			pathsprite.RemoveFromContainer();
			pathsprite.Clear();
		}
		if (tempSprites != null)
		{
			foreach (CRobject tempSprite in tempSprites)
			{
				tempSprite.RemoveAllChildren();
				tempSprite.RemoveFromContainer();
			}
			tempSprites.Clear();
		}
	}

	public void clearAI()
	{
		goAndHarvest = false;
		guard = false;
	}

	public void removeGun()
	{
		gun = null;
	}

	public void handleSelectedOPtions()
	{
		foreach (SELoption item in options.getAllOptions())
		{
			// Menu entries start responding only after tutorial stage 3, or once the tutorial is
			// complete.
			if (isSelected && (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 3))
			{
				item.Update();
			}
			if (item.hoverSprite != null && item.container != null)
			{
				HoverInfoManager.checkIfHovering(item.hoverSprite);
			}
			if (!item.use)
			{
				continue;
			}
			// Consumes the click here and registers it with MouseManager and CrewmenManager, so
			// the same click does not also act as a deselect.
			item.use = false;
			MouseManager.registerLeftUsed();
			CrewmenManager.avoidDeclick = true;
			// Guard is accepted only when a gun is held. Each of the three choices resets the use
			// target, AI mode, path and markers before applying its own flags.
			if (item.isGuard && gun != null)
			{
				clearUsing();
				clearAI();
				guard = true;
				stopAll();
				clearPath();
				clearTempSprites();
				previousWasHarvest = false;
				previousWasGuard = true;
				TextFX guardText = new TextFX("guard", Vector2.zero, Color.black);
				AddChild(guardText);
				SpecialFX.runTextEffect(guardText);
				CrewmenManager.handlecrewmenUsedSelectedOption(item);
			}
			else if (item.isGather)
			{
				if (!TutorialManager.TutorialComplete() && TutorialManager.GetArrowCount() > 0 && TutorialManager.GetArrows()[0].container == item)
				{
					TutorialManager.ClearArrows();
				}
				clearUsing();
				clearAI();
				goAndHarvest = true;
				previousWasHarvest = true;
				stopAll();
				clearPath();
				clearTempSprites();
				TextFX harvestText = new TextFX("harvest", Vector2.zero, Color.black);
				AddChild(harvestText);
				SpecialFX.runTextEffect(harvestText);
				CrewmenManager.handlecrewmenUsedSelectedOption(item);
			}
			else if (item.isReturn)
			{
				clearUsing();
				clearAI();
				clearPath();
				clearTempSprites();
				previousWasGuard = false;
				previousWasHarvest = false;
				stopAll();
				TextFX returnText = new TextFX("Return", Vector2.zero, Color.black);
				AddChild(returnText);
				SpecialFX.runTextEffect(returnText);
				CrewmenManager.handlecrewmenUsedSelectedOption(item);
			}
		}
	}

	public float GetCurrentHungerLevel()
	{
		return hunger;
	}

	public float GetCurrentSleepLevel()
	{
		return sleep;
	}

	public float GetCurrentBoredLevel()
	{
		return bored;
	}

	public void SetHunger(float h)
	{
		// These setters store the value as given, with no clamping to the maxima.
		hunger = h;
	}

	public void SetSleep(float s)
	{
		sleep = s;
	}

	public void SetBored(float b)
	{
		bored = b;
	}

	public float GetMaxHunger()
	{
		return hungerOrig;
	}

	public float GetMaxSleep()
	{
		return sleepOrig;
	}

	public float GetMaxBored()
	{
		return boredOrig;
	}
}
