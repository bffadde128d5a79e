/*
 * Keeps the fleet for one game session and advances it each time the static update calls
 * instanceUpdate. Static helpers all reach one live instance, which the constructor sets, so
 * building a new manager replaces the one every caller sees and resets the shared bullet and item
 * lists. Each call, instanceUpdate adds any queued bought ships and moves bullets. It then walks
 * every ship through guns, movement, shields, doors, conditions, repair, leaks, engines, stations,
 * fires and oxygen, and finally drops ships flagged for removal. Damage arrives from bullets
 * reaching their goal or from damageShip. It may roll fires, hull leaks and station damage in the
 * room that was hit, and salvaged stations feed scrap into the shared item list that takeItems
 * drains.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class ShipManager : FNode
{
	/// <summary>
	/// Sign of the idle vertical bob in HandleShipMOvemens. It flips between 1 and -1 each time mod
	/// reaches 6, and swapShips resets it to 1.
	/// </summary>
	private float multiplyer = 1f;

	/// <summary>
	/// The fleet in display order. A ship's position here is its index: sortShips copies it into
	/// currentIndex, and bullets' targetIndex and currentSelectedShip both point into this list.
	/// </summary>
	public List<Ship> ships;

	/// <summary>
	/// Items waiting to be collected. updateStations adds one scrap per salvaged station, and
	/// takeItems hands them out and empties the list. The list is shared by all instances and
	/// replaced by each constructor call.
	/// </summary>
	public static List<CRInventoryItem> item;

	/// <summary>
	/// The most recently constructed manager, read by every static method. Most of them dereference
	/// it without a null check, so a manager must exist before they are called; only getShipByIndex
	/// and GetShipLevel guard against null.
	/// </summary>
	private static ShipManager instance;

	public bool hasScanner;

	/// <summary>
	/// navBonus, damageBonus and accuracyBonus are fleet-wide totals rebuilt on every
	/// instanceUpdate. They are zeroed at its start and then summed ship by ship in updateStations
	/// from stations with givesFleetBonus.
	/// </summary>
	public float navBonus;

	public float damageBonus;

	public float accuracyBonus;

	public Vector2 manualLand = Vector2.zero;

	public Vector2 shipPos;

	/// <summary>
	/// True while the shown ship travels and false while it idles; HandleShipMOvemens sets it but
	/// nothing in this class reads it.
	/// </summary>
	public bool pullforward;

	/// <summary>
	/// Timer for the idle bob. It grows by 8 per second and resets at 6, so the bob direction flips
	/// about every 0.75 seconds.
	/// </summary>
	private float mod;

	/// <summary>
	/// Index into ships of the ship on screen; changeCurrentShip sets it and
	/// getCurrentlyVisibleShip reads it without a range check.
	/// </summary>
	public int currentSelectedShip;

	public int ShipLevel;

	/// <summary>
	/// Reload value for checker. With 5, checker runs 5,4,3,2,1,0 and then wraps from -1 back to 5,
	/// a cycle of six updates.
	/// </summary>
	public int checkerOG = 5;

	/// <summary>
	/// Counts down once per instanceUpdate; checkRoomNoForCrew only does its work on the update
	/// where this is 0, so room numbers are refreshed once every checkerOG + 1 updates.
	/// </summary>
	public int checker;

	/// <summary>
	/// In-flight bullets shared across instances. addBulletToGame appends them, updateBullets moves
	/// and resolves them, and ClearBullets empties the list.
	/// </summary>
	private static List<Spacebullet> bullets;

	/// <summary>
	/// Ships queued to join the fleet. Unlike bullets and item, this list is created once and not
	/// replaced by later constructors, so a queue survives a new manager. The next instanceUpdate
	/// in space consumes and clears it.
	/// </summary>
	public static List<Ship> boughtShips;

	/// <summary>
	/// The static bullet and item lists are recreated on every construction, discarding anything
	/// pending. instance is set last, so static helpers see the new manager only once its lists
	/// exist.
	/// </summary>
	public ShipManager()
	{
		this.ships = new List<Ship>();
		ShipManager.bullets = new List<Spacebullet>();
		ShipManager.item = new List<CRInventoryItem>();
		if (boughtShips == null)
		{
			boughtShips = new List<Ship>();
		}
		instance = this;
	}

	/// <summary>
	/// Each bullet is detached from the display tree before the list is emptied. Before any manager
	/// has been built the list is null and nothing happens.
	/// </summary>
	public static void ClearBullets()
	{
		if (bullets != null)
		{
			foreach (Spacebullet bullet in bullets)
			{
				bullet.RemoveAllChildren();
				bullet.RemoveFromContainer();
			}
			bullets.Clear();
		}
	}

	public static bool hasItem()
	{
		if (item != null && item.Count > 0)
		{
		 	return true;
		}
		return false;
	}

	/// <summary>
	/// Each bullet is stepped toward its goal, and its visibility follows its target ship so
	/// bullets aimed at an off-screen ship stay hidden. The first bullet found within 4 units of
	/// its goal is resolved and removed.
	/// </summary>
	private void updateBullets()
	{
		int i = 0;
		while (i < bullets.Count)
		{
			// targetIndex indexes ships directly, so reordering or removing ships changes which
			// ship an in-flight bullet refers to, and an index past the end throws.
			Ship ship = ships[bullets[i].targetIndex];
			if (!bullets[i].isVisible && ship.isVisible)
			{
				bullets[i].isVisible = true;
			}
			else if (bullets[i].isVisible && !ship.isVisible)
			{
				bullets[i].isVisible = false;
			}
			bullets[i].goTowardsGoal();
			if (Vector2.Distance(bullets[i].GetPosition(), bullets[i].goal) < 4f)
			{
				// Friendly bullets are removed on arrival without dealing damage.
				if (!bullets[i].friendly)
				{
					doDamageToShipAtSpecificArea(ships.IndexOf(ship), bullets[i], bullets[i].damage);
					// A hostile hit of 30 or more on the shown ship also triggers the static
					// screen flash.
					if (ship == getCurrentlyVisibleShip() && bullets[i].damage >= 30f)
					{
						SpaceManager.flashStatic = true;
					}
				}
				bullets[i].RemoveFromContainer();
				bullets[i].RemoveAllChildren();
				bullets.RemoveAt(i);
				// The break ends the pass after one landing, so at most one bullet resolves per
				// update. Bullets after it in the list are not stepped this time, and the RemoveAt
				// does not disturb the loop.
				break;
			}
			else
			{
				i++;
			}
		}
	}

	/// <summary>
	/// The bullet starts just outside the screen edge on the side where bulletPos lies relative to
	/// shipPos, half its own size past the edge. For example, a bulletPos right of and below
	/// shipPos gives x = halfWidth + width/2 and y = -halfHeight - height/2. It then joins the
	/// target ship's container one sortZ above the ship and is tracked in bullets.
	/// </summary>
	public static void addBulletToGame(Vector2 shipPos, Vector2 bulletPos, Spacebullet bullet)
	{
		if (bulletPos.x > shipPos.x)
		{
			bullet.x = Futile.screen.halfWidth + bullet.width / 2f;
		}
		else
		{
			bullet.x = -Futile.screen.halfWidth - bullet.width / 2f;
		}
		if (bulletPos.y > shipPos.y)
		{
			bullet.y = Futile.screen.halfHeight + bullet.height / 2f;
		}
		else
		{
			bullet.y = -Futile.screen.halfHeight - bullet.height / 2f;
		}
		getAllShips()[bullet.targetIndex].container.AddChild(bullet);
		// A bullet aimed at a hidden ship starts hidden; updateBullets keeps this in step
		// afterwards.
		if (!getAllShips()[bullet.targetIndex].isVisible)
		{
			bullet.isVisible = false;
		}
		FContainer container = getAllShips()[bullet.targetIndex].container;
		bullet.sortZ = getAllShips()[bullet.targetIndex].sortZ + 1f;
		bullets.Add(bullet);
		Vector2 center = Vector2.zero;
		// With shields above 0 the bullet aims at a random obstacle spot, otherwise at a random
		// spot on the hull. doDamageToShipAtSpecificArea later decides the hit type from shields
		// again.
		if (instance.ships[bullet.targetIndex].shields > 0f)
		{
			center = getAllShips()[bullet.targetIndex].getRandomObstacleSpot();
		}
		else
		{
			center = getAllShips()[bullet.targetIndex].getRandomSpotOnShip();
		}
		// The goal is converted from the ship map's space into the container's space, the same
		// space as the bullet position, so updateBullets can compare the two with
		// Vector2.Distance.
		bullet.goal = container.OtherToLocal(getAllShips()[bullet.targetIndex].map, center);
	}

	public static ShipManager getInstance()
	{
		return instance;
	}

	/// <summary>
	/// Returns null both when no manager exists and when i is outside 0 to Count-1, instead of
	/// throwing.
	/// </summary>
	public static Ship getShipByIndex(int i)
	{
		if (instance == null)
		{
			return null;
		}
		if (instance.ships.Count > 0 && i < instance.ships.Count && i >= 0)
		{
			return instance.ships[i];
		}
		return null;
	}

	/// <summary>
	/// Returns null only for an empty fleet. It assumes a manager exists and that
	/// currentSelectedShip is still in range.
	/// </summary>
	public static Ship getCurrentlyVisibleShip()
	{
		if (instance.ships != null && instance.ships.Count > 0)
		{
			return instance.ships[instance.currentSelectedShip];
		}
		return null;
	}

	/// <summary>
	/// Only takes the ship out of the list. Display detaching, currentIndex renumbering through
	/// sortShips and any change of selection are left to the caller, as instanceUpdate does.
	/// </summary>
	public static void removeShip(Ship ship)
	{
		if (ship == null)
		{
			return;
		}
		instance.ships.Remove(ship);
	}

	/// <summary>
	/// Plays the explosion sound only if the wrecked ship is on screen, then creates debrisAmount
	/// debris pieces tagged with indexer. For each piece an item pair is requested and attached
	/// only when its first string is not empty. The debris list is created on first use;
	/// instanceUpdate calls this only while debris is still null, so it runs once per death.
	/// </summary>
	private void generateDebris(int indexer)
	{
		if (this.ships[indexer].isVisible)
		{
			CRSoundManager.playSoundEffect("shipExplode");
		}
		for (int i = 0; i < this.ships[indexer].debrisAmount; i++)
		{
			CRDebris cRDebris = new CRDebris();
			string[] itemFromWreckedShip = this.ships[0].getItemFromWreckedShip();
			if (itemFromWreckedShip[0] != string.Empty)
			{
				cRDebris.setDebrisItem(itemFromWreckedShip[0], itemFromWreckedShip[1]);
			}
			cRDebris.indexOfShip = indexer;
			if (this.ships[indexer].debris == null)
			{
				this.ships[indexer].debris = new List<CRDebris>();
			}
			this.ships[indexer].debris.Add(cRDebris);
			cRDebris.isVisible = true;
		}
	}

	/// <summary>
	/// The condition is copied field by field with complete reset to false, so each hit gets its
	/// own timer and the gun's template is never consumed or shared. isFlip is not copied, so that
	/// flag keeps its ShipConditions default on the copy.
	/// </summary>
	public void passConditionToShip(Ship ship, ShipConditions condition)
	{
		ShipConditions shipConditions = new ShipConditions();
		shipConditions.isEMP = condition.isEMP;
		shipConditions.isEwar = condition.isEwar;
		shipConditions.isDot = condition.isDot;
		shipConditions.isSlow = condition.isSlow;
		shipConditions.cooldown = condition.cooldown;
		shipConditions.amount = condition.amount;
		shipConditions.previousShipStat = condition.previousShipStat;
		shipConditions.complete = false;
		shipConditions.name = condition.name;
		shipConditions.isKillSwitch = condition.isKillSwitch;
		shipConditions.isSpeed = condition.isSpeed;
		shipConditions.isHidden = condition.isHidden;
		shipConditions.hoverInfo = condition.hoverInfo;
		shipConditions.imageString = condition.imageString;
		ship.addShipConditionToShip(shipConditions);
	}

	/// <summary>
	/// The index counts positions after the ship is removed. For example, with A,B,C,
	/// ReorderShip(A, 2) gives B,C,A. sortShips then renumbers currentIndex and the crew are
	/// resorted to match the new order.
	/// </summary>
	public static void ReorderShip(Ship ship, int index)
	{
		instance.ships.Remove(ship);
		instance.ships.Insert(index, ship);
		sortShips();
		ShipMenu.manuallySortCrewToShipsBasedOnContainer();
	}

	public static int GetShipLevel()
	{
		if (instance != null)
		{
			return instance.ShipLevel;
		}
		return 0;
	}

	/// <summary>
	/// Makes currentIndex equal to each ship's list position and puts every ship back on sortZ 6.
	/// Call it after any insert, remove or reorder.
	/// </summary>
	public static void sortShips()
	{
		for (int i = 0; i < ShipManager.instance.ships.Count; i++)
		{
			ShipManager.instance.ships[i].currentIndex = i;
			ShipManager.instance.ships[i].sortZ = 6f;
		}
	}

	/// <summary>
	/// Inserts without renumbering currentIndex, so callers should follow this with sortShips.
	/// </summary>
	public static void addShipAtIndex(Ship ship, int index)
	{
		ship.sortZ = 6f;
		instance.ships.Insert(index, ship);
	}

	public static int getCurrentIndex()
	{
		return instance.currentSelectedShip;
	}

	public static List<Ship> getAllShips()
	{
		return instance.ships;
	}

	/// <summary>
	/// Builds a fresh flat list on each call and skips ships with no door list.
	/// </summary>
	public static List<ShipDoor> getAllDoors()
	{
		List<ShipDoor> list = new List<ShipDoor>();
		foreach (Ship ship in instance.ships)
		{
			if (ship.getDoors() != null)
			{
				foreach (ShipDoor door in ship.getDoors())
				{
					list.Add(door);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// A ship with id "nosave" in space is detached and never joins the fleet. Any other ship is
	/// appended, given its index and positioned on whole pixels. An empty id becomes shipName plus
	/// three numbers from 0 to 49 joined by hyphens, such as "Scout12-7-33". These ids can repeat,
	/// and getShipById returns the first match.
	/// </summary>
	public static void addAShipToFleet(Ship ship)
	{
		if (!CrewmenManager.onPlanet && ship.id == "nosave")
		{
			ship.RemoveAllChildren();
			ship.RemoveFromContainer();
		}
		else
		{
			instance.ships.Add(ship);
			ship.sortZ = 6f;
			ship.currentIndex = instance.ships.IndexOf(ship);
			if (ship.id == string.Empty)
			{
				ship.id = ship.shipName + UnityEngine.Random.Range(0, 50) + "-" + UnityEngine.Random.Range(0, 50) + "-" + UnityEngine.Random.Range(0, 50);
			}
			ship.x = Mathf.Floor(ship.x);
			ship.y = Mathf.Floor(ship.y);
		}
	}

	/// <summary>
	/// An index at or past Count is ignored, though negative indexes are not checked. With neither
	/// direction set, the old ship is hidden and the new one simply appears. With goLeft, the new
	/// ship is placed 32 units past the right edge to slide left into view, and the old ship is
	/// marked to slide off to the left; goRight mirrors this. HandleShipMOvemens performs the
	/// sliding. A rising ship is left where it is.
	/// </summary>
	public static void changeCurrentShip(int i, bool goLeft, bool goRight)
	{
		if (i >= instance.ships.Count)
		{
			return;
		}
		if (instance.currentSelectedShip < instance.ships.Count)
		{
			if (!goLeft && !goRight)
			{
				instance.ships[instance.currentSelectedShip].isVisible = false;
			}
			// The outgoing ship is put back at its set position unless it is in its rise
			// animation.
			if (!instance.ships[instance.currentSelectedShip].rise)
			{
				instance.ships[instance.currentSelectedShip].PositionIt();
			}
		}
		if (!instance.ships[i].rise)
		{
			if (goLeft)
			{
				instance.ships[i].x = Futile.screen.halfWidth + instance.ships[i].width / 2f + 32f;
				instance.ships[i].desiredPosition.x = instance.ships[i].x;
				instance.ships[i].goLeft = true;
				instance.ships[i].goRight = false;
				instance.ships[i].goOffRight = false;
				instance.ships[i].goOffLeft = false;
				instance.ships[instance.currentSelectedShip].goOffLeft = true;
				instance.ships[instance.currentSelectedShip].goOffRight = false;
			}
			else if (goRight)
			{
				instance.ships[i].x = -Futile.screen.halfWidth - instance.ships[i].width / 2f - 32f;
				instance.ships[i].desiredPosition.x = instance.ships[i].x;
				instance.ships[i].goLeft = false;
				instance.ships[i].goRight = true;
				instance.ships[i].goOffRight = false;
				instance.ships[i].goOffLeft = false;
				instance.ships[instance.currentSelectedShip].goOffRight = true;
				instance.ships[instance.currentSelectedShip].goOffLeft = false;
			}
		}
		// The selection changes after the slide flags are set, because those lines still address
		// the outgoing ship through currentSelectedShip.
		instance.currentSelectedShip = i;
		instance.ships[instance.currentSelectedShip].isVisible = true;
		TextAlertManager.newShipString(instance.ships[instance.currentSelectedShip].shipName);
	}

	/// <summary>
	/// Applies damage and the gun's condition first. Then, only when shields are at 0 or below,
	/// there is a 19% roll (81 to 99 of 0 to 99) for a hull hit at a random spot. If that spot lies
	/// in a room's bounding box, the room gets the leak, fire and station rolls. Otherwise the
	/// effect lands on a random obstacle spot. The gun's single effect object is reset, moved and
	/// re-parented to the target for each hit.
	/// </summary>
	public void doDamageToShip(int shipIndex, ShipGun gun, float damage)
	{
		this.ships[shipIndex].doDamageToShip(damage);
		if (gun.hasCondition)
		{
			this.passConditionToShip(this.ships[shipIndex], gun.condition);
		}
		Vector2 center = Vector2.zero;
		if (UnityEngine.Random.Range(0, 100) > 80 && this.ships[shipIndex].shields <= 0f)
		{
			center = this.ships[shipIndex].getRandomSpotOnShip();
			CRShipRoom cRShipRoom = null;
			for (int i = 0; i < this.ships[shipIndex].getAllRooms().Count; i++)
			{
				if (this.ships[shipIndex].getAllRooms()[i].boundingBox().Contains(center))
				{
					cRShipRoom = this.ships[shipIndex].getAllRooms()[i];
					break;
				}
			}
			if (cRShipRoom != null)
			{
				this.rollToAddHullLeak(cRShipRoom, this.ships[shipIndex]);
				this.rollToAddFire(cRShipRoom, this.ships[shipIndex]);
				this.rollToDamageStation(cRShipRoom, this.ships[shipIndex]);
				this.jumpCrew(cRShipRoom, this.ships[shipIndex]);
			}
		}
		else
		{
			center = this.ships[shipIndex].getRandomObstacleSpot();
		}
		gun.effect.reset();
		gun.effect.x = center.x;
		gun.effect.y = center.y;
		this.ships[shipIndex].AddChild(gun.effect);
		SpecialFX.runSpecialEffect(gun.effect);
		SpecialFX.generateExplosions(center, this.ships[shipIndex], gun.attackpower / 2f, 20f);
	}

	public void jumpCrew(CRShipRoom room, Ship ship)
	{
	}

	/// <summary>
	/// updateBullets calls this when a hostile bullet lands. The ship rattles with five times the
	/// damage. During the tutorial damage is applied only above an armour floor: before level 6
	/// armour must exceed three quarters of armorOrig, at levels 6 and 7 a quarter, and from level
	/// 8 until completion no damage is applied. For example, with armorOrig 100 and level 3, damage
	/// only lands while armour is above 75.
	/// </summary>
	public void doDamageToShipAtSpecificArea(int shipIndex, Spacebullet bullet, float damage)
	{
		ShipGun gun = bullet.bullet.gun;
		if (damage > 0f)
		{
			this.ships[shipIndex].setAndRattleShip(damage * 5f);
		}
		if (!TutorialManager.TutorialComplete())
		{
			if (TutorialManager.TutorialLevel() < 6)
			{
				if (this.ships[shipIndex].armor > this.ships[shipIndex].armorOrig / 4f * 3f)
				{
					this.ships[shipIndex].doDamageToShip(damage);
				}
			}
			else if (TutorialManager.TutorialLevel() < 8 && this.ships[shipIndex].armor > this.ships[shipIndex].armorOrig / 4f)
			{
				this.ships[shipIndex].doDamageToShip(damage);
			}
		}
		else
		{
			if (this.ships[shipIndex].shields <= 1f && damage > 1f)
			{
				// armorLostPercent is the percentage of armour lost. Sparks appear only when a roll from 0 to
				// 99 exceeds it. For example, with 100 original armour and 40 left, armorLostPercent is 60 and
				// sparks show about 39% of the time. The spark count is the damage rounded up.
				float armorLostPercent = 100f - 100f / this.ships[shipIndex].armorOrig * this.ships[shipIndex].armor;
				int roll = UnityEngine.Random.Range(0, 100);
				if (roll > armorLostPercent)
				{
					for (int j = 0; j < Mathf.Ceil(damage); j++)
					{
						SpecialFX.GenerateSpark(this.ships[shipIndex].OtherToLocal(bullet.container, bullet.GetPosition()), this.ships[shipIndex], 0.2f, true);
					}
				}
			}
			this.ships[shipIndex].doDamageToShip(damage);
		}
		// The damage value is kept for the shield check below, which runs after doDamageToShip may
		// have lowered shields.
		float incomingDamage = damage;
		if (gun.hasCondition)
		{
			this.passConditionToShip(this.ships[shipIndex], gun.condition);
		}
		// mapHitPoint is in map space and is used for room lookup. shipHitPoint is in ship space and is used
		// for placing effects.
		Vector2 mapHitPoint = this.ships[shipIndex].map.OtherToLocal(bullet.container, bullet.GetPosition());
		Vector2 shipHitPoint = this.ships[shipIndex].OtherToLocal(bullet.container, bullet.GetPosition());
		// There is a 49% roll (51 to 99), and shields must be no more than the bullet's damage,
		// for an armour hit. That path shows "-N arm" on the shown ship and looks up the room
		// under the map-space hit point. A found room then gets a further 40% roll (60 to 99)
		// before the three hazard rolls, so hazards follow roughly one armour hit in five.
		// Otherwise the hit counts as a shield hit.
		if (UnityEngine.Random.Range(0, 100) > 50 && this.ships[shipIndex].shields <= bullet.damage)
		{
			if (ShipManager.getCurrentlyVisibleShip() == this.ships[shipIndex])
			{
				TextFX textFX = new TextFX("-" + damage.ToString() + "arm", new Vector2(bullet.x, bullet.y), Color.red);
				textFX.x = shipHitPoint.x;
				textFX.y = shipHitPoint.y;
				this.ships[shipIndex].AddChild(textFX);
				SpecialFX.runTextEffect(textFX);
			}
			CRShipRoom cRShipRoom = null;
			for (int k = 0; k < this.ships[shipIndex].getAllRooms().Count; k++)
			{
				if (this.ships[shipIndex].getAllRooms()[k].boundingBox().Contains(mapHitPoint))
				{
					cRShipRoom = this.ships[shipIndex].getAllRooms()[k];
					break;
				}
			}
			if (cRShipRoom != null && UnityEngine.Random.Range(0, 100) > 59)
			{
				this.rollToAddHullLeak(cRShipRoom, this.ships[shipIndex]);
				this.rollToAddFire(cRShipRoom, this.ships[shipIndex]);
				this.rollToDamageStation(cRShipRoom, this.ships[shipIndex]);
				this.jumpCrew(cRShipRoom, this.ships[shipIndex]);
			}
		}
		else
		{
			mapHitPoint = this.ships[shipIndex].getRandomObstacleSpot();
			if (ShipManager.getCurrentlyVisibleShip() == this.ships[shipIndex])
			{
				TextFX textFX2 = new TextFX("-" + damage.ToString() + " shld", new Vector2(bullet.x, bullet.y), Color.red);
				textFX2.x = shipHitPoint.x;
				textFX2.y = shipHitPoint.y;
				this.ships[shipIndex].AddChild(textFX2);
				SpecialFX.runTextEffect(textFX2);
			}
		}
		// Visual effects appear only for the shown ship. Once shields have dropped to at most the
		// incoming damage, explosions are drawn at the hit point. Otherwise the shield sprite is
		// raised to half alpha, which instanceUpdate fades later, and a shield effect plays where
		// the bullet landed.
		if (ShipManager.getCurrentlyVisibleShip() == this.ships[shipIndex])
		{
			gun.effect.reset();
			gun.effect.x = shipHitPoint.x;
			gun.effect.y = shipHitPoint.y;
			this.ships[shipIndex].AddChild(gun.effect);
			SpecialFX.runSpecialEffect(gun.effect);
			if (this.ships[shipIndex].shields <= incomingDamage)
			{
				SpecialFX.generateExplosions(shipHitPoint, this.ships[shipIndex], gun.attackpower / 2f, 20f);
			}
			else
			{
				this.ships[shipIndex].shieldsprite.alpha = 0.5f;
				FXObject fXObject = new FXObject();
				fXObject.CallShieldEffect();
				Vector2 position = this.ships[shipIndex].OtherToLocal(bullet.container, bullet.GetPosition());
				fXObject.SetPosition(position);
				this.ships[shipIndex].AddChild(fXObject);
				SpecialFX.runSpecialEffect(fXObject);
			}
		}
	}

	public static void AddRandomHullLeakToShip(Ship ship)
	{
		ship.addHullLeakToRoom(ship.getRandomRoom());
	}

	/// <summary>
	/// Static route to doDamageToShip on the live instance.
	/// </summary>
	public static void damageShip(int shipIndex, ShipGun gun, float damage)
	{
		instance.doDamageToShip(shipIndex, gun, damage);
	}

	/// <summary>
	/// A 24% chance (76 to 99 of 0 to 99) to start a fire in the room. On success the ship rattles
	/// by 5 and, in space, the static flash fires if the ship is on screen.
	/// </summary>
	public void rollToAddFire(CRShipRoom room, Ship ship)
	{
		if (UnityEngine.Random.Range(0, 100) > 75)
		{
			ship.addFireToRoom(room);
			ship.setAndRattleShip(5f);
			if (!CrewmenManager.onPlanet && ship == ShipManager.getCurrentlyVisibleShip())
			{
				SpaceManager.flashStatic = true;
			}
		}
	}

	/// <summary>
	/// Same 24% roll and feedback as rollToAddFire, but damages every station in the room.
	/// </summary>
	public void rollToDamageStation(CRShipRoom room, Ship ship)
	{
		if (UnityEngine.Random.Range(0, 100) > 75)
		{
			ship.damageAllStationsINRooms(room);
			ship.setAndRattleShip(5f);
			if (!CrewmenManager.onPlanet && ship == ShipManager.getCurrentlyVisibleShip())
			{
				SpaceManager.flashStatic = true;
			}
		}
	}

	/// <summary>
	/// Same 24% roll and feedback as rollToAddFire, but adds a hull leak to the room.
	/// </summary>
	public void rollToAddHullLeak(CRShipRoom room, Ship ship)
	{
		if (UnityEngine.Random.Range(0, 100) > 75)
		{
			ship.addHullLeakToRoom(room);
			ship.setAndRattleShip(5f);
			if (!CrewmenManager.onPlanet && ship == ShipManager.getCurrentlyVisibleShip())
			{
				SpaceManager.flashStatic = true;
			}
		}
	}

	/// <summary>
	/// Replaces the selected ship in place. The new ship is inserted at currentSelectedShip, which
	/// pushes the old one to the next index, and RemoveAt then drops it, so the order of these two
	/// calls matters. mod at 3 and multiplyer at 1 restart the idle bob halfway through a cycle.
	/// </summary>
	public void swapShips(Ship newship, FContainer container)
	{
		this.mod = 3f;
		this.multiplyer = 1f;
		newship.actuallyGenerateTheShip();
		ShipManager.getCurrentlyVisibleShip().RemoveAllChildren();
		this.ships.Insert(this.currentSelectedShip, newship);
		this.ships.RemoveAt(this.currentSelectedShip + 1);
		container.AddChild(newship);
	}

	/// <summary>
	/// Only the upper bound of the crew's ship index is checked before the map collision is
	/// resolved.
	/// </summary>
	public static void checkCollisionWithActor(Crewmen crew)
	{
		if (crew.getCurrentShipIndex() < instance.ships.Count)
		{
			instance.ships[crew.getCurrentShipIndex()].checkAndResolveMapCollision(crew);
		}
	}

	/// <summary>
	/// Runs only on the update where checker is at or below 0. Every room whose box overlaps the
	/// crewman calls upateRoomNo, so with several overlaps the last room in list order wins. A
	/// crewman whose ship index no longer resolves is reassigned to ship 0.
	/// </summary>
	public static void checkRoomNoForCrew(Crewmen crewman)
	{
		if (instance.checker <= 0)
		{
			if (ShipManager.getShipByIndex(crewman.getCurrentShipIndex()) != null)
			{
				foreach (CRShipRoom room in instance.ships[crewman.getCurrentShipIndex()].getAllRooms())
				{
					if (RXRectExtensions.CheckIntersect(room.boundingBox(), crewman.boundingBox()))
					{
						crewman.upateRoomNo(room.roomNo);
					}
				}
			}
			else
			{
				crewman.setCurrentShip(getShipByIndex(0), 0);
			}
		}
	}

	public static int getShipsIndex(Ship ship)
	{
		return instance.ships.IndexOf(ship);
	}

	/// <summary>
	/// Each ship's map is detached and its fire and leak lists emptied before the fleet list itself
	/// is cleared; null ships and null parts are skipped.
	/// </summary>
	public void clearAll()
	{
		for (int i = 0; i < this.ships.Count; i++)
		{
			if (this.ships[i] != null)
			{
				if (this.ships[i].map != null)
				{
					this.ships[i].map.RemoveAllChildren();
					this.ships[i].map.RemoveFromContainer();
				}
				if (this.ships[i].fires != null)
				{
					this.ships[i].fires.Clear();
				}
				if (this.ships[i].leaks != null)
				{
					this.ships[i].leaks.Clear();
				}
			}
		}
		this.ships.Clear();
	}

	public static void clearCurrentGame()
	{
		instance.clearAll();
	}

	/// <summary>
	/// Acts only when the crewman's ship and room both resolve and that room has a hull leak. While
	/// the crewman has oxygen and the room is under 70%, oxygen drains at (100 - room percent) ×
	/// 0.005 per second, scaled by modspeed; a room at 40% drains 0.3 per second. Once oxygen is at
	/// 0 or below, it is clamped to 0. Each call then removes (100 - percent) × 0.0002 health,
	/// 0.012 at 40%, shown as floating text; this loss is per call and not scaled by time.
	/// </summary>
	public void oxygenWithCrew(Crewmen crewman)
	{
		if (ShipManager.getShipByIndex(crewman.getCurrentShipIndex()) != null && ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getSpecificRoom(crewman.roomNumber()) != null && ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getSpecificRoom(crewman.roomNumber()).hasAHullLeak())
		{
			if (crewman.oxygen > 0f)
			{
				if (ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getSpecificRoom(crewman.roomNumber()).getOxygenPercent() < 70f)
				{
					crewman.oxygen -= (100f - ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getSpecificRoom(crewman.roomNumber()).getOxygenPercent()) * 0.005f * SettingsManager.modspeed * Time.deltaTime;
				}
			}
			else
			{
				if (crewman.oxygen < 0f)
				{
					crewman.oxygen = 0f;
				}
				float oxygenDamage = (100f - ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getSpecificRoom(crewman.roomNumber()).getOxygenPercent()) * 0.0002f;
				TextFX textFX = new TextFX("-" + oxygenDamage.ToString(), Vector2.zero, Color.red);
				crewman.AddChild(textFX);
				SpecialFX.runTextEffect(textFX);
				crewman.setHealth(crewman.getHealth() - oxygenDamage);
				crewman.pingHealth();
			}
		}
	}

	public static void handleOxygenGoneWithCrewman(Crewmen crewman)
	{
		instance.oxygenWithCrew(crewman);
	}

	/// <summary>
	/// Regenerates only while below shieldOrig and with currentEnergy above 0. The rate is
	/// currentEnergy × 0.0007 per second times modspeed, so 100 energy gives 0.07 per second,
	/// capped at shieldOrig. The +1 flash check uses the value before this call's increment.
	/// Engineering repair in instanceUpdate adds to shields separately.
	/// </summary>
	private void handleShields(Ship ship)
	{
		if (ship.shields < ship.shieldOrig && ship.currentEnergy > 0)
		{
			// wholeShields is the whole-number part of shields. A fractional part of 0.99 or more flashes
			// +1 on the HUD, roughly once per point regained.
			float wholeShields = Mathf.Floor(ship.shields);
			float regenRate = ship.currentEnergy * 0.0007f;
			if (Mathf.Abs(ship.shields - wholeShields) >= 0.99f && ship == ShipManager.getCurrentlyVisibleShip())
			{
				UIManager.GetInstance().GetMain().FlashAmountOnShields(1);
			}
			ship.shields += regenRate * SettingsManager.modspeed * Time.deltaTime;
			if (ship.shields > ship.shieldOrig)
			{
				ship.shields = ship.shieldOrig;
			}
		}
	}

	/// <summary>
	/// Every door updates each call; the hover check runs only for the shown ship while the main UI
	/// is active.
	/// </summary>
	private void updateDoors(Ship ship)
	{
		if (ship.getDoors() != null)
		{
			for (int i = 0; i < ship.getDoors().Count; i++)
			{
				ship.getDoors()[i].update();
				if (ship == ShipManager.getCurrentlyVisibleShip() && UIManager.GetInstance().inMain)
				{
					HoverInfoManager.checkIfHovering(ship.getDoors()[i]);
				}
			}
		}
	}

	private void handleELevators(Ship ship)
	{
		if (ship.getElevators() != null)
		{
			foreach (ShipElevator elevator in ship.getElevators())
			{
				elevator.checkForHOverHIghlight();
			}
		}
	}

	/// <summary>
	/// navBonus is scaled by 0.001, so a total of 50 gives 0.05. The total is complete only after
	/// updateStations has run for every ship in the current instanceUpdate; during that loop it
	/// holds a partial sum.
	/// </summary>
	public static float GetFleetWideSpeedBonus()
	{
		return instance.navBonus * 0.001f;
	}

	/// <summary>
	/// Rebuilds the ship's station flags and amounts from scratch on every call. A first pass over
	/// the stations handles power, selection, hover, salvage and bonuses. A second pass enforces
	/// the energy budget, and salvaged stations are removed last so the first loop's indexes stay
	/// valid.
	/// </summary>
	public void updateStations(Ship ship)
	{
		ship.hasFood = false;
		ship.hasEntertainment = false;
		ship.hasSleep = false;
		ship.hasMedical = false;
		ship.hasNavigation = false;
		ship.hasTactical = false;
		ship.hasEngineering = false;
		ship.hasScanner = false;
		ship.scanAMT = 0f;
		ship.navAMT = 0f;
		ship.engAMT = 0f;
		ship.tactAMT = 0f;
		ship.stationDamaged = false;
		List<Stations> cleanstations = null;
		int poweredCost = 0;
		for (int i = 0; i < ship.getAllStations().Count; i++)
		{
			Stations stations = ship.getAllStations()[i];
			if (stations.isDamaged())
			{
				ship.stationDamaged = true;
			}
			// Spare energy is systemEnergy minus systemEnergyInUse. A powered station shuts down
			// when the ship has no energy, or when it is idle and spare energy cannot cover its
			// cost; an unpowered station starts when spare energy covers its cost. For example,
			// with energy 10, 7 in use and cost 4, an idle powered station shuts down and an
			// unpowered one stays off.
			if (stations.isPowered())
			{
				if (ship.systemEnergy <= 0)
				{
					stations.powerDown();
				}
				else if (!stations.inUse && ship.systemEnergy - ship.systemEnergyInUse < stations.powerCost)
				{
					stations.powerDown();
				}
			}
			else if (ship.systemEnergy - ship.systemEnergyInUse >= stations.powerCost)
			{
				stations.powerUp();
			}
			// Sum of the costs of stations that are both in use and powered, checked against
			// systemEnergy after the loop.
			if (stations.inUse && stations.isPowered())
			{
				poweredCost += stations.powerCost;
			}
			// 99 means no station is selected. A stored index whose station is no longer selected
			// resets to 99, and while nothing is selected any station still flagged as selected is
			// cleared.
			if (ship.currentSelectedStation == i && !ship.getAllStations()[i].isSelected)
			{
				ship.currentSelectedStation = 99;
			}
			else if (ship.currentSelectedStation == 99 && ship.getAllStations()[i].isSelected)
			{
				ship.getAllStations()[i].isSelected = false;
			}
			// Mouse handling applies only to the shown ship with no trade or communications screen
			// open. In space with the main UI, a left click inside a station shows its details and
			// consumes the click. On a planet, only the planet's ship with the inventory closed
			// gets hover and cursor updates.
			if (!PUtrade.active() && !CommunicationsScreen.active() && ship == ShipManager.getCurrentlyVisibleShip())
			{
				if (!CrewmenManager.onPlanet && UIManager.GetInstance().inMain)
				{
					if (stations.boundingBox().Contains(stations.container.GetLocalMousePosition()) && MouseManager.useLeft())
					{
						TextAlertManager.newDetailsAlert(stations.details());
						MouseManager.registerLeftUsed();
					}
					ship.getAllStations()[i].checkForCursorUpdate();
					if (!ShipMenu.active())
					{
						HoverInfoManager.checkIfHovering(ship.getAllStations()[i]);
					}
					ship.getAllStations()[i].checkForHOverHIghlight();
				}
				else if (CrewmenManager.onPlanet && ship == PlanetManager.getship() && !PlanetUI.inventoryUP())
				{
					ship.getAllStations()[i].checkForCursorUpdate();
					HoverInfoManager.checkIfHovering(ship.getAllStations()[i]);
					ship.getAllStations()[i].checkForHOverHIghlight();
				}
			}
			ship.getAllStations()[i].update();
			// A station marked for salvage releases any crewman still using it, clears its user
			// and is queued; it gives no bonuses this call.
			if (ship.getAllStations()[i].pleaseSalvage)
			{
				if (cleanstations == null)
				{
					cleanstations = new List<Stations>();
				}
				if (ship.getAllStations()[i].user != string.Empty)
				{
					Crewmen crewmanById = CrewmenManager.getCrewmanById(ship.getAllStations()[i].user);
					if (crewmanById != null && crewmanById.itemToUse == ship.getAllStations()[i].id)
					{
						crewmanById.clearUsing();
					}
				}
				ship.getAllStations()[i].clearUser();
				cleanstations.Add(ship.getAllStations()[i]);
			}
			else if (!ship.EMP)
			{
				if (ship.getAllStations()[i].inUse && !ship.getAllStations()[i].isDamaged())
				{
					float fullModifiers = ship.getAllStations()[i].getFullModifiers();
					bool givesFleetBonus = ship.getAllStations()[i].givesFleetBonus;
					if (ship.getAllStations()[i].isEngineering)
					{
						ship.engAMT += fullModifiers;
						ship.hasEngineering = true;
					}
					else if (ship.getAllStations()[i].isNavigation)
					{
						ship.hasNavigation = true;
						if (!givesFleetBonus)
						{
							ship.navAMT += fullModifiers;
						}
						else
						{
							this.navBonus += fullModifiers;
						}
					}
					else if (ship.getAllStations()[i].isTactical)
					{
						ship.hasTactical = true;
						if (!givesFleetBonus)
						{
							ship.tactAMT += fullModifiers;
						}
						else
						{
							this.damageBonus += fullModifiers;
						}
					}
					else if (ship.getAllStations()[i].isScanner)
					{
						ship.hasScanner = true;
						if (!givesFleetBonus)
						{
							ship.scanAMT += fullModifiers;
						}
						else
						{
							this.accuracyBonus += fullModifiers;
						}
					}
				}
				// Medical, food, entertainment and sleep count as available only in space, from
				// stations that are powered, undamaged and not in use.
				if (!CrewmenManager.onPlanet && ship.getAllStations()[i].isPowered() && !ship.getAllStations()[i].isDamaged() && !ship.getAllStations()[i].inUse)
				{
					if (ship.getAllStations()[i].isMedical)
					{
						ship.hasMedical = true;
					}
					else if (ship.getAllStations()[i].isFood)
					{
						ship.hasFood = true;
					}
					else if (ship.getAllStations()[i].isEntertainment)
					{
						ship.hasEntertainment = true;
					}
					else if (ship.getAllStations()[i].isSleep)
					{
						ship.hasSleep = true;
					}
				}
			}
		}
		// When in-use powered costs exceed systemEnergy, stations are kept in list order while
		// they fit and the rest are powered down. For example, with energy 10 and costs 6, 5 and
		// 3, the 6 is kept, the 5 is dropped because 11 exceeds 10, and the 3 is kept for a total
		// of 9.
		if (poweredCost > ship.systemEnergy)
		{
			int budgetUsed = 0;
			for (int j = 0; j < ship.getAllStations().Count; j++)
			{
				Stations stations2 = ship.getAllStations()[j];
				if (stations2.inUse && stations2.isPowered())
				{
					if (stations2.powerCost + budgetUsed > ship.systemEnergy)
					{
						stations2.powerDown();
					}
					else
					{
						budgetUsed += stations2.powerCost;
					}
				}
			}
		}
		// Each salvaged station plays an explosion at its position, leaves the display and the
		// station list, and adds one scrap item to the shared list, which is recreated if it is
		// null.
		if (cleanstations != null && cleanstations.Count > 0)
		{
			foreach (Stations item in cleanstations)
			{
				FXObject fXObject = new FXObject();
				fXObject.callSmallMissleExplodeSPACE();
				fXObject.x = item.x;
				fXObject.y = item.y;
				item.container.AddChild(fXObject);
				SpecialFX.runSpecialEffect(fXObject);
				item.RemoveAllChildren();
				item.RemoveFromContainer();
				ship.getAllStations().Remove(item);
				inventory_scrap inventory_scrap = new inventory_scrap();
				if (ShipManager.item == null)
				{
					ShipManager.item = new List<CRInventoryItem>();
				}
				ShipManager.item.Add(inventory_scrap);
			}
		}
	}

	/// <summary>
	/// Returns a new list holding the pending items and empties the shared one, so items added
	/// later do not appear in the returned list.
	/// </summary>
	public static List<CRInventoryItem> takeItems()
	{
		List<CRInventoryItem> list = new List<CRInventoryItem>();
		for (int i = 0; i < ShipManager.item.Count; i++)
		{
			list.Add(ShipManager.item[i]);
		}
		ShipManager.item.Clear();
		return list;
	}

	/// <summary>
	/// Clears the per-update modifiers, then rebuilds them from the active conditions. The checks
	/// form an else-if chain, so each condition applies only its first matching flag; one both EMP
	/// and Ewar counts only as EMP. Completed conditions are gathered and removed after the loop so
	/// the list is not changed while it is indexed.
	/// </summary>
	public void handleConditions(Ship ship)
	{
		List<ShipConditions> list = null;
		ship.modAccuracy = 0f;
		ship.navNeg = 0f;
		ship.combatHide = false;
		ship.EMP = false;
		if (ship.getAllShipConditions() != null)
		{
			for (int i = 0; i < ship.getAllShipConditions().Count; i++)
			{
				ship.getAllShipConditions()[i].update();
				if (ship == ShipManager.getCurrentlyVisibleShip() && ship.getAllShipConditions()[i].container != null && ship.getAllShipConditions()[i].boundingBox().Contains(ship.getAllShipConditions()[i].container.GetLocalMousePosition()))
				{
					HoverInfoManager.checkIfHovering(ship.getAllShipConditions()[i]);
				}
				if (ship.getAllShipConditions()[i].complete)
				{
					// A finished flip restores scaleY to 1 and mirrors y back around 0, undoing
					// the mirror applied below.
					if (ship.getAllShipConditions()[i].isFlip)
					{
						ship.scaleY = 1f;
						ship.y = 0f - ship.y;
					}
					if (list == null)
					{
						list = new List<ShipConditions>();
					}
					list.Add(ship.getAllShipConditions()[i]);
				}
				else if (ship.getAllShipConditions()[i].isEMP)
				{
					ship.EMP = true;
				}
				else if (ship.getAllShipConditions()[i].isEwar)
				{
					ship.modAccuracy -= ship.getAllShipConditions()[i].amount;
				}
				else if (ship.getAllShipConditions()[i].isDot)
				{
					// Damage over time subtracts amount from armour on every call, not scaled by
					// time.
					ship.armor -= ship.getAllShipConditions()[i].amount;
				}
				else if (ship.getAllShipConditions()[i].isFlip && ship.scaleY != -1f)
				{
					ship.scaleY = -1f;
					ship.y = 0f - ship.y;
				}
				else if (ship.getAllShipConditions()[i].isSlow || ship.getAllShipConditions()[i].isSpeed)
				{
					ship.navNeg += ship.getAllShipConditions()[i].amount;
				}
				else if (ship.getAllShipConditions()[i].isKillSwitch)
				{
					// The kill switch adds 999999 to navNeg.
					ship.navNeg += 999999f;
				}
				else if (ship.getAllShipConditions()[i].isHidden)
				{
					ship.combatHide = true;
				}
			}
			if (list != null)
			{
				for (int j = 0; j < list.Count; j++)
				{
					ship.getAllShipConditions().Remove(list[j]);
				}
				list.Clear();
			}
		}
		if (ship.EMP)
		{
			// Only rolls 50 and 99 of 0 to 99 match, so an EMP'd ship shows a spark about 2% of
			// calls.
			int roll = UnityEngine.Random.Range(0, 100);
			if (roll == 50 || roll == 99)
			{
				FXObject fXObject = new FXObject();
				fXObject.CallElectricEffect();
				fXObject.SetPosition(ship.getRandomSpotOnShip());
				ship.map.AddChild(fXObject);
				SpecialFX.runSpecialEffect(fXObject);
			}
		}
	}

	/// <summary>
	/// Fires are updated in list order. Spreading or burning out changes the list and returns
	/// immediately, so fires after that one, and cleanup of finished fires, wait for the next call.
	/// Returning is required because a foreach enumerator throws once its List is changed.
	/// </summary>
	private void updateFires(List<ShipFire> fires, Ship ship)
	{
		if (fires == null || fires.Count <= 0)
		{
			return;
		}
		List<ShipFire> list = null;
		foreach (ShipFire fire in fires)
		{
			if (!fire.done)
			{
				fire.checkForCursorUpdate(CrewmenManager.hasSelectedACrewman());
				// Until the tutorial is complete or past level 8, spreadCountdown is held at 3 so
				// fires cannot spread.
				if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8)
				{
					fire.spreadCountdown -= SettingsManager.modspeed * Time.deltaTime;
				}
				else
				{
					fire.spreadCountdown = 3f;
				}
				// Once the countdown hits 0 and rollForSpread passes, the fire tries a point 16
				// units to one side: rolls 6 to 9 of 0 to 9 go right (40%), the rest left. The
				// point must lie on a background tile, hold no other fire, and not be inside a
				// door whose keepOpen returns true.
				if (fire.spreadCountdown <= 0f && fire.rollForSpread())
				{
					Vector2 position = new Vector2(fire.x, fire.y);
					int roll = UnityEngine.Random.Range(0, 10);
					if (roll > 5)
					{
						position.x += 16f;
					}
					else
					{
						position.x -= 16f;
					}
					bool canSpread = false;
					List<TMXTile> tiles = ship.background.tiles;
					for (int i = 0; i < tiles.Count; i++)
					{
						if (tiles[i].boundingBox().Contains(position))
						{
							canSpread = true;
							// Setting i past any tile count ends the search at the first tile
							// found.
							i = 1000;
						}
					}
					if (canSpread)
					{
						for (int j = 0; j < fires.Count; j++)
						{
							if (fires[j] != fire && fires[j].boundingBox().Contains(position))
							{
								canSpread = false;
							}
						}
						if (canSpread && ship.getDoors() != null && ship.getDoors().Count > 0)
						{
							foreach (ShipDoor door in ship.getDoors())
							{
								if (door.boundingBox().Contains(position) && door.keepOpen())
								{
									canSpread = false;
								}
							}
						}
						if (canSpread)
						{
							ShipFire shipFire = new ShipFire();
							shipFire.x = position.x;
							shipFire.y = position.y;
							ship.map.AddChild(shipFire);
							shipFire.sortZ = 4f;
							fires.Add(shipFire);
							fire.spreadCountdown = 3f;
							// The countdown resets on the parent fire, and the return leaves the
							// foreach right after Add changed the list.
							return;
						}
					}
				}
				fire.update();
				ship.checkFireForDamageStation(fire);
				if (fire.deplete)
				{
					// A burnt-out fire is deallocated and removed, and the return is needed for
					// the same enumerator reason.
					fire.dealloc();
					fires.Remove(fire);
					if (fire.spreadCountdown <= 0f)
					{
						fire.spreadCountdown = 3f;
					}
					return;
				}
				// A fire inside a room with a hull leak calls depleteOxygen, once for each leaking
				// room that contains it.
				if (ship.leaks != null && ship.leaks.Count > 0)
				{
					foreach (CRShipRoom room in ship.getAllRooms())
					{
						if (room.hasAHullLeak() && room.boundingBox().Contains(new Vector2(fire.x, fire.y)))
						{
							fire.depleteOxygen();
						}
					}
				}
				// A failed spread roll still restarts the 3-second countdown.
				if (fire.spreadCountdown <= 0f)
				{
					fire.spreadCountdown = 3f;
				}
			}
			else
			{
				// Fires already done are removed from display and from the list after the loop.
				if (list == null)
				{
					list = new List<ShipFire>();
				}
				list.Add(fire);
			}
		}
		if (list == null)
		{
			return;
		}
		foreach (ShipFire item in list)
		{
			item.RemoveAllChildren();
			item.RemoveFromContainer();
			fires.Remove(item);
		}
		list.Clear();
	}

	/// <summary>
	/// Clears every selected station in the fleet and marks the owning ship as having none, using
	/// 99.
	/// </summary>
	public void clearSelections()
	{
		for (int i = 0; i < this.ships.Count; i++)
		{
			foreach (Stations station in this.ships[i].getAllStations())
			{
				if (station.isSelected)
				{
					station.isSelected = false;
					this.ships[i].currentSelectedStation = 99;
				}
			}
		}
	}

	public static void clearStationsSelection()
	{
		instance.clearSelections();
	}

	/// <summary>
	/// Does nothing while a yes/no prompt is up or before tutorial level 2. On an unused left click
	/// on the shown ship, every station is first deselected, and each one passing checkSelection is
	/// selected and takes currentSelectedStation, so with overlaps the last match in the list holds
	/// the index. Other ships drop any selection, and an index past the end resets to 99 without
	/// indexing.
	/// </summary>
	public void checkForStationSelectin(Ship ship)
	{
		if (YesNoPrompt.active())
		{
			return;
		}
		if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 1)
		{
			return;
		}
		if (ship == ShipManager.getCurrentlyVisibleShip())
		{
			if (MouseManager.useLeft())
			{
				foreach (Stations station in ship.getAllStations())
				{
					station.isSelected = false;
					if (ship.currentSelectedStation == ship.getIndexOfStation(station))
					{
						ship.currentSelectedStation = 99;
					}
					if (station.checkSelection())
					{
						MouseManager.registerLeftUsed();
						TextAlertManager.newDetailsAlert(station.details());
						station.isSelected = true;
						ship.currentSelectedStation = ship.getIndexOfStation(station);
						CrewmenManager.clearSelection();
					}
				}
			}
		}
		else if (ship.currentSelectedStation != 99)
		{
			if (ship.currentSelectedStation >= ship.getAllStations().Count)
			{
				ship.currentSelectedStation = 99;
			}
			else
			{
				ship.getAllStations()[ship.currentSelectedStation].isSelected = false;
				ship.currentSelectedStation = 99;
			}
		}
	}

	/// <summary>
	/// Returns the first ship whose id matches, or null. Ids from addAShipToFleet can repeat.
	/// </summary>
	public static Ship getShipById(string id)
	{
		foreach (Ship ship in instance.ships)
		{
			if (ship.id == id)
			{
				return ship;
			}
		}
		return null;
	}

	/// <summary>
	/// Works only in space, for a visible ship with a container. It picks one motion per call in
	/// this priority: sliding in, sliding off, rising, then idle bob or travel drift. Sliding in
	/// moves by 5 × the remaining distance per second, so it slows as it arrives; with 200 units
	/// left at 60 frames per second, the first step is about 16.7 units. It stops once it passes
	/// startPosition or is within 1 unit.
	/// </summary>
	public void HandleShipMOvemens(Ship ship)
	{
		if (!CrewmenManager.onPlanet)
		{
			if (ship.isVisible && ship.container != null)
			{
				if (ship.goLeft || ship.goRight)
				{
					float distanceToStart = Mathf.Abs(ship.startPosition.x - ship.desiredPosition.x);
					if (ship.goLeft)
					{
						ship.desiredPosition.x -= 5f * distanceToStart * Time.deltaTime;
						if (ship.desiredPosition.x < ship.startPosition.x || distanceToStart <= 1f)
						{
							ship.goLeft = false;
							ship.goRight = false;
							ship.desiredPosition.x = ship.startPosition.x;
						}
					}
					else if (ship.goRight)
					{
						ship.desiredPosition.x += 5f * distanceToStart * Time.deltaTime;
						if (ship.desiredPosition.x > ship.startPosition.x || distanceToStart <= 1f)
						{
							ship.goLeft = false;
							ship.goRight = false;
							ship.desiredPosition.x = ship.startPosition.x;
						}
					}
					ship.x = ship.desiredPosition.x;
					return;
				}
				// The off-screen distance is measured from the start position to 32 units past the
				// edge. The ship stops past the edge, and if it is no longer the shown ship it is
				// hidden and reset to startPosition for its next entry.
				if (ship.goOffRight || ship.goOffLeft)
				{
					float distanceOffScreen = Mathf.Abs(ship.startPosition.x - Futile.screen.halfWidth - ship.width / 2f - 32f);
					if (ship.goOffLeft)
					{
						ship.desiredPosition.x -= 5f * distanceOffScreen * Time.deltaTime;
						if (ship.desiredPosition.x < 0f - Futile.screen.halfWidth - ship.width / 2f - 32f)
						{
							ship.goOffLeft = false;
							ship.desiredPosition.x = 0f - Futile.screen.halfWidth - ship.width / 2f - 32f;
						}
					}
					else if (ship.goOffRight)
					{
						ship.desiredPosition.x += 5f * distanceOffScreen * Time.deltaTime;
						if (ship.desiredPosition.x > Futile.screen.halfWidth + ship.width / 2f + 32f)
						{
							ship.goOffRight = false;
							ship.desiredPosition.x = Futile.screen.halfWidth + ship.width / 2f + 32f;
						}
					}
					if (ship != ShipManager.getCurrentlyVisibleShip() && !ship.goOffRight && !ship.goOffLeft)
					{
						ship.isVisible = false;
						ship.SetPosition(ship.startPosition);
						ship.desiredPosition = ship.startPosition;
					}
					ship.x = ship.desiredPosition.x;
					return;
				}
				if (!ship.dead && ship == ShipManager.getCurrentlyVisibleShip())
				{
					// Rising clears any rattle and climbs by the remaining gap × deltaTime each
					// call, so it approaches startPosition.y more slowly as it closes. The flag
					// clears once y reaches it.
					if (ship.rise)
					{
						if (ship.isBeingRattled)
						{
							ship.ClearRattle();
						}
						if (ship.y < ship.startPosition.y)
						{
							float riseStep = Mathf.Abs(ship.y - ship.startPosition.y);
							riseStep *= Time.deltaTime;
							ship.desiredPosition.y += riseStep;
							ship.y = ship.desiredPosition.y;
						}
						else
						{
							ship.rise = false;
						}
					}
					else
					{
						bool idle = true;
						if (STUI.isTraveling() && StatsAndModiferManager.getTravelSpeed() > 0f)
						{
							idle = false;
						}
						// Idle means not traveling or travel speed at 0. The ship bobs by (0.1 -
						// size × 0.01) per second in the multiplyer direction, so size 2 moves
						// 0.08, with y floored to whole pixels. A ship left of its start drifts
						// back right at (0.075 - size × 0.01) per second.
						if (idle)
						{
							this.pullforward = false;
							ship.desiredPosition.y += (0.1f - ship.size * 0.01f) * SettingsManager.modspeed * Time.deltaTime * this.multiplyer;
							this.mod += 8f * Time.deltaTime;
							ship.y = Mathf.Floor(ship.desiredPosition.y);
							if (this.mod >= 6f)
							{
								this.mod = 0f;
								this.multiplyer *= -1f;
							}
							if (ship.x < ship.startPosition.x)
							{
								ship.desiredPosition.x += (0.075f - ship.size * 0.01f) * SettingsManager.modspeed * Time.deltaTime;
								if (ship.desiredPosition.x > ship.startPosition.x)
								{
									ship.desiredPosition.x = ship.startPosition.x;
								}
								ship.x = ship.desiredPosition.x;
							}
						}
						else
						{
							// While traveling, y eases back to startPosition.y and x is pulled
							// forward to 16 units left of its start. The speed grows with the
							// engine boost, and the ship stops at that mark.
							this.pullforward = true;
							if (ship.y < ship.startPosition.y)
							{
								ship.desiredPosition.y += (0.075f - ship.size * 0.01f) * SettingsManager.modspeed * Time.deltaTime;
								if (ship.desiredPosition.y > ship.startPosition.y)
								{
									ship.desiredPosition.y = ship.startPosition.y;
								}
							}
							else if (ship.y > ship.startPosition.y)
							{
								ship.desiredPosition.y -= (0.075f - ship.size * 0.01f) * SettingsManager.modspeed * Time.deltaTime;
								if (ship.desiredPosition.y < ship.startPosition.y)
								{
									ship.desiredPosition.y = ship.startPosition.y;
								}
							}
							if (ship.x > ship.startPosition.x - 16f)
							{
								// For example, with topSpeed 24 and engineEnergy 50, engineBoost = 24 /
								// 12 × 50 × 0.01 = 1.
								float engineBoost = ship.topSpeed / 12f * ship.engineEnergy * 0.01f;
								ship.desiredPosition.x -= (0.1f - ship.size * 0.01f + engineBoost) * SettingsManager.modspeed * Time.deltaTime;
								if (ship.desiredPosition.x < ship.startPosition.x - 16f)
								{
									ship.desiredPosition.x = ship.startPosition.x - 16f;
								}
								ship.x = Mathf.Floor(ship.desiredPosition.x);
							}
							ship.y = Mathf.Floor(ship.desiredPosition.y);
						}
					}
				}
			}
			else if (ship.rise)
			{
				ship.rise = false;
			}
		}
		// Every visible, living ship in space ends the call on whole-pixel coordinates.
		if (!CrewmenManager.onPlanet && ship.isVisible && ship.container != null && !ship.dead)
		{
			ship.x = Mathf.Floor(ship.x);
			ship.y = Mathf.Floor(ship.y);
		}
	}

	/// <summary>
	/// The order of steps matters. Fleet bonuses are zeroed before updateStations adds to them ship
	/// by ship, and systemEnergyInUse is recomputed before updateStations reads it. Queued bought
	/// ships join first: any with save name "delete" removes the fleet ship with the same id, and
	/// the rest are generated, added and parented hidden under ship 0's container. An analytics
	/// event is logged for each, and then the crew are resorted and a tutorial arrow is placed on
	/// the ship button.
	/// </summary>
	public void instanceUpdate()
	{
		this.navBonus = 0f;
		this.accuracyBonus = 0f;
		this.damageBonus = 0f;
		this.hasScanner = false;
		if (!CrewmenManager.onPlanet && boughtShips.Count > 0)
		{
			for (int i = 0; i < boughtShips.Count; i++)
			{
				if (boughtShips[i].shipSaveName != "delete")
				{
					boughtShips[i].actuallyGenerateTheShip();
					ShipManager.addAShipToFleet(boughtShips[i]);
					GA.API.Design.NewEvent("Bought ship " + boughtShips[i].shipSaveName, 1f);
					this.ships[0].container.AddChild(boughtShips[i]);
					boughtShips[i].isVisible = false;
					MUIminimap.blink = true;
				}
				else
				{
					ShipManager.removeShip(ShipManager.getShipById(boughtShips[i].id));
				}
			}
			ShipMenu.sortCrewToShips(this.ships);
			TutorialManager.ClearArrows();
			TutorialArrow tutorialArrow = new TutorialArrow(0);
			UIManager.GetInstance().GetMain().getButtons()
				.shipmButton.AddChild(tutorialArrow);
			tutorialArrow.sortZ = 100f;
			tutorialArrow.y = 0f - UIManager.GetInstance().GetMain().getButtons().shipmButton.sprite.height / 2f - tutorialArrow.height / 2f - 1f;
			TutorialManager.AddTutorialArrow(tutorialArrow);
			MUIbuttons.flashShip = true;
			boughtShips.Clear();
		}
		// Bullets are resolved before any ship updates, so damage from a landing shows up in this
		// same pass.
		if (ShipManager.bullets.Count > 0)
		{
			this.updateBullets();
		}
		List<Ship> list = null;
		// Decrement, then wrap to checkerOG once it goes below 0, giving the six-update cycle used
		// by checkRoomNoForCrew.
		this.checker--;
		if (this.checker <= -1)
		{
			this.checker = this.checkerOG;
		}
		// ShipLevel becomes the largest size among living ships and is then raised to at least the
		// fleet count. For example, sizes 1 and 3 with 4 ships give 4.
		this.ShipLevel = 0;
		for (int j = 0; j < this.ships.Count; j++)
		{
			Ship ship = this.ships[j];
			// Guns update only on living ships with armour left and at least one crewman.
			if (!ship.dead && ship.armor > 0f && ship.crewCount > 0)
			{
				ship.updateGuns();
			}
			if (!PauseManager.tacticalPause)
			{
				// A destroyed ship is removed only out of combat, once it has faded to alpha 0,
				// and while more than one ship remains. The view then switches to ship 0 and the
				// indexes are renumbered.
				if (this.ships.Count > 1 && ship.destroyed && !CombatManager.inCombat && ship.alpha <= 0f)
				{
					ship.RemoveAllChildren();
					ship.RemoveFromContainer();
					ShipManager.removeShip(ship);
					UIManager.GetInstance().RemoveAPod();
					ShipManager.changeCurrentShip(0, false, false);
					ShipManager.sortShips();
					ShipMenu.manuallySortCrewToShipsBasedOnContainer();
				}
			}
			this.HandleShipMOvemens(ship);
			if (!ship.dead)
			{
				if (!PauseManager.tacticalPause)
				{
					ship.systemEnergyInUse = ship.CalculatePowerUsed();
					if (ship.shieldsprite != null && ship.shieldsprite.alpha > 0f)
					{
						// The shield hit flash fades by 0.05 alpha per second times modspeed.
						ship.shieldsprite.alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
					}
					if (ship.size > this.ShipLevel)
					{
						this.ShipLevel = ship.size;
					}
					this.handleShields(ship);
					this.updateDoors(ship);
					this.handleConditions(ship);
				}
				if (!PauseManager.tacticalPause)
				{
					// Engineering repairs armour at engAMT/12 and shields at engAMT/24 per second,
					// not scaled by modspeed, each capped at its original. An engAMT of 24 gives 2
					// armour and 1 shield per second.
					if (ship.engAMT > 0f && ship.armor > 0f)
					{
						if (ship.armor < ship.armorOrig)
						{
							float wholeArmor = Mathf.Floor(ship.armor);
							float armorRepairRate = ship.engAMT / 12f;
							ship.armor += armorRepairRate * Time.deltaTime;
							if (Mathf.Abs(ship.armor - wholeArmor) >= 0.999999f && ship == ShipManager.getCurrentlyVisibleShip())
							{
								UIManager.GetInstance().GetMain().FlashAmountOnArmor(1);
							}
							if (ship.armor > ship.armorOrig)
							{
								ship.armor = ship.armorOrig;
							}
						}
						if (ship.shields < ship.shieldOrig)
						{
							float wholeShields = Mathf.Floor(ship.shields);
							float shieldRepairRate = ship.engAMT / 24f;
							ship.shields += shieldRepairRate * Time.deltaTime;
							if (Mathf.Abs(ship.shields - wholeShields) >= 0.999999f && ship == ShipManager.getCurrentlyVisibleShip())
							{
								UIManager.GetInstance().GetMain().FlashAmountOnShields(1);
							}
							if (ship.shields > ship.shieldOrig)
							{
								ship.shields = ship.shieldOrig;
							}
						}
					}
					if (ship.leaks != null && ship.leaks.Count > 0)
					{
						for (int k = 0; k < ship.leaks.Count; k++)
						{
							// While a non-combat event is active, setting k to 100 ends the loop
							// so leaks stay frozen.
							if (EventsManager.hasEvent() && !CombatManager.inCombat)
							{
								k = 100;
							}
							else
							{
								ship.leaks[k].update();
							}
						}
						if (ship.leaks.Count <= 0)
						{
							List<CRShipRoom> allRooms = ship.getAllRooms();
							foreach (CRShipRoom item in allRooms)
							{
								for (int l = 0; l < allRooms.Count; l++)
								{
									item.repairedALeak();
								}
							}
						}
					}
				}
				// A scan counts down 0.1 per second times modspeed, and the ship counts as scanned
				// once it reaches 0.
				if (ship.beingScanned && !PauseManager.tacticalPause)
				{
					ship.scanTime -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
					if (ship.scanTime <= 0f)
					{
						ship.isScanned = true;
						ship.beingScanned = false;
					}
				}
				// Engine graphics get 0 when neither traveling nor in combat. In combat they use
				// the ship's own travel speed, and only if its combat entry has a destination;
				// otherwise they use the global travel speed. The × 0.01 and × 100 cancel, and
				// negatives are clamped to 0.
				float engineAmount = 0f;
				if (!STUI.isTraveling() && !CombatManager.inCombat)
				{
					engineAmount = 0f;
				}
				else if (CombatManager.inCombat)
				{
					if (CombatManager.GetPlayerByIndex(this.ships.IndexOf(ship)).hasDestination)
					{
						engineAmount = ship.GetTravelSpeed() * 0.01f;
						engineAmount *= 100f;
					}
					else
					{
						engineAmount = 0f;
					}
				}
				else
				{
					engineAmount = StatsAndModiferManager.getTravelSpeed() * 0.01f;
					engineAmount *= 100f;
				}
				if (engineAmount < 0f)
				{
					engineAmount = 0f;
				}
				ship.RunEngineGraphics(engineAmount);
				// Stations update after systemEnergyInUse was set above, and the fleet counts as
				// having a scanner if any ship does.
				this.updateStations(ship);
				if (ship.hasScanner)
				{
					this.hasScanner = true;
				}
				this.updateFires(ship.fires, ship);
				if (!PauseManager.tacticalPause)
				{
					this.handleELevators(ship);
					if (ship.isBeingRattled)
					{
						ship.rattleShip();
					}
					this.OxygenAndLeakUpdate(ship);
					// Armour at or below 0 is clamped and marks the ship dead; debris is generated
					// once, guarded by the null debris list.
					if (ship.armor <= 0f)
					{
						ship.armor = 0f;
						ship.dead = true;
						ship.statDead = true;
						if (ship.debris == null)
						{
							this.generateDebris(this.ships.IndexOf(ship));
						}
					}
				}
			}
			else
			{
				if (!PauseManager.tacticalPause)
				{
					// A dead ship's crew drift diagonally by runSpeed and keep spinning in the
					// direction their rotation already has.
					ship.runnDestroyedShipGraphics();
					if (ship.actors != null)
					{
						foreach (Crewmen actor in ship.actors)
						{
							if (actor.rotation > 0f)
							{
								actor.rotation += 0.1f * SettingsManager.modspeed * Time.deltaTime;
							}
							else
							{
								actor.rotation -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
							}
							actor.x += actor.runSpeed * SettingsManager.modspeed * Time.deltaTime;
							actor.y += actor.runSpeed * SettingsManager.modspeed * Time.deltaTime;
						}
					}
				}
				// Debris animates and can be salvaged only in combat with the main UI up; salvaged
				// pieces are removed after the loop.
				if (CombatManager.inCombat && ship.debris != null && UIManager.GetInstance().inMain)
				{
					List<CRDebris> salvagedDebris = null;
					for (int m = 0; m < ship.debris.Count; m++)
					{
						ship.debris[m].explodeFromCenter();
						HoverInfoManager.checkIfHovering(ship.debris[m]);
						CombatManager.checkOutOfBoundsAndAdjust(ship.debris[m]);
						if (ship.debris[m].salvaged)
						{
							if (salvagedDebris == null)
							{
								salvagedDebris = new List<CRDebris>();
							}
							salvagedDebris.Add(ship.debris[m]);
						}
					}
					if (salvagedDebris != null)
					{
						foreach (CRDebris salvaged in salvagedDebris)
						{
							salvaged.RemoveAllChildren();
							salvaged.RemoveFromContainer();
							ship.debris.Remove(salvaged);
						}
						salvagedDebris.Clear();
					}
				}
			}
			// Ships flagged pleaseRemove are gathered, except during tactical pause, and removed
			// after the loop so the index walk is not disturbed.
			if (PauseManager.tacticalPause || !ship.pleaseRemove)
			{
				continue;
			}
			if (list == null)
			{
				list = new List<Ship>();
			}
			list.Add(ship);
		}
		// After removal the indexes are renumbered and the view returns to ship 0.
		if (!PauseManager.tacticalPause && list != null)
		{
			for (int n = 0; n < list.Count; n++)
			{
				this.ships.Remove(list[n]);
				list[n].map.RemoveAllChildren();
				list[n].RemoveAllChildren();
				list[n].RemoveFromContainer();
			}
			ShipManager.sortShips();
			ShipManager.changeCurrentShip(0, false, false);
		}
		if (this.ShipLevel < this.ships.Count)
		{
			this.ShipLevel = this.ships.Count;
		}
	}

	/// <summary>
	/// Static entry for the per-update pass; needs a constructed manager.
	/// </summary>
	public static void update()
	{
		instance.instanceUpdate();
	}

	/// <summary>
	/// Tiles overlapping room r are reset to white with status 0, and the room's flag is cleared so
	/// this restore runs once per repair.
	/// </summary>
	private void repairedALeakyRoom(int r, Ship ship)
	{
		List<CRShipRoom> allRooms = ship.getAllRooms();
		List<TMXTile> tiles = ship.background.tiles;
		for (int i = 0; i < tiles.Count; i++)
		{
			if (RXRectExtensions.CheckIntersect(tiles[i].boundingBox(), allRooms[r].boundingBox()))
			{
				tiles[i].setColor(Color.white);
				tiles[i].status = 0f;
			}
		}
		allRooms[r].repairedHullLeak = false;
	}

	/// <summary>
	/// Repaired leaks release their crewman, tell their room, and are removed after the scan, which
	/// assumes each repaired leak's user id resolves to a crewman. Every room then updates with
	/// amount 1. A room just repaired gets its tiles restored, and a still-leaking room gets its
	/// tiles tinted.
	/// </summary>
	private void OxygenAndLeakUpdate(Ship ship)
	{
		if (ship.leaks == null || ship.leaks.Count <= 0)
		{
			return;
		}
		List<HullLeak> list = null;
		float amount = 1f;
		for (int i = 0; i < ship.leaks.Count; i++)
		{
			ship.leaks[i].checkForCursorUpdate(CrewmenManager.hasSelectedACrewman());
			if (ship.leaks[i].isRepaired())
			{
				CrewmenManager.getCrewmanById(ship.leaks[i].user).clearUsing();
				ship.getSpecificRoom(ship.leaks[i].roomNo).repairedALeak();
				if (list == null)
				{
					list = new List<HullLeak>();
				}
				list.Add(ship.leaks[i]);
			}
		}
		if (list != null)
		{
			for (int j = 0; j < list.Count; j++)
			{
				list[j].RemoveAllChildren();
				list[j].RemoveFromContainer();
				ship.leaks.Remove(list[j]);
			}
		}
		List<CRShipRoom> allRooms = ship.getAllRooms();
		for (int k = 0; k < allRooms.Count; k++)
		{
			allRooms[k].update(amount);
			if (allRooms[k].repairedHullLeak)
			{
				this.repairedALeakyRoom(k, ship);
			}
			else if (allRooms[k].hasAHullLeak())
			{
				this.tempOxyDebug(k, ship);
			}
		}
	}

	/// <summary>
	/// Tints the tiles overlapping a leaking room. status starts from the tile's current red, then
	/// each call adds 2 × the oxygen fraction, so a room at 50% adds 1 per call. The tile's red is
	/// set to status while green and blue drop by 0.001 per call.
	/// </summary>
	private void tempOxyDebug(int roomno, Ship ship)
	{
		List<CRShipRoom> allRooms = ship.getAllRooms();
		List<TMXTile> tiles = ship.background.tiles;
		for (int i = 0; i < tiles.Count; i++)
		{
			if (RXRectExtensions.CheckIntersect(tiles[i].boundingBox(), allRooms[roomno].boundingBox()))
			{
				if (tiles[i].status == 0f)
				{
					tiles[i].status = tiles[i].currentColor().r;
				}
				float num = tiles[i].status + 2f * (allRooms[roomno].getOxygenPercent() * 0.01f);
				if (num != 255f)
				{
					tiles[i].status = num;
					float g = tiles[i].currentColor().g - 0.001f;
					float b = tiles[i].currentColor().b - 0.001f;
					tiles[i].setColor(new Color(num, g, b));
				}
			}
		}
	}
}
