using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static space-combat loop. The player's fleet (ShipManager) fights the encounter's ships
/// (EnemyShipManager) on a small tactical field shown in the minimap panel, where every ship is a
/// TacticalObject icon. Guns charge and raise their fired flag in ShipGun; this class turns each
/// volley into TactBullets on the field. A shot that reaches an enemy icon damages that ship; one
/// that reaches a player icon is handed to ShipManager as a Spacebullet, which hits the ship in the
/// main view. Left click on the field targets an enemy (and starts a scan when a scanner is manned)
/// or picks a fleet ship, right click orders the selected ships to move (LeftShift adds waypoints),
/// and flying over debris salvages it. Combat ends by leaving (flee), when the final boss breaks
/// off, or when the scene is torn down; victory alone leaves the encounter open for salvage.
/// </summary>
public class CombatManager
{
	public static bool inCombat;
	/// <summary>
	/// Set by the encounter panel's leave button (or X). Stays set until combat ends.
	/// </summary>
	public static bool pleaseFlee;
	/// <summary>
	/// Fleet index the main view should switch to; 999 means no change is pending.
	/// </summary>
	public static int newIndex = 999;
	/// <summary>
	/// A ship that jumps into the running encounter on the next update.
	/// </summary>
	public static Ship warpedInEnemy;
	public static bool hasItemsPickedUp;

	/// <summary>
	/// Requests read and cleared by the scanner panel.
	/// </summary>
	public static bool pleaseClearDetails;
	public static bool pleaseDisplayEnemyImages;
	public static bool pleaseRemoveEnemyImages;

	private static CRobject field;
	private static Dictionary<Ship, TacticalObject> playerIcons = new Dictionary<Ship, TacticalObject>();
	private static Dictionary<Ship, TacticalObject> enemyIcons = new Dictionary<Ship, TacticalObject>();
	private static List<TactBullet> bullets = new List<TactBullet>();
	private static List<TactCollidable> asteroids = new List<TactCollidable>();
	private static List<CRInventoryItem> loot = new List<CRInventoryItem>();

	/// <summary>
	/// Icons a piercing bullet has already hit, so it damages each ship once.
	/// </summary>
	private static Dictionary<TactBullet, List<TacticalObject>> pierced = new Dictionary<TactBullet, List<TacticalObject>>();

	/// <summary>
	/// The enemy the scanner was last asked to show, and the fleet ship last on the main view.
	/// </summary>
	private static Ship shownTarget;
	private static Ship lastVisibleShip;

	private static bool playedCombatMusic;

	/// <summary>
	/// Starts an encounter with the named enemy ships, from an enemy event or an event option.
	/// </summary>
	public static void beginCombat(List<string> enemyNames, bool hostile)
	{
		startEncounter(ShipGenerator.generateEnemiesShipbyString(enemyNames), hostile);

		List<Ship> fleet = ShipManager.getAllShips();
		for (int i = 0; i < fleet.Count; i++)
		{
			GetPlayerByIndex(i);
		}
		for (int i = 0; i < EnemyShipManager.getAllShips().Count; i++)
		{
			GetEnemyByIndex(i);
		}

		// An encounter in an asteroid field gets drifting rocks between the two sides.
		if (EventsManager.AsteroidField)
		{
			int count = UnityEngine.Random.Range(4, 9);
			for (int i = 0; i < count; i++)
			{
				TactCollidable rock = new TactCollidable(UnityEngine.Random.Range(1, 5));
				rock.x = UnityEngine.Random.Range(-field.width / 4f, field.width / 4f);
				rock.y = UnityEngine.Random.Range(-field.height / 2f + 2f, field.height / 2f - 2f);
				addAsteroid(rock);
			}
		}
		playCombatMusic(hostile);
	}

	/// <summary>
	/// Rebuilds an encounter from a save: enemy ships at their saved spots, fleet icons at theirs,
	/// and the saved asteroids. Saved bullets follow through LayoutBullets.
	/// </summary>
	public static void LoadedCombat(List<Ship> ships, bool hostile, List<Vector2> startLocation, List<Vector2> players, List<TactCollidable> savedAsteroids)
	{
		startEncounter(ships, hostile);

		for (int i = 0; i < ships.Count; i++)
		{
			TacticalObject icon = GetEnemyByIndex(i);
			icon.x = startLocation[i].x;
			icon.y = startLocation[i].y;
		}
		for (int i = 0; i < ShipManager.getAllShips().Count; i++)
		{
			TacticalObject icon = GetPlayerByIndex(i);
			if (i < players.Count)
			{
				icon.x = players[i].x;
				icon.y = players[i].y;
			}
		}
		foreach (TactCollidable rock in savedAsteroids)
		{
			addAsteroid(rock);
		}
		playCombatMusic(hostile);
	}

	public static void LayoutBullets(List<TactBullet> savedBullets)
	{
		foreach (TactBullet bullet in savedBullets)
		{
			getAndAddField().AddChild(bullet);
			bullet.sortZ = 4;
			bullets.Add(bullet);
		}
	}

	/// <summary>
	/// One combat frame, run by the UI manager while inCombat.
	/// </summary>
	public static void updateCombat()
	{
		getAndAddField();

		if (warpedInEnemy != null)
		{
			warpInEnemy();
		}

		// Targets first, so the enemy guns updated below know whether they have one.
		chooseEnemyTargets();
		EnemyShipManager.update();

		// The final boss ends combat from inside the enemy update.
		if (!inCombat)
		{
			return;
		}

		updatePlayers();
		updateEnemies();
		placeDebris();

		if (!PauseManager.tacticalPause)
		{
			updateBullets();
			updateAsteroids();
			salvageDebris();
		}

		handleFieldInput();
		updateScannerTarget();

		if (pleaseFlee)
		{
			handleFlee();
		}
	}

	/// <summary>
	/// Closes the encounter: icons, shots, rocks and debris leave the field, the enemy fleet is
	/// cleared and the enemy event that started the fight is marked complete. Safe to call outside
	/// combat.
	/// </summary>
	public static void endCombat()
	{
		bool wasInCombat = inCombat;
		inCombat = false;
		pleaseFlee = false;
		warpedInEnemy = null;
		newIndex = 999;

		foreach (Ship ship in ShipManager.getAllShips())
		{
			ship.hasTarget = false;
		}
		if (EnemyShipManager.active())
		{
			EnemyShipManager.clear();
		}
		clearField();
		// Shots still flying at the fleet in the main view leave with the encounter.
		ShipManager.ClearBullets();

		shownTarget = null;
		lastVisibleShip = null;
		pleaseDisplayEnemyImages = false;
		pleaseRemoveEnemyImages = true;
		pleaseClearDetails = true;

		if (wasInCombat)
		{
			if (EventsManager.hasEvent() && EventsManager.getEvent() != null && EventsManager.getEvent().isEnemyEvent())
			{
				EventsManager.registerEventcomplete();
			}
			if (playedCombatMusic)
			{
				CRSoundManager.playMusics(PLAYLIST.getRandomExplorationTheme(), false);
			}
		}
		playedCombatMusic = false;
	}

	/// <summary>
	/// The tactical field, made on first use. The minimap panel adds it to itself.
	/// </summary>
	public static CRobject getAndAddField()
	{
		if (field == null)
		{
			field = new CRobject();
			field.setSprite("tacticalfield");
			field.shouldSortByZ = true;
			field.sortZ = 1;
		}
		return field;
	}

	/// <summary>
	/// Keeps an object on the field, 2 units inside its edge, as debris is kept.
	/// </summary>
	public static void checkOutOfBoundsAndAdjust(CRobject ob)
	{
		getAndAddField();
		Vector2 p = ob.GetPosition();
		checkOutOfBoundsAndAdjustPoint(ref p);
		ob.SetPosition(p);
	}

	/// <summary>
	/// The icon of fleet ship i, made on first use (a ship may join mid-fight).
	/// </summary>
	public static TacticalObject GetPlayerByIndex(int i)
	{
		Ship ship = ShipManager.getShipByIndex(i);
		if (ship == null)
		{
			return null;
		}
		TacticalObject icon;
		if (!playerIcons.TryGetValue(ship, out icon))
		{
			float w = getAndAddField().width;
			icon = makeIcon(ship, ship.GetTravelSpeed(), new Vector2(-w / 2f + w / 6f, spreadY(i, ShipManager.getAllShips().Count)));
			playerIcons.Add(ship, icon);
			// The scanner's view of our own ships is always complete.
			icon.scanned = true;
			icon.isDetailedScan = true;
			if (ship.dead)
			{
				icon.dead = true;
				icon.isVisible = false;
			}
		}
		return icon;
	}

	/// <summary>
	/// The icon of enemy ship i, made on first use.
	/// </summary>
	public static TacticalObject GetEnemyByIndex(int i)
	{
		Ship ship = EnemyShipManager.getEnemyByIndex(i);
		if (ship == null)
		{
			return null;
		}
		TacticalObject icon;
		if (!enemyIcons.TryGetValue(ship, out icon))
		{
			float w = getAndAddField().width;
			icon = makeIcon(ship, ship.topSpeed, new Vector2(w / 2f - w / 6f, spreadY(i, EnemyShipManager.getAllShips().Count)));
			enemyIcons.Add(ship, icon);
			icon.setScaleX(-1);
			// Until a scanner is manned or the ship is scanned, only a blip shows.
			icon.scanned = ship.isScanned || ShipManager.getInstance().hasScanner;
			icon.isDetailedScan = ship.isScanned;
			if (!icon.scanned)
			{
				icon.noScanSprite.isVisible = true;
				icon.setBaseAlpha(0);
			}
		}
		return icon;
	}

	/// <summary>
	/// The enemy targeted by the ship on the main view, or null.
	/// </summary>
	public static Ship getTheCurrentSelectedEnemyShip()
	{
		TacticalObject icon = GetPlayerByIndex(ShipManager.getCurrentIndex());
		if (icon == null || icon.selectedTargetIndex == 999)
		{
			return null;
		}
		return EnemyShipManager.getEnemyByIndex(icon.selectedTargetIndex);
	}

	/// <summary>
	/// A drag box released over the field selects the fleet icons inside it; the main view moves
	/// to the first of them unless it already shows one.
	/// </summary>
	public static void CheckForShipSelectsion(DragSelectBox selector)
	{
		List<int> inside = new List<int>();
		List<Ship> fleet = ShipManager.getAllShips();
		for (int i = 0; i < fleet.Count; i++)
		{
			TacticalObject icon = GetPlayerByIndex(i);
			if (!fleet[i].dead && !icon.isFleeing)
			{
				Vector2 p = selector.container.OtherToLocal(field, icon.GetPosition());
				if (selector.boundingBox().Contains(p))
				{
					inside.Add(i);
				}
			}
		}
		if (inside.Count <= 0)
		{
			return;
		}
		for (int i = 0; i < fleet.Count; i++)
		{
			GetPlayerByIndex(i).isSelected = inside.Contains(i);
		}
		if (!inside.Contains(ShipManager.getCurrentIndex()))
		{
			switchMainView(inside[0]);
		}
	}

	public static List<TactBullet> GetActiveBullets()
	{
		return bullets;
	}

	public static List<TactCollidable> GetAsteroids()
	{
		return asteroids;
	}

	/// <summary>
	/// Salvaged items wait here until the UI manager moves them into the inventory.
	/// </summary>
	public static void addItemToPickUp(CRInventoryItem item)
	{
		loot.Add(item);
		hasItemsPickedUp = true;
	}

	public static List<CRInventoryItem> getLoot()
	{
		return loot;
	}

	public static void clearLoot()
	{
		loot.Clear();
		hasItemsPickedUp = false;
	}

	// ---- setup ----

	private static void startEncounter(List<Ship> ships, bool hostile)
	{
		clearField();
		EnemyShipManager.generateNewEncounter(ships);
		EnemyShipManager.isHostile = hostile;
		inCombat = true;
		pleaseFlee = false;
		newIndex = 999;
		shownTarget = null;
		lastVisibleShip = null;
		// The leave button shows red while an encounter is open; pressing it turns it white.
		UIManager.GetInstance().GetMain().redRun();
	}

	private static TacticalObject makeIcon(Ship ship, float speed, Vector2 at)
	{
		TacticalObject icon = new TacticalObject(ship.iconString, ship.oulineScanString, ship.detailScanString, ship.scanTime, ship.shipName, ship.unknownName, speed, true);
		icon.x = at.x;
		icon.y = at.y;
		getAndAddField().AddChild(icon);
		icon.sortZ = 3;
		return icon;
	}

	/// <summary>
	/// Spreads n icons evenly over the field's height; index i gets slot i from the top.
	/// </summary>
	private static float spreadY(int i, int n)
	{
		float h = getAndAddField().height;
		return h / 2f - h * (i + 1) / (n + 1);
	}

	private static void addAsteroid(TactCollidable rock)
	{
		getAndAddField().AddChild(rock);
		rock.sortZ = 1;
		asteroids.Add(rock);
	}

	/// <summary>
	/// The event's own track if it has one, otherwise a combat theme for a hostile encounter.
	/// </summary>
	private static void playCombatMusic(bool hostile)
	{
		if (EventsManager.hasEvent() && EventsManager.getEvent() != null && EventsManager.getEvent().musicString != string.Empty)
		{
			CRSoundManager.playMusics(EventsManager.getEvent().musicString, false);
			playedCombatMusic = true;
		}
		else if (hostile)
		{
			CRSoundManager.playMusics(PLAYLIST.getRandomCombatTheme(), false);
			playedCombatMusic = true;
		}
	}

	private static void clearField()
	{
		foreach (TactBullet bullet in bullets)
		{
			bullet.cleanup();
		}
		bullets.Clear();
		pierced.Clear();
		foreach (TactCollidable rock in asteroids)
		{
			rock.RemoveAllChildren();
			rock.RemoveFromContainer();
		}
		asteroids.Clear();
		foreach (TacticalObject icon in playerIcons.Values)
		{
			removeIcon(icon);
		}
		playerIcons.Clear();
		foreach (TacticalObject icon in enemyIcons.Values)
		{
			removeIcon(icon);
		}
		enemyIcons.Clear();
		if (field != null)
		{
			field.RemoveAllChildren();
			field.RemoveFromContainer();
			field = null;
		}
	}

	private static void removeIcon(TacticalObject icon)
	{
		clearCourse(icon);
		icon.RemoveAllChildren();
		icon.RemoveFromContainer();
	}

	/// <summary>
	/// A ship jumping in after the fight is won replaces the wrecks, so it becomes enemy 0 (the
	/// tutorial points at enemy 0); during a fight it joins the others. Either way it flies in
	/// from the right edge, wholly on the field, and the fight waits in tactical pause until the
	/// player acts (the tutorial lifts it when the new ship's scan begins).
	/// </summary>
	private static void warpInEnemy()
	{
		Ship ship = warpedInEnemy;
		warpedInEnemy = null;
		if (EnemyShipManager.HasVictory())
		{
			bool hostile = EnemyShipManager.isHostile;
			foreach (Ship old in EnemyShipManager.getAllShips())
			{
				if (old.debris != null)
				{
					foreach (CRDebris d in old.debris)
					{
						d.RemoveAllChildren();
						d.RemoveFromContainer();
					}
				}
				if (enemyIcons.ContainsKey(old))
				{
					removeIcon(enemyIcons[old]);
				}
			}
			enemyIcons.Clear();
			EnemyShipManager.clear();
			EnemyShipManager.generateNewEncounter(new List<Ship> { ship });
			EnemyShipManager.isHostile = hostile;
			foreach (TacticalObject icon in playerIcons.Values)
			{
				icon.selectedTargetIndex = 999;
			}
		}
		else
		{
			EnemyShipManager.AddShipToFleet(ship);
		}
		TacticalObject newIcon = GetEnemyByIndex(EnemyShipManager.getAllShips().IndexOf(ship));
		newIcon.goal = newIcon.GetPosition();
		newIcon.x = field.width / 2f - newIcon.width / 2f;
		newIcon.hasDestination = true;
		newIcon.rotating = true;
		PauseManager.tacticalPause = true;
	}

	// ---- per frame ----

	private static bool isAlivePlayer(int i)
	{
		Ship ship = ShipManager.getShipByIndex(i);
		return ship != null && !ship.dead && !hasEscaped(GetPlayerByIndex(i));
	}

	/// <summary>
	/// A fleeing icon is out once it has crossed the left edge of the field.
	/// </summary>
	private static bool hasEscaped(TacticalObject icon)
	{
		return icon.isFleeing && icon.x <= -field.width / 2f - icon.width / 2f;
	}

	/// <summary>
	/// Each armed hostile ship keeps one fleet ship as its target (stored as a fleet index on its
	/// icon): the first it can see, or a random one for encounters that swap targets. Hidden and
	/// escaped ships cannot be targeted.
	/// </summary>
	private static void chooseEnemyTargets()
	{
		List<Ship> enemies = EnemyShipManager.getAllShips();
		for (int i = 0; i < enemies.Count; i++)
		{
			Ship enemy = enemies[i];
			TacticalObject icon = GetEnemyByIndex(i);
			if (enemy.dead || !EnemyShipManager.isHostile)
			{
				enemy.hasTarget = false;
				continue;
			}
			if (icon.selectedTargetIndex != 999 && !canBeTargeted(icon.selectedTargetIndex))
			{
				icon.selectedTargetIndex = 999;
			}
			if (icon.selectedTargetIndex == 999)
			{
				List<int> choices = new List<int>();
				for (int p = 0; p < ShipManager.getAllShips().Count; p++)
				{
					if (canBeTargeted(p))
					{
						choices.Add(p);
					}
				}
				if (choices.Count > 0)
				{
					if (EnemyShipManager.CyclesTarget())
					{
						icon.selectedTargetIndex = choices[UnityEngine.Random.Range(0, choices.Count)];
					}
					else
					{
						icon.selectedTargetIndex = choices[0];
					}
				}
			}
			enemy.hasTarget = icon.selectedTargetIndex != 999;
		}
	}

	private static bool canBeTargeted(int i)
	{
		return isAlivePlayer(i) && !ShipManager.getShipByIndex(i).combatHide;
	}

	private static void updatePlayers()
	{
		// The ship on the main view becomes the selected one whenever the view changes.
		Ship visible = ShipManager.getCurrentlyVisibleShip();
		if (visible != lastVisibleShip)
		{
			lastVisibleShip = visible;
			for (int i = 0; i < ShipManager.getAllShips().Count; i++)
			{
				GetPlayerByIndex(i).isSelected = i == ShipManager.getCurrentIndex();
			}
		}

		List<Ship> fleet = ShipManager.getAllShips();
		for (int i = 0; i < fleet.Count; i++)
		{
			Ship ship = fleet[i];
			TacticalObject icon = GetPlayerByIndex(i);
			if (ship.dead)
			{
				if (!icon.dead)
				{
					destroyIcon(icon);
				}
				ship.hasTarget = false;
				continue;
			}

			float speed = ship.GetTravelSpeed();
			if (ship.hasNavigation)
			{
				speed += ShipManager.GetFleetWideSpeedBonus();
			}
			icon.updateSpeed(speed, true);
			showShipStatus(icon, ship);

			Ship target = null;
			if (icon.selectedTargetIndex != 999)
			{
				target = EnemyShipManager.getEnemyByIndex(icon.selectedTargetIndex);
				if (target == null || target.dead)
				{
					icon.selectedTargetIndex = 999;
					target = null;
				}
			}
			// A hidden enemy stays targeted but cannot be fired on.
			ship.hasTarget = target != null && !target.combatHide;

			// Tactical bonuses as the fleet panel shows them: damage percent and accuracy.
			float damageMod = (100f + ship.tactAMT + ShipManager.getInstance().damageBonus + CrewmenManager.GetDamageMod()) / 100f;
			float accuracy = Mathf.Min(100f, ship.GetAccuracy() + ShipManager.getInstance().accuracyBonus);
			TacticalObject aimAt = null;
			if (ship.hasTarget)
			{
				aimAt = GetEnemyByIndex(icon.selectedTargetIndex);
			}
			fireGuns(ship, i, icon, aimAt, false, accuracy, damageMod);

			if (!PauseManager.tacticalPause)
			{
				icon.update(true);
			}
		}
	}

	/// <summary>
	/// Fire, leak, damaged-station, no-crew and hidden markers on a fleet icon.
	/// </summary>
	private static void showShipStatus(TacticalObject icon, Ship ship)
	{
		if (ship.fires != null && ship.fires.Count > 0)
		{
			icon.blinkFire();
		}
		else if (icon.fireSprite.isVisible)
		{
			icon.fireSprite.isVisible = false;
		}
		if (ship.leaks != null && ship.leaks.Count > 0)
		{
			icon.blinkLeak();
		}
		else if (icon.leakSprite.isVisible)
		{
			icon.leakSprite.isVisible = false;
		}
		if (ship.stationDamaged)
		{
			icon.blinkRepair();
		}
		else if (icon.repairSprite.isVisible)
		{
			icon.repairSprite.isVisible = false;
		}
		icon.noCrewSprite.isVisible = ship.crewCount <= 0;
		icon.isHidden = ship.combatHide;
		icon.hiddenSprite.isVisible = ship.combatHide;
	}

	private static void updateEnemies()
	{
		int visibleTarget = GetPlayerByIndex(ShipManager.getCurrentIndex()).selectedTargetIndex;
		float w = field.width;
		float h = field.height;
		List<Ship> enemies = EnemyShipManager.getAllShips();
		for (int i = 0; i < enemies.Count; i++)
		{
			Ship enemy = enemies[i];
			TacticalObject icon = GetEnemyByIndex(i);
			if (enemy.dead)
			{
				if (!icon.dead)
				{
					destroyIcon(icon);
				}
				continue;
			}

			icon.isHidden = enemy.combatHide;
			icon.hiddenSprite.isVisible = enemy.combatHide;
			icon.scanned = enemy.isScanned || ShipManager.getInstance().hasScanner;
			icon.isDetailedScan = enemy.isScanned;
			float speed = enemy.topSpeed - enemy.navNeg;
			if (enemy.EMP)
			{
				speed = 0f;
			}
			icon.updateSpeed(speed, EnemyShipManager.isHostile);

			icon.isTargeted = false;
			for (int p = 0; p < ShipManager.getAllShips().Count; p++)
			{
				if (GetPlayerByIndex(p).selectedTargetIndex == i)
				{
					icon.isTargeted = true;
				}
			}
			if (i == visibleTarget)
			{
				icon.showTarget();
			}
			else
			{
				icon.hideTarget();
			}

			TacticalObject aimAt = null;
			if (enemy.hasTarget)
			{
				aimAt = GetPlayerByIndex(icon.selectedTargetIndex);
			}
			if (fireGuns(enemy, i, icon, aimAt, true, enemy.GetAccuracy(), 1f) && EnemyShipManager.CyclesTarget())
			{
				// Ships that swap targets pick a new one after every volley.
				icon.selectedTargetIndex = 999;
			}

			if (!PauseManager.tacticalPause)
			{
				// A scan runs only while some fleet ship has a manned scanner.
				if (enemy.beingScanned && ShipManager.getInstance().hasScanner)
				{
					enemy.scanTime -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
					if (enemy.scanTime <= 0f)
					{
						enemy.isScanned = true;
						enemy.beingScanned = false;
					}
				}
				// Enemies roam their own (right) side of the field.
				if (!icon.hasDestination)
				{
					icon.goal = new Vector2(UnityEngine.Random.Range(w / 10f, w / 2f - 2f), UnityEngine.Random.Range(-h / 2f + 2f, h / 2f - 2f));
					icon.hasDestination = true;
				}
				icon.update(icon.scanned);
			}
		}
	}

	/// <summary>
	/// Turns every gun whose fired flag is up into shotNumber bullets aimed at the target icon,
	/// with the spread the accuracy allows; without a target the shot is dropped. Returns whether
	/// anything was fired.
	/// </summary>
	private static bool fireGuns(Ship ship, int shipIndex, TacticalObject from, TacticalObject to, bool hostile, float accuracy, float damageMod)
	{
		bool shot = false;
		if (ship.getGuns() == null)
		{
			return false;
		}
		foreach (ShipGun gun in ship.getGuns())
		{
			if (gun == null || !gun.fired)
			{
				continue;
			}
			gun.fired = false;
			if (to == null)
			{
				continue;
			}
			for (int s = 0; s < gun.shotNumber; s++)
			{
				TactBullet bullet = new TactBullet("tact" + gun.type);
				bullet.setData(from.GetPosition(), to.GetPosition(), gun.bulletSpeed, gun, hostile, accuracy, shipIndex);
				bullet.damage *= damageMod;
				field.AddChild(bullet);
				bullet.sortZ = 4;
				bullets.Add(bullet);
			}
			CRSoundManager.playSoundEffect(gun.getSoundEffect());
			shot = true;
		}
		return shot;
	}

	/// <summary>
	/// A ship just destroyed: its course is dropped and its icon bursts and disappears; its debris
	/// is laid out by placeDebris.
	/// </summary>
	private static void destroyIcon(TacticalObject icon)
	{
		icon.dead = true;
		icon.isSelected = false;
		icon.isMoving = false;
		icon.hasDestination = false;
		clearCourse(icon);
		explodeOnField(icon.GetPosition(), 30f);
		icon.isVisible = false;
	}

	private static void clearCourse(TacticalObject icon)
	{
		icon.goals.Clear();
		icon.clearDots();
		if (icon.pathsprite != null)
		{
			icon.pathsprite.RemoveFromContainer();
			icon.pathsprite.Clear();
			icon.pathsprite = null;
		}
	}

	/// <summary>
	/// Debris made by the ship managers for a wreck is put on the field where the wreck's icon is;
	/// the pieces then fly apart (CRDebris.explodeFromCenter).
	/// </summary>
	private static void placeDebris()
	{
		foreach (KeyValuePair<Ship, TacticalObject> pair in enemyIcons)
		{
			placeDebrisOf(pair.Key, pair.Value);
		}
		foreach (KeyValuePair<Ship, TacticalObject> pair in playerIcons)
		{
			placeDebrisOf(pair.Key, pair.Value);
		}
	}

	private static void placeDebrisOf(Ship ship, TacticalObject icon)
	{
		if (ship.debris == null)
		{
			return;
		}
		foreach (CRDebris d in ship.debris)
		{
			if (d.container == null && !d.salvaged)
			{
				d.x = icon.x;
				d.y = icon.y;
				field.AddChild(d);
				d.sortZ = 2;
			}
		}
	}

	/// <summary>
	/// Moves every shot. A shot stops at the first thing it meets: a ship of the other side or a
	/// piece of debris (destroyed unless invulnerable). Piercing shots carry on. Shots that leave
	/// the field are dropped.
	/// </summary>
	private static void updateBullets()
	{
		Rect area = fieldRect();
		List<TactBullet> finished = new List<TactBullet>();
		foreach (TactBullet bullet in bullets)
		{
			bullet.update();
			Vector2 p = bullet.GetPosition();
			if (!area.Contains(p))
			{
				finished.Add(bullet);
				continue;
			}
			bool stopped = false;
			if (bullet.hostile)
			{
				for (int i = 0; i < ShipManager.getAllShips().Count && !stopped; i++)
				{
					TacticalObject icon = GetPlayerByIndex(i);
					if (isAlivePlayer(i) && icon.boundingBox().Contains(p) && firstHit(bullet, icon))
					{
						hitPlayer(i, icon, bullet);
						stopped = !bullet.gun.passesThrough;
					}
				}
			}
			else
			{
				for (int i = 0; i < EnemyShipManager.getAllShips().Count && !stopped; i++)
				{
					TacticalObject icon = GetEnemyByIndex(i);
					if (!EnemyShipManager.getEnemyByIndex(i).dead && icon.boundingBox().Contains(p) && firstHit(bullet, icon))
					{
						hitEnemy(i, icon, bullet);
						stopped = !bullet.gun.passesThrough;
					}
				}
			}
			if (!stopped)
			{
				stopped = shootDebris(bullet, p, EnemyShipManager.getAllShips()) || shootDebris(bullet, p, ShipManager.getAllShips());
			}
			if (stopped)
			{
				finished.Add(bullet);
			}
		}
		foreach (TactBullet bullet in finished)
		{
			bullet.cleanup();
			bullets.Remove(bullet);
			pierced.Remove(bullet);
		}
	}

	/// <summary>
	/// True the first time this bullet touches this icon.
	/// </summary>
	private static bool firstHit(TactBullet bullet, TacticalObject icon)
	{
		List<TacticalObject> hit;
		if (!pierced.TryGetValue(bullet, out hit))
		{
			hit = new List<TacticalObject>();
			pierced.Add(bullet, hit);
		}
		if (hit.Contains(icon))
		{
			return false;
		}
		hit.Add(icon);
		return true;
	}

	/// <summary>
	/// Debris a shot passes over is blown apart (marked salvaged, so its ship manager removes it)
	/// unless it is invulnerable. Returns whether the shot stops there.
	/// </summary>
	private static bool shootDebris(TactBullet bullet, Vector2 p, List<Ship> ships)
	{
		foreach (Ship ship in ships)
		{
			if (ship.debris == null)
			{
				continue;
			}
			foreach (CRDebris d in ship.debris)
			{
				if (d.container != null && !d.salvaged && !d.invulnerable && d.boundingBox().Contains(p))
				{
					d.salvaged = true;
					explodeOnField(d.GetPosition(), 0f);
					if (!bullet.gun.passesThrough)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Our shot lands on an enemy: shields then armor take the damage, the gun's condition is
	/// passed on, and a neutral encounter turns hostile.
	/// </summary>
	private static void hitEnemy(int i, TacticalObject icon, TactBullet bullet)
	{
		Ship enemy = EnemyShipManager.getEnemyByIndex(i);
		if (!EnemyShipManager.isHostile)
		{
			EnemyShipManager.isHostile = true;
			if (!playedCombatMusic)
			{
				playCombatMusic(true);
			}
		}
		if (bullet.damage > 0f)
		{
			enemy.setAndRattleShip(bullet.damage * 5f);
		}
		enemy.doDamageToShip(bullet.damage);
		if (bullet.gun.hasCondition)
		{
			EnemyShipManager.passConditionToShip(enemy, bullet.gun.condition);
		}
		icon.FlashGotHit();
		explodeOnField(bullet.GetPosition(), bullet.damage);
	}

	/// <summary>
	/// An enemy shot lands on a fleet icon: it becomes a Spacebullet that flies in on the main view
	/// from the shooter's side and hits the ship there (ShipManager does the damage).
	/// </summary>
	private static void hitPlayer(int i, TacticalObject icon, TactBullet bullet)
	{
		Spacebullet spaceBullet = new Spacebullet();
		spaceBullet.setupByString(bullet.gun.onScreenString);
		spaceBullet.bullet = bullet;
		spaceBullet.damage = bullet.damage;
		spaceBullet.targetIndex = i;
		ShipManager.addBulletToGame(icon.GetPosition(), bullet.start, spaceBullet);
		icon.FlashGotHit();
		MUIminimap.pleasestatics = true;
		if (bullet.gun.staticsscreen)
		{
			SpaceManager.flashStatic = true;
		}
		explodeOnField(bullet.GetPosition(), bullet.damage);
	}

	private static void explodeOnField(Vector2 at, float damage)
	{
		FXObject fx = new FXObject();
		if (damage >= 60f)
		{
			fx.CallTactExplodeNuke();
		}
		else if (damage >= 30f)
		{
			fx.CallTactExplodeBig();
		}
		else if (damage >= 10f)
		{
			fx.CallTactExplodeMedium();
		}
		else
		{
			fx.CallTactExplodeSmall();
		}
		fx.x = at.x;
		fx.y = at.y;
		field.AddChild(fx);
		SpecialFX.runSpecialEffect(fx);
	}

	/// <summary>
	/// Rocks drift when a ship bumps them and stay on the field.
	/// </summary>
	private static void updateAsteroids()
	{
		foreach (TactCollidable rock in asteroids)
		{
			rock.update();
			for (int i = 0; i < ShipManager.getAllShips().Count; i++)
			{
				if (isAlivePlayer(i))
				{
					rock.CheckForCollision(GetPlayerByIndex(i));
				}
			}
			for (int i = 0; i < EnemyShipManager.getAllShips().Count; i++)
			{
				if (!EnemyShipManager.getEnemyByIndex(i).dead)
				{
					rock.CheckForCollision(GetEnemyByIndex(i));
				}
			}
			checkOutOfBoundsAndAdjust(rock);
		}
	}

	/// <summary>
	/// A living fleet ship flying over debris salvages it (Ship.checkForSalvageClick gives the
	/// item or money).
	/// </summary>
	private static void salvageDebris()
	{
		List<Ship> fleet = ShipManager.getAllShips();
		for (int i = 0; i < fleet.Count; i++)
		{
			if (!isAlivePlayer(i))
			{
				continue;
			}
			TacticalObject icon = GetPlayerByIndex(i);
			foreach (Ship wreck in EnemyShipManager.getAllShips())
			{
				salvageFrom(fleet[i], icon, wreck);
			}
			foreach (Ship wreck in fleet)
			{
				salvageFrom(fleet[i], icon, wreck);
			}
		}
	}

	private static void salvageFrom(Ship ship, TacticalObject icon, Ship wreck)
	{
		if (wreck.debris == null)
		{
			return;
		}
		foreach (CRDebris d in wreck.debris)
		{
			ship.checkForSalvageClick(d, icon);
		}
	}

	private static Rect fieldRect()
	{
		return new Rect(-field.width / 2f, -field.height / 2f, field.width, field.height);
	}

	/// <summary>
	/// Mouse on the field (main view only, minimap shown, no menu over it). Left click: an enemy
	/// icon becomes the target of the selected ships (the ship on the main view if none is
	/// selected) and is scanned if a scanner is manned; a fleet icon becomes the selection and the
	/// main view follows it. Right click: the selected ships fly there; with LeftShift the point
	/// is added after their current course.
	/// </summary>
	private static void handleFieldInput()
	{
		if (!UIManager.GetInstance().inMain || field.container == null || !UIManager.GetInstance().GetMain().GetField().isVisible
			|| PauseManager.softPause || CommunicationsScreen.active())
		{
			return;
		}
		Vector2 mouse = field.GetLocalMousePosition();
		if (!fieldRect().Contains(mouse))
		{
			return;
		}

		int enemyUnderMouse = 999;
		for (int i = 0; i < EnemyShipManager.getAllShips().Count; i++)
		{
			if (!EnemyShipManager.getEnemyByIndex(i).dead && GetEnemyByIndex(i).boundingBox().Contains(mouse))
			{
				enemyUnderMouse = i;
			}
		}
		int playerUnderMouse = 999;
		for (int i = 0; i < ShipManager.getAllShips().Count; i++)
		{
			if (isAlivePlayer(i) && GetPlayerByIndex(i).boundingBox().Contains(mouse))
			{
				playerUnderMouse = i;
			}
		}

		if (enemyUnderMouse != 999)
		{
			MouseManager.attackCursors();
		}
		else
		{
			MouseManager.targetCrossHair();
		}

		if (MouseManager.useLeft())
		{
			if (enemyUnderMouse != 999)
			{
				foreach (TacticalObject icon in orderedIcons())
				{
					icon.selectedTargetIndex = enemyUnderMouse;
				}
				GetEnemyByIndex(enemyUnderMouse).FlashTargeted();
				Ship enemy = EnemyShipManager.getEnemyByIndex(enemyUnderMouse);
				if (ShipManager.getInstance().hasScanner && !enemy.isScanned && !enemy.beingScanned)
				{
					enemy.beingScanned = true;
					CRSoundManager.playSoundEffect("sonar_ping");
				}
				MouseManager.registerLeftUsed();
			}
			else if (playerUnderMouse != 999)
			{
				for (int i = 0; i < ShipManager.getAllShips().Count; i++)
				{
					GetPlayerByIndex(i).isSelected = i == playerUnderMouse;
				}
				if (playerUnderMouse != ShipManager.getCurrentIndex())
				{
					switchMainView(playerUnderMouse);
				}
				MouseManager.registerLeftUsed();
			}
		}
		else if (MouseManager.useRight())
		{
			checkOutOfBoundsAndAdjustPoint(ref mouse);
			foreach (TacticalObject icon in orderedIcons())
			{
				setCourse(icon, mouse, Input.GetKey(KeyCode.LeftShift));
			}
			MouseManager.registerRightUsed();
		}
	}

	/// <summary>
	/// The living, non-fleeing selected fleet icons, or the main view's ship if none is selected.
	/// </summary>
	private static List<TacticalObject> orderedIcons()
	{
		List<TacticalObject> chosen = new List<TacticalObject>();
		for (int i = 0; i < ShipManager.getAllShips().Count; i++)
		{
			TacticalObject icon = GetPlayerByIndex(i);
			if (icon.isSelected && isAlivePlayer(i) && !icon.isFleeing)
			{
				chosen.Add(icon);
			}
		}
		if (chosen.Count <= 0 && isAlivePlayer(ShipManager.getCurrentIndex()) && !GetPlayerByIndex(ShipManager.getCurrentIndex()).isFleeing)
		{
			chosen.Add(GetPlayerByIndex(ShipManager.getCurrentIndex()));
		}
		return chosen;
	}

	private static void checkOutOfBoundsAndAdjustPoint(ref Vector2 v)
	{
		float maxX = field.width / 2f - 2f;
		float maxY = field.height / 2f - 2f;
		v.x = Mathf.Clamp(v.x, -maxX, maxX);
		v.y = Mathf.Clamp(v.y, -maxY, maxY);
	}

	/// <summary>
	/// A new course replaces the old one; an added waypoint goes after it. The course is drawn
	/// as a cyan line (redrawn by the icon as it moves) with a dot at each waypoint.
	/// </summary>
	private static void setCourse(TacticalObject icon, Vector2 point, bool addWaypoint)
	{
		if (addWaypoint && icon.hasDestination)
		{
			icon.goals.Add(point);
		}
		else
		{
			clearCourse(icon);
			icon.goal = point;
			icon.hasDestination = true;
		}
		CRobject dot = new CRobject();
		dot.setSprite("waypaint");
		dot.x = point.x;
		dot.y = point.y;
		field.AddChild(dot);
		dot.sortZ = 2;
		icon.dots.Add(dot);
		if (icon.pathsprite == null)
		{
			FDrawingSprite line = new FDrawingSprite("16x16white");
			line.SetLineThickness(1);
			line.SetLineColor(icon.HexToColor(icon.DBcyan()));
			line.SetLineCapStyle(FTDrawingCapStyle.ROUND);
			field.AddChild(line);
			line.sortZ = 2;
			icon.pathsprite = line;
		}
		CRSoundManager.playSoundEffect("courseset");
	}

	/// <summary>
	/// Asks the UI manager to show fleet ship i; the selection set here is kept when it does.
	/// </summary>
	private static void switchMainView(int i)
	{
		newIndex = i;
		lastVisibleShip = ShipManager.getShipByIndex(i);
	}

	/// <summary>
	/// Tells the scanner when the main view's target changes.
	/// </summary>
	private static void updateScannerTarget()
	{
		Ship current = getTheCurrentSelectedEnemyShip();
		if (current != shownTarget)
		{
			shownTarget = current;
			if (current != null)
			{
				pleaseDisplayEnemyImages = true;
			}
			else
			{
				pleaseDisplayEnemyImages = false;
				pleaseRemoveEnemyImages = true;
			}
		}
	}

	/// <summary>
	/// Leaving is immediate once the fight is won or the encounter is not hostile. Otherwise every
	/// living fleet ship runs for the left edge of the field at its own speed (no navigation, no
	/// escape) while the enemy keeps firing; combat ends when the last one is out.
	/// </summary>
	private static void handleFlee()
	{
		if (EnemyShipManager.HasVictory() || !EnemyShipManager.isHostile)
		{
			endCombat();
			return;
		}
		bool stillHere = false;
		List<Ship> fleet = ShipManager.getAllShips();
		for (int i = 0; i < fleet.Count; i++)
		{
			if (fleet[i].dead)
			{
				continue;
			}
			TacticalObject icon = GetPlayerByIndex(i);
			if (!icon.isFleeing)
			{
				icon.isFleeing = true;
				icon.isSelected = false;
				clearCourse(icon);
				icon.goal = new Vector2(-field.width / 2f - icon.width, icon.y);
				icon.hasDestination = true;
			}
			if (hasEscaped(icon))
			{
				icon.isVisible = false;
			}
			else
			{
				stillHere = true;
			}
		}
		if (!stillHere)
		{
			endCombat();
		}
	}
}
