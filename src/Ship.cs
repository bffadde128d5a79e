/*
 * Models one ship as a display container that holds a hull sprite and a tile-map interior, and
 * keeps lists of its stations, rooms, doors, elevators, guns, fires, hull leaks and engine
 * effects. Setup runs in a fixed order: SetupShipAppearance and setupBaseStats store fields,
 * stations and engine effects are queued, then actuallyGenerateTheShip loads the map, finds the
 * obstacle, background and hidden layers, and builds doors, rooms and elevators from the map's
 * objects. Most placement, hazard and collision methods read map, obstacles, background or rooms,
 * so they need that generation step first. Damage goes through doDamageToShip, shields first and
 * then armor, and hazards put fires and leaks on background tiles. Once the ship is wrecked,
 * runnDestroyedShipGraphics swaps the hull for destruction graphics, kills or ejects crew standing
 * on the map, and fades the ship out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Ship : CRobject
{
	/// <summary>
	/// Countdown used only by runnDestroyedShipGraphics. It drops each time the explosion cooldown
	/// expires, and once it reaches zero every crewman on this map is killed and the ship's alpha
	/// starts to fall.
	/// </summary>
	public float deadcounter = 10f;

	public Vector2 desiredPosition;

	public Vector2 startPosition;

	private string tileSetPath;

	private string tilesetToUse;

	private string spriteName;

	public string iconString;

	public bool unmanned;

	public int cargoPods;

	/// <summary>
	/// Faded copies of the hull sprite drawn behind the ship as a speed trail. RunEngineGraphics
	/// grows or shrinks this list by one copy at a time.
	/// </summary>
	private List<CRobject> trail;

	/// <summary>
	/// Timer between trail changes. Each time it drains below zero it resets to 0.5, so the trail
	/// changes length gradually and not all at once.
	/// </summary>
	private float trailcounter = 0.5f;

	protected List<ShipEngineEffect> engineeffects;

	public bool swapsTargets;

	public bool rise;

	public bool goLeft;

	public bool goRight;

	public bool goOffLeft;

	public bool goOffRight;

	public bool EMP;

	public bool landed;

	public FSprite shieldsprite;

	public bool combatHide;

	public bool destroyed;

	public int currentIndex;

	/// <summary>
	/// Combined with modAccuracy and scanAMT in GetAccuracy and clamped there to the range 0 to
	/// 100.
	/// </summary>
	public int baseAccuracy = 60;

	public int crewCount;

	public TMXMap map;

	public TMXLayer obstacles;

	public TMXLayer hiddenWalls;

	public TMXLayer background;

	public float yspeed;

	public string oulineScanString;

	public string detailScanString;

	public int cost;

	public string shipName;

	public string unknownName;

	public float shields;

	/// <summary>
	/// Maximum values for shields and armor, set by setupBaseStats. actuallyGenerateTheShip lowers
	/// the current values to these caps if they are higher.
	/// </summary>
	public float shieldOrig;

	public float armorOrig;

	public float armor;

	public float topSpeed;

	public bool isScanned;

	public int energyMax;

	public int currentEnergy;

	public int engineEnergy;

	public int systemEnergy;

	public int systemEnergyInUse;

	public int prevSystemEnergy;

	/// <summary>
	/// Energy shared among the guns by updateGuns, which hands it out only when this value differs
	/// from prevWeaponEnergy.
	/// </summary>
	public int weaponEnergy;

	/// <summary>
	/// Last weaponEnergy that updateGuns handed out. removeGun and addGunToShip set it to 999 so
	/// the next updateGuns call shares the energy again.
	/// </summary>
	private int prevWeaponEnergy;

	public bool onPlanet;

	public float scanTime = 10f;

	public float scanTImeOG = 10f;

	private float oxygen;

	public string shipSaveName;

	public string description;

	public string statstring;

	public string race = "human";

	/// <summary>
	/// Anchor point for a rattle. Each shake step starts from here, and the ship returns here when
	/// the rattle ends.
	/// </summary>
	private Vector2 originalPosition = new Vector2(0f, 0f);

	/// <summary>
	/// Maps a destruction graphic name to its position. It is filled by addDestructionGraphic and
	/// turned into DestructionGraphic objects by getDestructionGraphics.
	/// </summary>
	private Dictionary<string, Vector2> destructionGraphics;

	/// <summary>
	/// Number of runnDestroyedShipGraphics calls spent on the early phase of small random fires,
	/// leaks and explosions. It drops by one per call, so the collapse step runs on the 51st call.
	/// </summary>
	private float initialDestruction = 50f;

	private bool generatedGraphics;

	private List<ShipConditions> conditions;

	public List<Crewmen> actors;

	protected float addX;

	private List<ShipDoor> doors;

	private List<ShipElevator> elevators;

	public bool showCrewOnDeath;

	protected int maxGunSlots;

	/// <summary>
	/// Six gun slots indexed by slot number. getMaxGunSlots reports how many of them the ship
	/// counts as usable.
	/// </summary>
	private ShipGun[] guns;

	/// <summary>
	/// Rooms built from the map's "room" objects. A room's roomNo equals its index here, which
	/// getSpecificRoom relies on.
	/// </summary>
	private List<CRShipRoom> rooms;

	public List<CRDebris> debris;

	private List<Stations> stations;

	public bool beingScanned;

	public bool stationDamaged;

	/// <summary>
	/// Each entry is a two-element pair: an item name and its hover text.
	/// </summary>
	private List<string[]> lootList;

	public float modAccuracy;

	public List<ShipFire> fires;

	public List<HullLeak> leaks;

	/// <summary>
	/// Shake steps left in the current rattle. Zero means the ship is idle and a new rattle may
	/// start.
	/// </summary>
	private int rattleAmount;

	public bool isBeingRattled;

	/// <summary>
	/// Shake strength. The offset of each step is this value divided by five, capped at 10.
	/// </summary>
	private float rattlePower;

	/// <summary>
	/// Index into stations. The default of 99 makes getSelectedStation return null unless the ship
	/// has more than 99 stations.
	/// </summary>
	public int currentSelectedStation = 99;

	public bool isEnemy;

	public bool dead;

	public bool statDead;

	public bool pleaseRemove;

	/// <summary>
	/// Time left before runnDestroyedShipGraphics spawns its next explosion effect.
	/// </summary>
	private float destructCooldown;

	/// <summary>
	/// Destruction graphics placed on screen. The list stays null until getDestructionGraphics
	/// runs, and runnDestroyedShipGraphics uses that null as its guard so the collapse happens
	/// once.
	/// </summary>
	private List<DestructionGraphic> destructionGraphicss;

	public int size;

	public string id = string.Empty;

	public FLabel alertLabel;

	public int debrisAmount;

	public bool hasTarget;

	public bool removedAGun;

	public bool hasFood;

	public bool hasMedical;

	public bool hasSleep;

	public bool hasEntertainment;

	public bool hasTactical;

	public bool hasNavigation;

	public bool hasEngineering;

	public bool hasScanner;

	public float navAMT;

	public float tactAMT;

	public float engAMT;

	public float scanAMT;

	public float navNeg;

	/// <summary>
	/// Only stations, trail and engineeffects are created up front. The other lists are created
	/// lazily by the methods that first add to them.
	/// </summary>
	public Ship()
	{
		this.stations = new List<Stations>();
		this.trail = new List<CRobject>();
		this.engineeffects = new List<ShipEngineEffect>();
	}

	/// <summary>
	/// Finds the station by reference, detaches it and its children from the display, and drops it
	/// from the list.
	/// </summary>
	public void RemoveStation(Stations station)
	{
		for (int i = 0; i < this.stations.Count; i++)
		{
			if (this.stations[i] == station)
			{
				this.stations[i].RemoveAllChildren();
				this.stations[i].RemoveFromContainer();
				this.stations.Remove(this.stations[i]);
			}
		}
	}

	/// <summary>
	/// Adds up powerCost for the stations that are undamaged, powered and in use. For example,
	/// stations costing 2 and 3 that are both in use give 5, or 3 if the first is damaged.
	/// </summary>
	public int CalculatePowerUsed()
	{
		int powerUsed = 0;
		foreach (Stations current in this.stations)
		{
			if (!current.isDamaged() && current.isPowered() && current.inUse)
			{
				powerUsed += current.powerCost;
			}
		}
		return powerUsed;
	}

	public void removeAlert()
	{
		if (this.alertLabel != null)
		{
			this.alertLabel.RemoveFromContainer();
			this.alertLabel = null;
		}
	}

	/// <summary>
	/// Gives zero when the ship has no navigation station. Otherwise speed grows linearly with
	/// engineEnergy, gets a small navigation bonus, and loses the navNeg penalty.
	/// </summary>
	public float GetTravelSpeed()
	{
		if (!this.hasNavigation)
		{
			return 0f;
		}
		// For example, topSpeed 5 and engineEnergy 4 give 5 / 10 * 4 = 2. A navAMT of 100 then
		// adds 0.1, making 2.1.
		float speed = this.topSpeed / 10f * this.engineEnergy;
		speed += this.navAMT * 0.001f;
		// With a navNeg of 0.5 the 2.1 above becomes 1.6. Any result of zero or less is returned
		// as 0.
		if (speed - this.navNeg > 0f)
		{
			return speed - this.navNeg;
		}
		return 0f;
	}

	/// <summary>
	/// Builds display lines in this order: name, shields, armor, speed, then the number of filled
	/// gun slots.
	/// </summary>
	public List<string> GetBaseDetails()
	{
		List<string> details = new List<string>();
		details.Add(this.shipName);
		details.Add("Shields: " + this.shields);
		details.Add("Armor: " + this.armor);
		// The speed shown is topSpeed minus 0.1.
		details.Add("speed: " + (this.topSpeed - 0.1f));
		int gunCount = 0;
		if (this.guns != null)
		{
			// Counts over six slots, the same size as the array that actuallyGenerateTheShip and
			// addGunToShip allocate.
			for (int i = 0; i < 6; i++)
			{
				if (this.guns[i] != null)
				{
					gunCount++;
				}
			}
		}
		details.Add("Guns: " + gunCount);
		return details;
	}

	/// <summary>
	/// Clamps the sum to the range 0 to 100. For example, 60 + 30 + 20 = 110 returns 100, and 60 -
	/// 70 + 0 returns 0.
	/// </summary>
	public float GetAccuracy()
	{
		if (this.baseAccuracy + this.modAccuracy + this.scanAMT < 0f)
		{
			return 0f;
		}
		if (this.baseAccuracy + this.modAccuracy + this.scanAMT > 100f)
		{
			return 100f;
		}
		return this.baseAccuracy + this.modAccuracy + this.scanAMT;
	}

	/// <summary>
	/// Creates the red warning label on the first call. Each call after that fades it, and it jumps
	/// back to full opacity when it reaches zero, which makes it blink. removeAlert destroys it.
	/// </summary>
	public void runAlert()
	{
		if (this.alertLabel == null)
		{
			this.alertLabel = new FLabel("emulogic", "HOSTILE!\n\n\n\n\nUNSCANNED");
			this.alertLabel.scale = 0.5f;
			base.AddChild(this.alertLabel);
			this.alertLabel.sortZ = 10f;
			this.alertLabel.color = Color.red;
		}
		// The fade is scaled by frame time and the game speed setting, so the blink rate does not
		// depend on frame rate.
		this.alertLabel.alpha -= 0.005f * SettingsManager.modspeed * Time.deltaTime;
		if (this.alertLabel.alpha <= 0f)
		{
			this.alertLabel.alpha = 1f;
		}
	}

	public List<CRDebris> getDebris()
	{
		return this.debris;
	}

	/// <summary>
	/// Returns null when the index is past the end of the list, which includes the default of 99.
	/// </summary>
	public Stations getSelectedStation()
	{
		if (this.currentSelectedStation <= this.stations.Count - 1)
		{
			return this.stations[this.currentSelectedStation];
		}
		return null;
	}

	public int getIndexOfStation(Stations station)
	{
		return this.stations.IndexOf(station);
	}

	/// <summary>
	/// Every station whose position lies inside the room's bounding box has a 90% chance of being
	/// damaged.
	/// </summary>
	public void damageAllStationsINRooms(CRShipRoom room)
	{
		foreach (Stations current in this.stations)
		{
			if (room.boundingBox().Contains(current.GetPosition()))
			{
				// Random.Range(0, 100) with integers gives 0 to 99, so rolls 0 to 89 pass. That is
				// 90 of 100 values.
				int roll = UnityEngine.Random.Range(0, 100);
				if (roll < 90)
				{
					current.damageStation();
				}
			}
		}
	}

	public List<ShipConditions> getAllShipConditions()
	{
		return this.conditions;
	}

	public void HideEngineEffect()
	{
		if (this.engineeffects != null)
		{
			for (int i = 0; i < this.engineeffects.Count; i++)
			{
				this.engineeffects[i].isVisible = false;
			}
		}
	}

	public List<ShipEngineEffect> GetTrail()
	{
		return this.engineeffects;
	}

	/// <summary>
	/// amt sets the target trail length, while engineEnergy drives the engine effect strength. Both
	/// go to zero when amt is zero or less, and an amt over 100 is treated as 0.
	/// </summary>
	public void RunEngineGraphics(float amt)
	{
		// For example, engineEnergy 6 sends 0.6 to every engine effect.
		float amt2 = this.engineEnergy * 0.1f;
		if (amt <= 0f)
		{
			amt2 = 0f;
		}
		if (amt > 100f)
		{
			amt = 0f;
		}
		for (int i = 0; i < this.engineeffects.Count; i++)
		{
			this.engineeffects[i].update(amt2);
		}
		// The target is amt rounded up, so amt 2.3 asks for three trail copies.
		int trailLength = (int)Mathf.Ceil(amt);
		if (trailLength != this.trail.Count)
		{
			// The trail changes by at most one copy each time this timer drains, so it grows or
			// shrinks step by step.
			this.trailcounter -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
			if (this.trailcounter <= 0f)
			{
				this.trailcounter = 0.5f;
				// New copies reuse the hull sprite at the hull's offset and sit at the back of the
				// draw order.
				if (trailLength > this.trail.Count)
				{
					CRobject cRobject = new CRobject();
					cRobject.setSprite(this.getSpriteString());
					base.AddChild(cRobject);
					cRobject.x = this.adjX;
					cRobject.y = this.adjY;
					cRobject.MoveToBack();
					cRobject.sortZ = 0f;
					this.trail.Add(cRobject);
				}
				else if (trailLength < this.trail.Count)
				{
					// Shrinking removes the oldest copy, at index 0, and detaches it from the
					// display.
					this.trail[0].RemoveAllChildren();
					this.trail[0].RemoveFromContainer();
					this.trail.RemoveAt(0);
				}
			}
		}
		if (this.trail.Count > 0)
		{
			for (int j = 0; j < this.trail.Count; j++)
			{
				// When another ship is the one on view, it hides the copy at index 0 and stops
				// there without repositioning anything.
				if (ShipManager.getCurrentlyVisibleShip() != this)
				{
					if (this.trail[j].isVisible)
					{
						this.trail[j].isVisible = false;
					}
					return;
				}
				// Copies fade and spread out with their index. With three copies the alphas are
				// 0.06, 0.04 and 0.02, and the x offsets are adjX + 8, + 16 and + 24.
				this.trail[j].alpha = (this.trail.Count - j) * 0.02f;
				this.trail[j].x = this.adjX + ((j + 1) * 8);
			}
		}
	}

	public bool hasElevator()
	{
		return this.elevators != null && this.elevators.Count > 0;
	}

	/// <summary>
	/// Returns the position of a randomly chosen obstacle tile. The destruction sequence uses it to
	/// place explosions.
	/// </summary>
	public Vector2 getRandomObstacleSpot()
	{
		Vector2 result = new Vector2(0f, 0f);
		int count = this.obstacles.tiles.Count;
		int index = UnityEngine.Random.Range(0, count - 1);
		result = new Vector2(this.obstacles.tiles[index].x, this.obstacles.tiles[index].y);
		return result;
	}

	/// <summary>
	/// Keeps one condition per name. A repeat of a name does not add a new entry. It only raises
	/// the existing entry's cooldown if the new one is longer.
	/// </summary>
	public void addShipConditionToShip(ShipConditions condition)
	{
		if (this.conditions == null)
		{
			this.conditions = new List<ShipConditions>();
		}
		else
		{
			using (List<ShipConditions>.Enumerator enumerator = this.conditions.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ShipConditions current = enumerator.Current;
					// For example, an existing cooldown of 3 and an incoming cooldown of 5 leave
					// one entry with cooldown 5. An incoming 2 changes nothing.
					if (current.name == condition.name)
					{
						if (current.cooldown < condition.cooldown)
						{
							current.cooldown = condition.cooldown;
						}
						return;
					}
				}
			}
		}
		this.conditions.Add(condition);
	}

	/// <summary>
	/// Copies the source condition's fields into a new instance, so later changes to the ship's
	/// entry do not touch the source. The copy then goes through the same name check as
	/// addShipConditionToShip.
	/// </summary>
	public void CloneConditionToShip(ShipConditions condition)
	{
		ShipConditions shipConditions = new ShipConditions();
		shipConditions.isEMP = condition.isEMP;
		shipConditions.isHidden = condition.isHidden;
		shipConditions.isDot = condition.isDot;
		shipConditions.isSlow = condition.isSlow;
		shipConditions.isEwar = condition.isEwar;
		shipConditions.cooldown = condition.cooldown;
		shipConditions.amount = condition.amount;
		shipConditions.isFlip = condition.isFlip;
		shipConditions.previousShipStat = condition.previousShipStat;
		shipConditions.complete = false;
		shipConditions.name = condition.name;
		// An empty or null hover text falls back to the condition's name.
		if (condition.hoverInfo == null || condition.hoverInfo == string.Empty)
		{
			shipConditions.hoverInfo = shipConditions.name;
		}
		else
		{
			shipConditions.hoverInfo = condition.hoverInfo;
		}
		shipConditions.isSpeed = condition.isSpeed;
		shipConditions.isKillSwitch = condition.isKillSwitch;
		shipConditions.imageString = condition.imageString;
		this.addShipConditionToShip(shipConditions);
	}

	/// <summary>
	/// Fires cannot damage stations while the tutorial is unfinished and at level 7 or below.
	/// </summary>
	public void checkFireForDamageStation(ShipFire fire)
	{
		// Only the first undamaged station whose box contains the fire is checked. The method
		// returns after it whether or not damage happened.
		if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 7)
		{
			return;
		}
		Vector2 fireLoc = new Vector2(fire.x, fire.y);
		for (int i = 0; i < this.stations.Count; i++)
		{
			if (!this.stations[i].isDamaged())
			{
				if (this.stations[i].boundingBox().Contains(fireLoc))
				{
					int roll = UnityEngine.Random.Range(0, 100);
					// Older fires are more likely to do damage. With an activetime of 30, rolls 70
					// to 99 pass, which is a 30% chance.
					if (roll + fire.activetime > 99f)
					{
						this.stations[i].damageStation();
						FXObject fXObject = new FXObject();
						fXObject.callmetalxplodeSPACE();
						this.stations[i].AddChild(fXObject);
						SpecialFX.runSpecialEffect(fXObject);
					}
					return;
				}
			}
		}
	}

	/// <summary>
	/// A spot can hold a fire only if it is a background tile inside the room, is not already
	/// covered by a fire, and has no door 16 pixels below it but does have an obstacle tile there,
	/// so the fire rests on a floor. One such spot is picked at random. If there is none, nothing
	/// happens.
	/// </summary>
	public void addFireToRoom(CRShipRoom room)
	{
		if (this.fires == null)
		{
			this.fires = new List<ShipFire>();
		}
		List<TMXTile> backgroundTiles = this.background.tiles;
		List<TMXTile> obstacleTiles = this.obstacles.tiles;
		List<Vector2> fireSpots = new List<Vector2>();
		for (int i = 0; i < backgroundTiles.Count; i++)
		{
			Vector2 tileSpot = new Vector2(backgroundTiles[i].x, backgroundTiles[i].y);
			Vector2 desiredPos = new Vector2(tileSpot.x, tileSpot.y - 16f);
			bool canBurn = false;
			// The canBurn flag is set here and then cleared if any existing fire's bounding box
			// already covers the tile.
			if (room.boundingBox().Contains(tileSpot))
			{
				canBurn = true;
				if (canBurn)
				{
					for (int j = 0; j < this.fires.Count; j++)
					{
						if (j != i)
						{
							if (this.fires[j].boundingBox().Contains(tileSpot))
							{
								canBurn = false;
							}
						}
					}
				}
			}
			// desiredPos is the spot one tile below the candidate tile. A door there rules the
			// tile out.
			if (canBurn && this.doors != null && this.doors.Count > 0)
			{
				foreach (ShipDoor door in this.doors)
				{
					if (door.boundingBox().Contains(desiredPos))
					{
						canBurn = false;
					}
				}
			}
			// Here canBurn is reused to mean that a floor was found. It is reset and becomes true
			// only if an obstacle tile contains the spot below.
			if (canBurn)
			{
				canBurn = false;
				foreach (TMXTile obstacleTile in obstacleTiles)
				{
					if (!canBurn && obstacleTile.boundingBox().Contains(desiredPos))
					{
						canBurn = true;
					}
				}
				if (canBurn)
				{
					fireSpots.Add(tileSpot);
				}
			}
		}
		// count is taken before the add, so the danger sound plays only when this is the ship's
		// first fire.
		if (fireSpots.Count > 0)
		{
			int count = this.fires.Count;
			CRSoundManager.playSoundEffect("hullleak");
			int index = UnityEngine.Random.Range(0, fireSpots.Count);
			Vector2 fireSpot = fireSpots[index];
			FXObject fXObject = new FXObject();
			fXObject.callSmallMissleExplodeSPACE();
			fXObject.x = fireSpot.x;
			fXObject.y = fireSpot.y;
			this.map.AddChild(fXObject);
			SpecialFX.runSpecialEffect(fXObject);
			ShipFire shipFire = new ShipFire();
			shipFire.x = fireSpot.x;
			shipFire.y = fireSpot.y;
			this.map.AddChild(shipFire);
			shipFire.sortZ = 4f;
			this.fires.Add(shipFire);
			foreach (CRShipRoom shipRoom in this.rooms)
			{
				if (shipRoom.boundingBox().Contains(shipFire.GetPosition()))
				{
					shipFire.roomno = shipRoom.roomNo;
				}
			}
			// A count of zero means the ship had no fires before this one.
			if (count <= 0)
			{
				CRSoundManager.playSoundEffect("status_danger");
			}
		}
	}

	/// <summary>
	/// Picks a random background tile inside the room that no existing leak covers. Unlike fires,
	/// leaks do not need a floor below them.
	/// </summary>
	public void addHullLeakToRoom(CRShipRoom room)
	{
		if (this.leaks == null)
		{
			this.leaks = new List<HullLeak>();
		}
		List<TMXTile> tiles = this.background.tiles;
		List<Vector2> leakSpots = new List<Vector2>();
		for (int i = 0; i < tiles.Count; i++)
		{
			Vector2 tileSpot = new Vector2(tiles[i].x, tiles[i].y);
			if (room.boundingBox().Contains(tileSpot))
			{
				// A leak is blocked only when an existing leak's bounding box contains the tile.
				bool free = true;
				for (int j = 0; j < this.leaks.Count; j++)
				{
					if (j != i)
					{
						if (this.leaks[j].boundingBox().Contains(tileSpot))
						{
							free = false;
						}
					}
				}
				if (free)
				{
					leakSpots.Add(tileSpot);
				}
			}
		}
		if (leakSpots.Count > 0)
		{
			int count = this.leaks.Count;
			CRSoundManager.playSoundEffect("hullleak");
			int index = UnityEngine.Random.Range(0, leakSpots.Count);
			Vector2 leakSpot = leakSpots[index];
			// Tells the room it has a leak and gives the new leak the room's number, plus
			// explosion effects and a shake.
			room.addHulLeak();
			HullLeak hullLeak = new HullLeak();
			this.leaks.Add(hullLeak);
			this.map.AddChild(hullLeak);
			hullLeak.x = leakSpot.x;
			hullLeak.y = leakSpot.y;
			hullLeak.sortZ = 5f;
			hullLeak.roomNo = room.roomNo;
			FXObject fXObject = new FXObject();
			fXObject.x = leakSpot.x;
			fXObject.y = leakSpot.y;
			fXObject.callmetalxplodeSPACE();
			this.map.AddChild(fXObject);
			SpecialFX.runSpecialEffect(fXObject);
			SpecialFX.generateExplosions(leakSpot, this.map, 1f, 8f);
			// A power of 5 becomes a rattlePower of 12.5, which means 12 shake steps of 2.5 pixels
			// each.
			this.setAndRattleShip(5f);
			// A leak under a station is marked as obscured.
			foreach (Stations current in this.stations)
			{
				if (current.boundingBox().Contains(leakSpot))
				{
					hullLeak.isObscured = true;
				}
			}
			if (count <= 0)
			{
				CRSoundManager.playSoundEffect("status_danger");
			}
		}
	}

	/// <summary>
	/// Creates the list on first use, so at least one add must come before getItemFromLootList.
	/// </summary>
	public void addItemToLootList(string item, string hoverInfo)
	{
		if (this.lootList == null)
		{
			this.lootList = new List<string[]>();
		}
		string[] lootEntry = new string[]
		{
			item,
			hoverInfo
		};
		this.lootList.Add(lootEntry);
	}

	/// <summary>
	/// Gives a random loot pair with a chance percent probability, removes it so it cannot drop
	/// twice, and returns two empty strings otherwise.
	/// </summary>
	public string[] getItemFromLootList(float chance)
	{
		string[] loot = new string[]
		{
			string.Empty,
			string.Empty
		};
		if (this.lootList.Count > 0)
		{
			// The roll is an integer from 0 to 99 stored as a float. A chance of 25 therefore
			// passes on 26 of the 100 values.
			float roll = UnityEngine.Random.Range(0, 100);
			if (roll <= chance)
			{
				int index = UnityEngine.Random.Range(0, this.lootList.Count);
				loot = this.lootList[index];
				this.lootList.RemoveAt(index);
			}
		}
		return loot;
	}

	/// <summary>
	/// About 26% of calls (rolls 0 to 25) give anything. Of those, rolls 71 to 99 try to give a
	/// random station's item, and rolls 0 to 70 give repair plates.
	/// </summary>
	public string[] getItemFromWreckedShip()
	{
		int dropRoll = UnityEngine.Random.Range(0, 100);
		if (dropRoll <= 25)
		{
			int itemRoll = UnityEngine.Random.Range(0, 100);
			// If the station roll comes up but the ship has no stations, the method falls through
			// to the empty pair.
			if (itemRoll > 70)
			{
				if (this.stations.Count > 0)
				{
					int index = UnityEngine.Random.Range(0, this.stations.Count);
					CRInventoryItem cRInventoryItem = MasterItemGenerator.GenerateInventoryItemByString(this.stations[index].inventoryItemString);
					return new string[]
					{
						cRInventoryItem.saveName,
						cRInventoryItem.itemName
					};
				}
			}
			else
			{
				return new string[]
				{
					"armorplates",
					"Repair Plates"
				};
			}
		}
		return new string[]
		{
			string.Empty,
			string.Empty
		};
	}

	/// <summary>
	/// Picks a room uniformly at random. The rooms list must not be empty.
	/// </summary>
	public CRShipRoom getRandomRoom()
	{
		int index = UnityEngine.Random.Range(0, this.rooms.Count);
		return this.rooms[index];
	}

	public Vector2 getRandomSpotOnShip()
	{
		int index = UnityEngine.Random.Range(0, this.background.tiles.Count);
		return new Vector2(this.background.tiles[index].x, this.background.tiles[index].y);
	}

	/// <summary>
	/// Places a fire on any background tile, with none of the room, door or floor checks that
	/// addFireToRoom uses. It then gives the fire the number of the room that contains it.
	/// </summary>
	public void addFiresToRandomRoom()
	{
		Vector2 fireSpot = this.getRandomSpotOnShip();
		FXObject fXObject = new FXObject();
		fXObject.callSmallMissleExplodeSPACE();
		fXObject.x = fireSpot.x;
		fXObject.y = fireSpot.y;
		SpecialFX.runSpecialEffect(fXObject);
		ShipFire shipFire = new ShipFire();
		shipFire.x = fireSpot.x;
		shipFire.y = fireSpot.y;
		this.map.AddChild(shipFire);
		shipFire.sortZ = 4f;
		if (this.fires == null)
		{
			this.fires = new List<ShipFire>();
		}
		foreach (CRShipRoom current in this.rooms)
		{
			if (current.boundingBox().Contains(shipFire.GetPosition()))
			{
				shipFire.roomno = current.roomNo;
			}
		}
		this.fires.Add(shipFire);
	}

	/// <summary>
	/// Multiplies the power by 2.5 and starts a rattle. Zero or negative power is ignored.
	/// </summary>
	public void setAndRattleShip(float power)
	{
		if (power > 0f)
		{
			this.rattlePower = power * 2.5f;
			this.rattleShip();
		}
	}

	/// <summary>
	/// Each call is one shake step, so the caller must keep calling it while isBeingRattled is
	/// true. A new rattle starts only when the ship is idle.
	/// </summary>
	public void rattleShip()
	{
		if (!this.isBeingRattled && this.rattleAmount == 0)
		{
			this.isBeingRattled = true;
			this.originalPosition = new Vector2(this.x, this.y);
			// Weak rattles get three steps per whole unit of power and a 2-point power boost. For
			// example, power 3.5 gives 3 * 3 = 9 steps and then power 5.5. A result of 0 steps is
			// raised to 1.
			if (this.rattlePower < 5f)
			{
				this.rattleAmount = (int)this.rattlePower * 3;
				this.rattlePower += 2f;
				if (this.rattleAmount == 0)
				{
					this.rattleAmount = 1;
				}
			}
			else
			{
				this.rattleAmount = (int)this.rattlePower;
			}
			// Strong rattles are capped at 20 steps. For example, setAndRattleShip(100) gives
			// power 250, which is 20 steps.
			if (this.rattlePower >= 50f)
			{
				this.rattleAmount = 20;
			}
		}
		// Each step first snaps back to the anchor, so offsets never add up across steps.
		if (this.isBeingRattled)
		{
			if (this.x != this.originalPosition.x)
			{
				this.x = this.originalPosition.x;
			}
			if (this.y != this.originalPosition.y)
			{
				this.y = this.originalPosition.y;
			}
			// For example, power 12.5 gives a 2.5-pixel offset. The offset is capped at 10.
			float offset = this.rattlePower / 5f;
			if (offset > 10f)
			{
				offset = 10f;
			}
			// An integer roll from 0 to 9 that passes on 6 to 9, so the direction is negative 40%
			// of the time. The axis roll below works the same way, so 40% of steps move along x.
			float directionRoll = UnityEngine.Random.Range(0, 10);
			if (directionRoll > 5f)
			{
				offset *= -1f;
			}
			float axisRoll = UnityEngine.Random.Range(0, 10);
			if (axisRoll > 5f)
			{
				this.x += offset;
			}
			else
			{
				this.y += offset;
			}
			// On the last step the ship returns to the anchor at whole-pixel coordinates and the
			// power resets.
			this.rattleAmount--;
			if (this.rattleAmount == 0)
			{
				this.isBeingRattled = false;
				this.x = this.originalPosition.x;
				this.y = this.originalPosition.y;
				this.rattleAmount = 0;
				this.rattlePower = 0f;
				this.x = Mathf.Floor(this.x);
				this.y = Mathf.Floor(this.y);
			}
		}
	}

	/// <summary>
	/// Queues a station before generation. actuallyGenerateTheShip later attaches the queued
	/// stations to the map.
	/// </summary>
	public void addStationToList(Stations station)
	{
		if (this.stations == null)
		{
			this.stations = new List<Stations>();
		}
		this.stations.Add(station);
		station.setupOutline();
	}

	public List<ShipFire> getFires()
	{
		return this.fires;
	}

	/// <summary>
	/// Returns the first station with a matching id, or null.
	/// </summary>
	public Stations GetStationById(string id)
	{
		foreach (Stations current in this.stations)
		{
			if (current.id == id)
			{
				return current;
			}
		}
		return null;
	}

	public List<HullLeak> getLeaks()
	{
		return this.leaks;
	}

	public List<Stations> getAllStations()
	{
		return this.stations;
	}

	/// <summary>
	/// Drives a placement preview under the mouse. It snaps the station to a tile and marks
	/// collisions by setting intersectsWall and tinting the overlapping items red.
	/// </summary>
	public void alignStationToTilesandCheckintersect(Stations station)
	{
		Vector2 localMousePosition = this.map.GetLocalMousePosition();
		station.x = localMousePosition.x;
		station.y = localMousePosition.y;
		Vector2 origin = new Vector2(0f, 0f);
		station.foundSpot = false;
		bool foundTile = false;
		foreach (TMXTile backgroundTile in this.background.tiles)
		{
			// point is the station's lower-left corner if the station were centred on the mouse.
			Vector2 point = new Vector2(localMousePosition.x - station.width / 2f, localMousePosition.y - station.height / 2f);
			Rect tileRect = new Rect(backgroundTile.x - backgroundTile.width / 2f, backgroundTile.y - backgroundTile.height / 2f, backgroundTile.width, backgroundTile.height);
			if (tileRect.Contains(point))
			{
				// Moves the station so its lower-left corner lines up with the containing tile's
				// lower-left corner. If several tiles match, the last one wins.
				origin = new Vector2(backgroundTile.x - backgroundTile.width / 2f + station.width / 2f, backgroundTile.y - backgroundTile.height / 2f + station.height / 2f);
				foundTile = true;
			}
		}
		if (foundTile)
		{
			station.x = origin.x;
			station.y = origin.y;
			station.foundSpot = true;
		}
		station.intersectsWall = false;
		foreach (TMXTile obstacleTile in this.obstacles.tiles)
		{
			// Wall rectangles are shrunk by 2 pixels on each side, so a station that only touches
			// a wall's edge is not flagged.
			Rect wallRect = new Rect(obstacleTile.x - obstacleTile.width / 2f + 2f, obstacleTile.y - obstacleTile.height / 2f + 2f, obstacleTile.width - 4f, obstacleTile.height - 4f);
			if (station.boundingBox().CheckIntersect(wallRect))
			{
				obstacleTile.setColor(Color.red);
				station.intersectsWall = true;
				station.setColor(Color.red);
			}
			else if (obstacleTile.currentColor() != Color.white)
			{
				obstacleTile.setColor(Color.white);
			}
		}
		// Doors are tested against the station's centre only.
		Vector2 stationPosition = new Vector2(station.x, station.y);
		if (this.doors != null && this.getDoors().Count > 0)
		{
			for (int i = 0; i < this.doors.Count; i++)
			{
				if (this.doors[i].boundingBox().Contains(stationPosition))
				{
					station.setColor(Color.red);
					station.intersectsWall = true;
				}
			}
		}
		// Each other station whose centre falls inside this station's box turns red. Stations that
		// no longer overlap are reset to white.
		for (int j = 0; j < this.stations.Count; j++)
		{
			Vector2 otherStationPosition = new Vector2(this.stations[j].x, this.stations[j].y);
			if (station.boundingBox().Contains(otherStationPosition))
			{
				this.stations[j].setColor(Color.red);
				station.intersectsWall = true;
				station.setColor(Color.red);
			}
			else if (this.stations[j].currentColor() != Color.white)
			{
				this.stations[j].setColor(Color.white);
			}
		}
		// The station goes back to white only when none of the checks above flagged it.
		if (!station.intersectsWall && station.currentColor() != Color.white)
		{
			station.setColor(Color.white);
		}
	}

	/// <summary>
	/// Places the ship so the map is centred on the origin, shifted by a twelfth of the width and
	/// by addX. It then sets both the start and desired positions there.
	/// </summary>
	public void PositionIt()
	{
		// Flooring keeps the ship on whole pixels.
		this.x = -(this.map.mapWidth / 2f + this.width / 12f - this.addX);
		this.y = -(this.map.mapHeight / 2f);
		this.x = Mathf.Floor(this.x);
		this.y = Mathf.Floor(this.y);
		this.desiredPosition = this.GetPosition();
		this.startPosition = this.GetPosition();
	}

	/// <summary>
	/// The order matters. The map must load before PositionIt reads its size, and the layers must
	/// be found before generateGameObjects, because doors and elevators look up background tiles.
	/// </summary>
	public void actuallyGenerateTheShip()
	{
		this.sortZ = 5f;
		this.setSprite(this.spriteName);
		this.map = new TMXMap();
		// tileSetPath and tilesetToUse come from SetupShipAppearance, which has to run first.
		this.map.LoadMapFile(this.tileSetPath, this.tilesetToUse);
		this.PositionIt();
		base.AddChild(this.map);
		this.map.shouldSortByZ = true;
		this.map.sortZ = 1f;
		// Layers are picked out by name. The "hidden" layer is kept but not drawn.
		foreach (TMXLayer tMXLayer in this.map.Layers)
		{
			if (tMXLayer.name == "obstacles")
			{
				this.obstacles = tMXLayer;
			}
			if (tMXLayer.name == "background")
			{
				this.background = tMXLayer;
			}
			if (tMXLayer.name == "hidden")
			{
				tMXLayer.isVisible = false;
				this.hiddenWalls = tMXLayer;
			}
		}
		// The ship keeps a gun array set earlier by addGunToShip. Otherwise it starts with six
		// empty slots.
		if (this.guns == null)
		{
			this.guns = new ShipGun[6];
		}
		// The hull image's centre stands on the interior map's centre.
		this.adjX = this.map.mapWidth / 2f;
		this.adjY = this.map.mapHeight / 2f;
		this.manuallyMoveBaseSpriteInContainer(this.adjX, this.adjY);
		// Current armor and shields are capped at the values from setupBaseStats.
		if (this.armor > this.armorOrig)
		{
			this.armor = this.armorOrig;
		}
		if (this.shields > this.shieldOrig)
		{
			this.shields = this.shieldOrig;
		}
		// Stations queued by addStationToList are attached to the map with the same sortZ as
		// stations added later.
		if (this.stations.Count > 0)
		{
			for (int i = 0; i < this.stations.Count; i++)
			{
				this.map.AddChild(this.stations[i]);
				this.stations[i].sortZ = 4f;
			}
		}
		this.generateGameObjects();
		// Leaks and fires already in the lists before generation are attached to the map again and
		// given room numbers. If the lists are null, empty ones are created.
		if (this.leaks == null)
		{
			this.leaks = new List<HullLeak>();
		}
		else
		{
			foreach (HullLeak leak in this.leaks)
			{
				this.addASavedLeakToRoom(leak);
			}
		}
		if (this.fires == null)
		{
			this.fires = new List<ShipFire>();
		}
		else
		{
			foreach (ShipFire fire in this.fires)
			{
				this.addASavedFireToShip(fire);
			}
		}
		// The tutorial ship gets a reddish tint.
		if (this.shipSaveName == "tutorial")
		{
			this.setColor(new Color(this.currentColor().r + 0.2f, this.currentColor().g - 0.1f, this.currentColor().b - 0.1f));
		}
		// The shield overlay is a copy of the hull sprite, 15% larger, in a solid colour and fully
		// transparent to begin with.
		this.shieldsprite = new FSprite(this.getSpriteString());
		this.shieldsprite.scale = 1.15f;
		this.shieldsprite.shader = FShader.SolidColored;
		this.shieldsprite.color = this.HexToColor(this.DBwhite());
		base.AddChild(this.shieldsprite);
		this.shieldsprite.MoveToFront();
		this.shieldsprite.sortZ = 10f;
		this.shieldsprite.alpha = 0f;
		this.shieldsprite.x = this.adjX;
		this.shieldsprite.y = this.adjY;
		// Engine effects sit behind the hull unless they are marked to go in front, in which case
		// they get sortZ 6.
		if (this.engineeffects.Count > 0)
		{
			foreach (ShipEngineEffect engineEffect in this.engineeffects)
			{
				base.AddChild(engineEffect);
				engineEffect.MoveToBack();
				if (engineEffect.goesInfront)
				{
					engineEffect.MoveToFront();
					engineEffect.sortZ = 6f;
				}
			}
		}
	}

	/// <summary>
	/// Setting prevWeaponEnergy to 999 makes the next updateGuns call share out the power again.
	/// </summary>
	public void removeGun(int i)
	{
		this.guns[i] = null;
		this.removedAGun = true;
		this.prevWeaponEnergy = 999;
	}

	/// <summary>
	/// Each gun is updated on every call. Power is handed out again only when weaponEnergy has
	/// changed.
	/// </summary>
	public void updateGuns()
	{
		bool energyChanged = false;
		int energyLeft = 0;
		if (this.prevWeaponEnergy != this.weaponEnergy)
		{
			energyChanged = true;
			energyLeft = this.weaponEnergy;
			this.prevWeaponEnergy = this.weaponEnergy;
		}
		if (this.guns != null)
		{
			for (int i = 0; i < this.guns.Length; i++)
			{
				if (this.guns[i] != null)
				{
					if (energyChanged)
					{
						// Power is given in slot order. Once one gun cannot be powered, energyLeft
						// drops to 0 and every later gun that costs anything is unpowered too. For
						// example, with energy 5 and costs 2, 4 and 1, only the first gun is
						// powered.
						if (this.guns[i].energyCost <= energyLeft)
						{
							this.guns[i].isPowered = true;
							energyLeft -= this.guns[i].energyCost;
						}
						else
						{
							energyLeft = 0;
							this.guns[i].isPowered = false;
						}
					}
					this.guns[i].update(this.hasTarget, this.hasTactical);
				}
			}
		}
	}

	/// <summary>
	/// slot must be between 0 and 5. Like removeGun, this forces power to be shared out again.
	/// </summary>
	public void addGunToShip(ShipGun gun, int slot)
	{
		if (this.guns == null)
		{
			this.guns = new ShipGun[6];
		}
		this.removedAGun = true;
		this.guns[slot] = gun;
		this.prevWeaponEnergy = 999;
	}

	/// <summary>
	/// Slots counted as usable, minus the filled ones. For example, 4 usable slots and 3 guns give
	/// 1. The guns array must already exist.
	/// </summary>
	public int getNumberOfFreeGunSpots()
	{
		int freeSlots = this.maxGunSlots;
		for (int i = 0; i < this.guns.Length; i++)
		{
			if (this.guns[i] != null)
			{
				freeSlots--;
			}
		}
		return freeSlots;
	}

	public ShipGun[] getGuns()
	{
		return this.guns;
	}

	/// <summary>
	/// Adds a station while the ship is running: it gets an id, goes on the map, and takes a room
	/// number.
	/// </summary>
	public void addStationToShip(Stations station)
	{
		// The id is the name followed by two random numbers from 0 to 99, such as "reactor42a7".
		// GetStationById returns the earliest station when two ids are equal.
		station.id = string.Concat(new object[]
		{
			station.name,
			UnityEngine.Random.Range(0, 100),
			"a",
			UnityEngine.Random.Range(0, 100)
		});
		this.stations.Add(station);
		this.map.AddChild(station);
		station.sortZ = 4f;
		// If the station overlaps more than one room, the last one in the list sets roomNo.
		foreach (CRShipRoom current in this.rooms)
		{
			if (station.boundingBox().CheckIntersect(current.boundingBox()))
			{
				station.roomNo = current.roomNo;
			}
		}
	}

	/// <summary>
	/// Puts a door on the first background tile that contains the map object's spot, 8 pixels above
	/// that tile's centre.
	/// </summary>
	private void generateDoors(TMXobject ob)
	{
		bool placed = false;
		// Map object y values run downward from the top, so they are flipped against mapHeight to
		// match display coordinates.
		Vector2 position = new Vector2(ob.spot.x, ob.spot.y * -1f + this.map.mapHeight);
		for (int i = 0; i < this.background.tiles.Count; i++)
		{
			if (this.background.tiles[i].boundingBox().Contains(position) && !placed)
			{
				ShipDoor shipDoor = new ShipDoor();
				shipDoor.x = this.background.tiles[i].x;
				shipDoor.y = this.background.tiles[i].y + 8f;
				this.map.AddChild(shipDoor);
				if (this.doors == null)
				{
					this.doors = new List<ShipDoor>();
				}
				this.doors.Add(shipDoor);
				placed = true;
			}
		}
	}

	/// <summary>
	/// Objects of any type other than door, room or elevator are ignored.
	/// </summary>
	private void generateGameObjects()
	{
		foreach (TMXobject mapObject in this.map.objects)
		{
			if (mapObject.type == "door")
			{
				this.generateDoors(mapObject);
			}
			else if (mapObject.type == "room")
			{
				this.generateARoom(mapObject);
			}
			else if (mapObject.type == "elevator")
			{
				this.generateAnEleveator(mapObject);
			}
		}
		if (this.elevators != null && this.elevators.Count > 0)
		{
			foreach (ShipElevator elevator in this.elevators)
			{
				// Each elevator takes the number of the room that contains its position.
				for (int i = 0; i < this.rooms.Count; i++)
				{
					if (this.rooms[i].boundingBox().Contains(elevator.GetPosition()))
					{
						elevator.roomNo = this.rooms[i].roomNo;
					}
				}
			}
		}
	}

	/// <summary>
	/// Puts an elevator at the centre of the background tile under the object's spot, raised 8
	/// pixels. property1 is its own id and property2 is its goal.
	/// </summary>
	private void generateAnEleveator(TMXobject ob)
	{
		if (this.elevators == null)
		{
			this.elevators = new List<ShipElevator>();
		}
		float y = ob.spot.y * -1f + this.map.mapHeight;
		Vector2 pos = new Vector2(ob.spot.x, y);
		// If no tile contains the spot, the position becomes Vector2.zero, and the 8-pixel lift
		// still applies.
		pos = this.getABGTilePosFromAVector(pos);
		pos.y += 8f;
		ShipElevator shipElevator = new ShipElevator("elevator_" + ob.name, pos, ob.property2, ob.property1);
		this.map.AddChild(shipElevator);
		shipElevator.id = ob.property1;
		shipElevator.goalID = ob.property2;
		shipElevator.sortZ = 3f;
		this.elevators.Add(shipElevator);
	}

	/// <summary>
	/// Returns the centre of the first background tile that contains v, or Vector2.zero if none
	/// does.
	/// </summary>
	public Vector2 getABGTilePosFromAVector(Vector2 v)
	{
		for (int i = 0; i < this.background.tiles.Count; i++)
		{
			if (this.background.tiles[i].boundingBox().Contains(v))
			{
				return this.background.tiles[i].position();
			}
		}
		return Vector2.zero;
	}

	public List<CRShipRoom> getAllRooms()
	{
		return this.rooms;
	}

	/// <summary>
	/// Room numbers equal list indices, so this bounds check is the only check needed. Out-of-range
	/// numbers give null.
	/// </summary>
	public CRShipRoom getSpecificRoom(int roomNO)
	{
		if (roomNO >= 0 && roomNO < this.rooms.Count)
		{
			return this.rooms[roomNO];
		}
		return null;
	}

	public List<Stations> getCurrentStations()
	{
		return this.stations;
	}

	/// <summary>
	/// Reattaches a leak loaded from a save. Every room it overlaps is told about the leak, and the
	/// last such room sets roomNo.
	/// </summary>
	public void addASavedLeakToRoom(HullLeak leak)
	{
		if (this.leaks == null)
		{
			this.leaks = new List<HullLeak>();
		}
		foreach (CRShipRoom room in this.rooms)
		{
			if (room.boundingBox().CheckIntersect(leak.boundingBox()))
			{
				room.addHulLeak();
				leak.roomNo = room.roomNo;
			}
		}
		// The leak keeps the position it was saved with. Only its parent and sortZ are set here.
		this.map.AddChild(leak);
		leak.sortZ = 5f;
		FXObject fXObject = new FXObject();
		fXObject.callmetalxplodeSPACE();
		this.map.AddChild(fXObject);
		SpecialFX.runSpecialEffect(fXObject);
		foreach (Stations station in this.stations)
		{
			if (station.boundingBox().Contains(new Vector2(leak.x, leak.y)))
			{
				leak.isObscured = true;
			}
		}
	}

	/// <summary>
	/// Reattaches a fire loaded from a save at its saved position, with an explosion effect, and
	/// gives it the number of the room that contains it.
	/// </summary>
	public void addASavedFireToShip(ShipFire fire)
	{
		if (this.fires == null)
		{
			this.fires = new List<ShipFire>();
		}
		this.map.AddChild(fire);
		fire.sortZ = 4f;
		FXObject fXObject = new FXObject();
		fXObject.callmetalxplodeSPACE();
		fXObject.x = fire.x;
		fXObject.y = fire.y;
		this.map.AddChild(fXObject);
		SpecialFX.runSpecialEffect(fXObject);
		foreach (CRShipRoom current in this.rooms)
		{
			if (current.boundingBox().Contains(fire.GetPosition()))
			{
				fire.roomno = current.roomNo;
			}
		}
	}

	/// <summary>
	/// Turns the actor's desired position into a column and a row counted down from the top on a
	/// 16-pixel grid. For example, with mapHeight 320, x 40 and y 100, the column is floor(32 / 16)
	/// = 2 and the row is floor(244 / 16) = 15.
	/// </summary>
	public int[] getActorGridposition(CRactor player)
	{
		int[] gridPosition = new int[2];
		int column = (int)Mathf.Floor((player.desiredPosition.x - 8f) / 16f);
		int row = (int)Mathf.Floor((this.map.mapHeight - player.desiredPosition.y + 16f + 8f) / 16f);
		gridPosition[0] = column;
		gridPosition[1] = row;
		return gridPosition;
	}

	/// <summary>
	/// Uses the same grid formula as getActorGridposition, applied to any point.
	/// </summary>
	public int[] getGridPositionForVector(Vector2 v)
	{
		int[] gridPosition = new int[2];
		int column = (int)Mathf.Floor((v.x - 8f) / 16f);
		int row = (int)Mathf.Floor((this.map.mapHeight - v.y + 16f + 8f) / 16f);
		gridPosition[0] = column;
		gridPosition[1] = row;
		return gridPosition;
	}

	/// <summary>
	/// Checks the obstacle tiles around the actor's cell and corrects desiredPosition. The floor is
	/// the actor's row, the walls are one row up, the ceiling is two rows up, and the right-hand
	/// cells are one column over. Every cell is bounds-checked against tempTiles first.
	/// </summary>
	public void checkAndResolveMapCollision(CRactor actor)
	{
		bool foundFloor = false;
		int[] actorGridposition = this.getActorGridposition(actor);
		int[] ceilingLeftCell = new int[]
		{
			actorGridposition[0],
			actorGridposition[1] - 2
		};
		int[] ceilingRightCell = new int[]
		{
			actorGridposition[0] + 1,
			actorGridposition[1] - 2
		};
		int[] floorLeftCell = new int[]
		{
			actorGridposition[0],
			actorGridposition[1]
		};
		int[] floorRightCell = new int[]
		{
			actorGridposition[0] + 1,
			actorGridposition[1]
		};
		int[] rightWallCell = new int[]
		{
			actorGridposition[0] + 1,
			actorGridposition[1] - 1
		};
		int[] leftWallCell = new int[]
		{
			actorGridposition[0],
			actorGridposition[1] - 1
		};
		// onGround is cleared on every call and set again only when a floor tile is found.
		// onCeiling is cleared only while the actor is moving vertically.
		actor.onGround = false;
		if (actor.yspeed != 0f)
		{
			actor.onCeiling = false;
		}
		// A floor only catches an actor that is not on a ladder and not moving up, and only within
		// half a tile plus 1 pixel horizontally. The actor's bottom is then set on the tile's top.
		if (!actor.onLadder && actor.yspeed <= 0f && floorLeftCell[0] >= 0 && floorLeftCell[1] >= 0 && floorLeftCell[0] < this.obstacles.tempTiles.GetLength(0) && floorLeftCell[1] < this.obstacles.tempTiles.GetLength(1) && this.obstacles.tempTiles[floorLeftCell[0], floorLeftCell[1]] != null)
		{
			TMXTile floorLeftTile = this.obstacles.tempTiles[floorLeftCell[0], floorLeftCell[1]];
			if (floorLeftTile.x < actor.desiredPosition.x + floorLeftTile.width / 2f + 1f && floorLeftTile.x > actor.desiredPosition.x - floorLeftTile.width / 2f - 1f)
			{
				actor.desiredPosition.y = floorLeftTile.y + floorLeftTile.height / 2f + actor.height / 2f;
				actor.onGround = true;
				foundFloor = true;
				// Actors that defy gravity keep their vertical speed and are lifted 2 pixels above
				// the floor.
				if (!actor.defiesGravity)
				{
					actor.yspeed = 0f;
				}
				else
				{
					actor.desiredPosition.y += 2f;
				}
			}
		}
		if (!actor.onLadder && actor.yspeed <= 0f && floorRightCell[0] >= 0 && floorRightCell[1] >= 0 && floorRightCell[0] < this.obstacles.tempTiles.GetLength(0) && floorRightCell[1] < this.obstacles.tempTiles.GetLength(1) && this.obstacles.tempTiles[floorRightCell[0], floorRightCell[1]] != null)
		{
			TMXTile floorRightTile = this.obstacles.tempTiles[floorRightCell[0], floorRightCell[1]];
			if (floorRightTile.x < actor.desiredPosition.x + floorRightTile.width / 2f + 1f && floorRightTile.x > actor.desiredPosition.x - floorRightTile.width / 2f - 1f)
			{
				actor.desiredPosition.y = floorRightTile.y + floorRightTile.height / 2f + actor.height / 2f;
				actor.onGround = true;
				foundFloor = true;
				actor.yspeed = 0f;
			}
		}
		// The right wall pushes the actor so it ends up 1 pixel to the tile's left, and flags the
		// wall for the AI.
		if (rightWallCell[0] >= 0 && rightWallCell[1] >= 0 && rightWallCell[0] < this.obstacles.tempTiles.GetLength(0) && rightWallCell[1] < this.obstacles.tempTiles.GetLength(1) && this.obstacles.tempTiles[rightWallCell[0], rightWallCell[1]] != null)
		{
			TMXTile rightWallTile = this.obstacles.tempTiles[rightWallCell[0], rightWallCell[1]];
			if (rightWallTile.x > actor.desiredPosition.x - rightWallTile.width / 2f - actor.width / 2f - 2f)
			{
				actor.desiredPosition.x = rightWallTile.x - rightWallTile.width / 2f - actor.width / 2f - 1f;
				actor.AIencounteredwall = true;
			}
		}
		// The left wall acts only when the tile is to the actor's left and the two bounding boxes
		// really overlap.
		if (leftWallCell[0] >= 0 && leftWallCell[1] >= 0 && leftWallCell[0] < this.obstacles.tempTiles.GetLength(0) && leftWallCell[1] < this.obstacles.tempTiles.GetLength(1) && this.obstacles.tempTiles[leftWallCell[0], leftWallCell[1]] != null)
		{
			TMXTile leftWallTile = this.obstacles.tempTiles[leftWallCell[0], leftWallCell[1]];
			if (leftWallTile.y > actor.y - actor.height / 2f - 2f && leftWallTile.x < actor.x && actor.boundingBox().CheckIntersect(leftWallTile.boundingBox()))
			{
				actor.desiredPosition.x = leftWallTile.x + leftWallTile.width / 2f + actor.width / 2f;
				actor.AIencounteredwall = true;
			}
		}
		// The ceiling is checked only while the actor is rising. It caps the actor's top at the
		// tile's underside and halves the vertical speed.
		if (!actor.onLadder && actor.desiredPosition.y > actor.y && ceilingLeftCell[0] >= 0 && ceilingLeftCell[1] >= 0 && ceilingLeftCell[0] < this.obstacles.tempTiles.GetLength(0) && ceilingLeftCell[1] < this.obstacles.tempTiles.GetLength(1) && this.obstacles.tempTiles[ceilingLeftCell[0], ceilingLeftCell[1]] != null)
		{
			TMXTile ceilingLeftTile = this.obstacles.tempTiles[ceilingLeftCell[0], ceilingLeftCell[1]];
			if (ceilingLeftTile.x > actor.x - ceilingLeftTile.width / 2f && ceilingLeftTile.x < actor.x + ceilingLeftTile.width / 2f)
			{
				actor.desiredPosition.y = ceilingLeftTile.y - ceilingLeftTile.height / 2f - actor.height / 2f;
				actor.yspeed /= 2f;
				actor.onCeiling = true;
				actor.onCeiling = true;
			}
		}
		if (!actor.onLadder && actor.desiredPosition.y > actor.y && ceilingRightCell[0] > 0 && ceilingRightCell[1] > 0 && ceilingRightCell[0] < this.obstacles.tempTiles.GetLength(0) && ceilingRightCell[1] < this.obstacles.tempTiles.GetLength(1) && this.obstacles.tempTiles[ceilingRightCell[0], ceilingRightCell[1]] != null)
		{
			TMXTile ceilingRightTile = this.obstacles.tempTiles[ceilingRightCell[0], ceilingRightCell[1]];
			if (ceilingRightTile.x > actor.x - ceilingRightTile.width / 2f && ceilingRightTile.x < actor.x + ceilingRightTile.width / 2f)
			{
				actor.desiredPosition.y = ceilingRightTile.y - ceilingRightTile.height / 2f - actor.height / 2f;
				actor.yspeed /= 2f;
				actor.onCeiling = true;
			}
		}
		if (!foundFloor && actor.onGround)
		{
			actor.onGround = false;
		}
		// An airborne actor that overlaps no background tile has left the interior and is moved to
		// (64, 64).
		if (!actor.onGround)
		{
			foreach (TMXTile current in this.background.tiles)
			{
				if (current.boundingBox().CheckIntersect(actor.boundingBox()))
				{
					return;
				}
			}
			actor.setTotallyAtPosition(new Vector2(64f, 64f));
		}
	}

	/// <summary>
	/// Builds a room from a map object, shifting it 8 pixels left and flipping its y against
	/// mapHeight.
	/// </summary>
	private void generateARoom(TMXobject ob)
	{
		if (this.rooms == null)
		{
			this.rooms = new List<CRShipRoom>();
		}
		float y = ob.spot.y * -1f + this.map.mapHeight;
		Vector2 position = new Vector2(ob.spot.x - 8f, y);
		int firstConnection = 99;
		int secondConnection = 99;
		// A missing connection is stored as 99. A non-numeric property makes int.Parse throw.
		if (ob.property1 != null && ob.property1 != string.Empty)
		{
			firstConnection = int.Parse(ob.property1);
		}
		if (ob.property2 != null && ob.property2 != string.Empty)
		{
			secondConnection = int.Parse(ob.property2);
		}
		CRShipRoom cRShipRoom = new CRShipRoom(ob.width, ob.height, position, firstConnection, secondConnection);
		this.rooms.Add(cRShipRoom);
		// roomNo is the room's index in the list, so it always matches getSpecificRoom.
		cRShipRoom.roomNo = this.rooms.IndexOf(cRShipRoom);
	}

	/// <summary>
	/// Sets the current and the maximum shields and armor to the same value. Those maximums are the
	/// caps actuallyGenerateTheShip applies later.
	/// </summary>
	public void setupBaseStats(float shielding, float armoring, int energies, float oxy, float speed, int slots)
	{
		this.shields = shielding;
		this.shieldOrig = shielding;
		this.armor = armoring;
		this.armorOrig = armoring;
		this.energyMax = energies;
		this.currentEnergy = energies;
		this.oxygen = oxy;
		this.topSpeed = speed;
		this.maxGunSlots = slots;
	}

	/// <summary>
	/// Puts a sprite into the interior map, so the map must already be generated.
	/// </summary>
	public void addSpriteToShip(FContainer sprite, Vector2 pos, int zOrder)
	{
		sprite.x = pos.x;
		sprite.y = pos.y;
		sprite.sortZ = zOrder;
		this.map.AddChild(sprite);
	}

	public List<ShipDoor> getDoors()
	{
		return this.doors;
	}

	/// <summary>
	/// Only stores the sprite and tileset names. actuallyGenerateTheShip uses them when it loads
	/// the ship.
	/// </summary>
	public void SetupShipAppearance(string atlasPathandName, string tilesetpath, string tilesetname, string sprite)
	{
		this.spriteName = sprite;
		this.tilesetToUse = tilesetname;
		this.tileSetPath = tilesetpath;
	}

	/// <summary>
	/// Each graphic name can be added only once, because Dictionary.Add throws on a repeated key.
	/// </summary>
	protected void addDestructionGraphic(string graphic, Vector2 pos)
	{
		if (this.destructionGraphics == null)
		{
			this.destructionGraphics = new Dictionary<string, Vector2>();
		}
		this.destructionGraphics.Add(graphic, pos);
	}

	public int getMaxGunSlots()
	{
		return this.maxGunSlots;
	}

	public List<ShipElevator> getElevators()
	{
		return this.elevators;
	}

	/// <summary>
	/// Shields absorb damage first and armor takes the rest. Damage beyond armor is dropped. For
	/// example, shields 10, armor 20 and damage 25 leave shields 0 and armor 5.
	/// </summary>
	public void doDamageToShip(float dmg)
	{
		// Hit sounds play only when this ship is the one on view.
		if (this.shields >= dmg)
		{
			this.shields -= dmg;
			dmg = 0f;
			if (ShipManager.getCurrentlyVisibleShip() == this)
			{
				CRSoundManager.playSoundEffectMOD("weapon_laser_04", 0.1f);
			}
		}
		else
		{
			dmg -= this.shields;
			this.shields = 0f;
			if (ShipManager.getCurrentlyVisibleShip() == this)
			{
				CRSoundManager.playSoundEffectMOD("weapon_laser_04", 0.1f);
			}
		}
		if (this.armor >= dmg)
		{
			if (ShipManager.getCurrentlyVisibleShip() == this)
			{
				CRSoundManager.playSoundEffectMOD("explode", 0.1f);
			}
			this.armor -= dmg;
			dmg = 0f;
		}
		else
		{
			if (ShipManager.getCurrentlyVisibleShip() == this)
			{
				CRSoundManager.playSoundEffectMOD("explode", 0.1f);
			}
			dmg -= this.armor;
			this.armor = 0f;
		}
	}

	/// <summary>
	/// Runs the wreck sequence in three phases: 50 calls of small random hazards, one collapse
	/// step, then repeating explosions while the ship fades.
	/// </summary>
	public void runnDestroyedShipGraphics()
	{
		// During the early phase each call has a 20% chance of a fire, a 20% chance of a leak in a
		// random room, and a 6% chance of explosions on an obstacle tile.
		if (this.initialDestruction > 0f)
		{
			int roll = UnityEngine.Random.Range(0, 100);
			if (roll >= 80)
			{
				this.addFiresToRandomRoom();
			}
			roll = UnityEngine.Random.Range(0, 100);
			if (roll >= 80)
			{
				this.addHullLeakToRoom(this.getRandomRoom());
			}
			roll = UnityEngine.Random.Range(0, 100);
			if (roll >= 94)
			{
				Vector2 position = this.getRandomObstacleSpot();
				SpecialFX.generateExplosions(position, this.map, UnityEngine.Random.Range(0, 2), 32f);
			}
		}
		// The collapse runs once. destroyed and the newly created destructionGraphicss both block
		// it from repeating.
		if (!this.destroyed && this.initialDestruction <= 0f && this.destructionGraphicss == null)
		{
			this.setAndRattleShip(100f);
			foreach (Crewmen crewman in CrewmenManager.getAllCrewmen())
			{
				if (crewman.container == this.map)
				{
					// Unless showCrewOnDeath is set, each crewman on this map has a 75% chance of
					// dying unseen. The others are thrown clear.
					if (!this.showCrewOnDeath)
					{
						int deathRoll = UnityEngine.Random.Range(0, 100);
						if (deathRoll < 75)
						{
							crewman.setHealth(0f);
							crewman.deathGasp = true;
							crewman.isVisible = false;
						}
						else
						{
							if (this.actors == null)
							{
								this.actors = new List<Crewmen>();
							}
							this.actors.Add(crewman);
						}
					}
					else
					{
						if (this.actors == null)
						{
							this.actors = new List<Crewmen>();
						}
						this.actors.Add(crewman);
					}
				}
			}
			// Thrown crew leave the crew manager and lose their AI. They are launched upward with
			// a random horizontal speed of up to half their run speed and a slight spin.
			if (this.actors != null && this.actors.Count > 0)
			{
				this.showCrewOnDeath = false;
				foreach (Crewmen thrownCrewman in this.actors)
				{
					CrewmenManager.RemoveCrewman(thrownCrewman);
					thrownCrewman.stopAll();
					thrownCrewman.clearAI();
					thrownCrewman.clearUsing();
					thrownCrewman.onGround = false;
					thrownCrewman.isJumping = true;
					thrownCrewman.yspeed = 100f;
					thrownCrewman.animate();
					thrownCrewman.runSpeed = UnityEngine.Random.Range(-thrownCrewman.runSpeed, thrownCrewman.runSpeed) / 2f;
					thrownCrewman.rotation += UnityEngine.Random.Range(-0.1f, 0.1f);
				}
			}
			foreach (Stations station in this.stations)
			{
				station.isVisible = false;
			}
			if (this.doors != null)
			{
				foreach (ShipDoor door in this.doors)
				{
					door.isVisible = false;
				}
			}
			if (this.elevators != null)
			{
				foreach (ShipElevator elevator in this.elevators)
				{
					elevator.isVisible = false;
				}
			}
			// The hull and its contents are hidden and replaced by the destruction graphics.
			this.destroyed = true;
			this.getDestructionGraphics();
			this.setBaseAlpha(0f);
			if (this.leaks != null)
			{
				for (int i = 0; i < this.leaks.Count; i++)
				{
					this.leaks[i].isVisible = false;
				}
			}
			if (this.fires != null)
			{
				for (int j = 0; j < this.fires.Count; j++)
				{
					this.fires[j].isVisible = false;
				}
			}
		}
		// This timer runs on every call, so explosions carry on after the early phase ends.
		this.destructCooldown -= 1f * SettingsManager.modspeed * Time.deltaTime;
		if (this.alpha > 0f)
		{
			if (this.destructCooldown <= 0f)
			{
				// The next explosion comes after a random wait of 5 to 9, since Random.Range with
				// integers excludes its upper bound.
				this.destructCooldown = UnityEngine.Random.Range(5, 10);
				FXObject fXObject = new FXObject();
				int roll = UnityEngine.Random.Range(0, 100);
				// The fade starts only after deadcounter has been drained by repeated cooldown
				// expiries. From then on, each expiry kills the crew still on the map and lowers
				// alpha.
				if (this.deadcounter <= 0f)
				{
					foreach (Crewmen crewman in CrewmenManager.getAllCrewmen())
					{
						if (crewman.container == this.map)
						{
							crewman.setHealth(0f);
						}
					}
					this.alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
				}
				else
				{
					this.deadcounter -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
				}
				// Effect choice: rolls 0 to 24 give the destroyed effect, 25 to 49 a large blast,
				// and 50 to 75 a metal blast. Rolls 76 to 99 give a red hit with a spark on a
				// destruction graphic when one exists.
				int effectRoll = UnityEngine.Random.Range(0, 100);
				if (effectRoll < 25)
				{
					fXObject.callDestroyedeffectSPACE();
				}
				else if (effectRoll >= 25 && effectRoll < 50)
				{
					fXObject.callLargeMissleExplodeSPACE();
				}
				else if (effectRoll >= 50 && effectRoll <= 75)
				{
					fXObject.callmetalxplodeSPACE();
				}
				else if (effectRoll > 75 && this.destructionGraphicss != null && this.destructionGraphicss.Count > 0)
				{
					fXObject.callRedHitGFX();
					SpecialFX.GenerateSpark(Vector2.zero, this.destructionGraphicss[UnityEngine.Random.Range(0, this.destructionGraphicss.Count)], 0.2f, true, null);
				}
				int spotRoll = UnityEngine.Random.Range(0, 100);
				Vector2 effectSpot = new Vector2(0f, 0f);
				// After the early phase, 24% of effects land on a destruction graphic. The rest
				// land on a random ship tile and set power 75, which means a full 20-step shake.
				if (this.initialDestruction <= 0f && spotRoll > 75)
				{
					int index = UnityEngine.Random.Range(0, this.destructionGraphics.Count);
					effectSpot = new Vector2(this.destructionGraphicss[index].x, this.destructionGraphicss[index].y);
				}
				else
				{
					effectSpot = this.getRandomSpotOnShip();
					this.setAndRattleShip(30f);
				}
				fXObject.x = effectSpot.x;
				fXObject.y = effectSpot.y;
				this.AddChild(fXObject);
				SpecialFX.runSpecialEffect(fXObject);
			}
			// After the early phase every destruction graphic gets explode on each call, and each
			// has a 4% chance per call of extra explosions.
			if (this.initialDestruction <= 0f)
			{
				for (int k = 0; k < this.destructionGraphicss.Count; k++)
				{
					this.destructionGraphicss[k].explode();
					int explosionRoll = UnityEngine.Random.Range(0, 100);
					if (explosionRoll > 95)
					{
						SpecialFX.generateExplosions(Vector2.zero, this.destructionGraphicss[k], UnityEngine.Random.Range(0, 3), this.destructionGraphicss[k].height / 2f);
					}
				}
			}
		}
		// The early-phase counter stops at zero.
		if (this.initialDestruction > 0f)
		{
			this.initialDestruction -= 1f;
		}
	}

	/// <summary>
	/// Collects a debris piece if it is still attached, visible and unsalvaged, and its position
	/// lies inside the given ship's bounding box.
	/// </summary>
	public void checkForSalvageClick(CRDebris d, CRobject ship)
	{
		if (d.container != null && d.isVisible && !d.salvaged && ship.boundingBox().Contains(d.GetPosition()))
		{
			bool markSalvaged = false;
			// An item needs free inventory space. Debris with a blank item string, or picked up
			// during the early tutorial, is still marked salvaged but gives nothing.
			if (d.hasInventoryItem() && !IUI.isInventoryFull())
			{
				if (d.getItemString() != null && d.getItemString() != string.Empty && d.getItemString() != " ")
				{
					CRInventoryItem cRInventoryItem = MasterItemGenerator.GenerateInventoryItemByString(d.getItemString());
					// The item is granted only once the tutorial is complete or past level 7.
					if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 7)
					{
						CombatManager.addItemToPickUp(cRInventoryItem);
						TextAlertManager.newSingleStringAlert("salvaged " + cRInventoryItem.itemName);
						TextFX itemText = new TextFX("+item", Vector2.zero, this.HexToColor(this.DBwhite()));
						ship.AddChild(itemText);
						SpecialFX.runTextEffect(itemText);
						CRSoundManager.playSoundEffect("gotitem");
					}
				}
				markSalvaged = true;
			}
			else if (d.hasInventoryItem() && IUI.isInventoryFull())
			{
				// When the inventory is full the debris is left unsalvaged, so it can be picked up
				// later.
				TextAlertManager.newSingleStringAlert("Inventory Full");
			}
			else if (d.HasMoney())
			{
				// Money is added to the player's funds with an alert, floating text and a coin
				// sound.
				TextAlertManager.newSingleStringAlert("Scavenged $" + d.GetAmount());
				StatsAndModiferManager.addDy(d.GetAmount());
				markSalvaged = true;
				TextFX moneyText = new TextFX("+$" + d.GetAmount(), Vector2.zero, this.HexToColor(this.DByellow()));
				ship.AddChild(moneyText);
				SpecialFX.runTextEffect(moneyText);
				string str = "MoneyCollect_0";
				// Rolls 0 and 1 both give sound 1, so sound 1 plays half the time and sounds 2 and
				// 3 play a quarter of the time each.
				int coinSound = UnityEngine.Random.Range(0, 4);
				if (coinSound < 1)
				{
					coinSound = 1;
				}
				else if (coinSound > 3)
				{
					coinSound = 3;
				}
				str += coinSound;
				CRSoundManager.playSoundEffect(str);
			}
			// Debris holding neither an item nor money is simply used up.
			if (!d.hasInventoryItem() && !d.HasMoney())
			{
				markSalvaged = true;
			}
			if (markSalvaged)
			{
				d.salvaged = true;
			}
		}
	}

	/// <summary>
	/// Stops a rattle at once. Unlike the end of rattleShip, it does not move the ship back to
	/// originalPosition.
	/// </summary>
	public void ClearRattle()
	{
		this.rattleAmount = 0;
		this.rattlePower = 0f;
		this.isBeingRattled = false;
	}

	/// <summary>
	/// Switches the ship to its wrecked look. It removes the engine effects, hides every map layer
	/// and the hull sprite, and spawns one DestructionGraphic for each registered entry. At least
	/// one addDestructionGraphic call must come first, because the dictionary is created there.
	/// </summary>
	public void getDestructionGraphics()
	{
		foreach (ShipEngineEffect engineEffect in this.engineeffects)
		{
			engineEffect.RemoveFromContainer();
		}
		this.engineeffects.Clear();
		// Creating this list also marks the collapse as done for runnDestroyedShipGraphics.
		this.destructionGraphicss = new List<DestructionGraphic>();
		foreach (TMXLayer tMXLayer in this.map.Layers)
		{
			tMXLayer.isVisible = false;
		}
		base.setIsVisible(false);
		foreach (KeyValuePair<string, Vector2> graphicEntry in this.destructionGraphics)
		{
			DestructionGraphic destructionGraphic = new DestructionGraphic(graphicEntry.Key);
			destructionGraphic.x = graphicEntry.Value.x;
			destructionGraphic.y = graphicEntry.Value.y;
			base.AddChild(destructionGraphic);
			this.destructionGraphicss.Add(destructionGraphic);
		}
		// Calling RunEngineGraphics with zero over and over shrinks the speed trail one copy each
		// time its timer drains, and the engine effects are hidden afterwards.
		for (int i = 0; i < 40 + this.trail.Count; i++)
		{
			this.RunEngineGraphics(0f);
		}
		this.HideEngineEffect();
	}
}
