/*
 * Runs the starmap's random-event system through static state: the list of event markers near the
 * player, the event currently running, and flags that ask other code to spawn asteroid or nebula
 * scenery. The generator methods build a CRevent, wrap it in an EventMarker at a random offset
 * from the player's ship marker, and register it with addSurroundingEvent. checkPlayerAtEvent
 * takes the player's position each pass. It sets the field flags, moves hostile markers, and when
 * the player enters a marker's bounding box it removes that marker and hands its event to
 * setEvent. setEvent records the event's save name and opens the popup, so setupEventPopUp must
 * run first; registerEventcomplete clears the in-progress gate so the next event can start.
 * GenerateAndRunEventByString builds scripted tutorial and story events by name and sends them
 * through the same setEvent gate.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every member is static, so the class works as one shared registry for the whole game rather than
/// as a per-instance node.
/// </summary>
public class EventsManager : FNode
{
	/// <summary>
	/// Set to true by checkPlayerAtEvent when the player is near an asteroid marker and a
	/// distance-weighted roll passes. Nothing in this class sets it back to false, so whatever
	/// reads it must clear it after spawning.
	/// </summary>
	public static bool generateAsteroids;
	/// <summary>
	/// The nebula counterpart of generateAsteroids, set by the same distance-weighted roll near
	/// needsNebula markers and never cleared here.
	/// </summary>
	public static bool generatateNebula;
	/// <summary>
	/// Recomputed on every checkPlayerAtEvent call. It is reset to false first, then set true if
	/// any needsNebula marker is within 32 units of the player, so it only describes the latest
	/// position checked.
	/// </summary>
	public static bool NebulaField;
	/// <summary>
	/// Recomputed on every checkPlayerAtEvent call in the same way as NebulaField, but for
	/// needsAsteroid markers within 32 units.
	/// </summary>
	public static bool AsteroidField;
	/// <summary>
	/// The event last accepted by setEvent. Only the comms path in setEvent sets it back to null,
	/// so after registerEventcomplete it still points at the finished event.
	/// </summary>
	static CRevent currentEvent = null;
	public static bool pleaseFlip;		//flip ship?
	
	/// <summary>
	/// Gate for the single running event: while it is true, setEvent and
	/// GenerateAndRunEventByString ignore new events. registerEventcomplete clears it, and so does
	/// the comms branch of setEvent.
	/// </summary>
	static bool eventInProgress;		//are we in the middle of an event?
	/// <summary>
	/// Created lazily by addSurroundingEvent, so it is null until the first marker is registered;
	/// every reader below checks for null.
	/// </summary>
	static List<EventMarker> surroundingEvents;				//all of the events near the player
	static PUevent eventPopUP;			//current popup
	/// <summary>
	/// Names of events that can still be rolled, filled from a space-separated string by
	/// setAvailableEvents. It is null until that method runs.
	/// </summary>
	static List<string>	availableEvents;			//events available for creation
	
	/// <summary>
	/// Calls RemoveAllChildren and RemoveFromContainer on every marker, then empties the list but
	/// keeps the list object for reuse. A null or empty list is a no-op. Unlike the removal paths
	/// in checkPlayerAtEvent, this does not touch a marker's additional objects.
	/// </summary>
	public static void ClearSurroundingEvents()
	{
		if(surroundingEvents != null && surroundingEvents.Count > 0)
		{
			for(int i =0;i<surroundingEvents.Count;i++)
			{
				surroundingEvents[i].RemoveAllChildren();
				surroundingEvents[i].RemoveFromContainer();
			}
			surroundingEvents.Clear();
		}
	}
	/// <summary>
	/// Registers a newly spawned marker so that updates and checkPlayerAtEvent process it, creating
	/// the list on first use. It may also raise one proximity alert, and it always leaves the
	/// marker hidden.
	/// </summary>
	public static void addSurroundingEvent(EventMarker m)
	{
		if(surroundingEvents == null)
		{
			surroundingEvents = new List<EventMarker>();
		}
		surroundingEvents.Add(m);

		// The alert is only raised when no single-string alert is already pending, so a burst of
		// spawns produces one message instead of a stack of them.
		if(!TextAlertManager.haveSingleStringAlert())
		{
			// Only text, explorable or enemy events announce themselves. Markers of any other kind
			// are still added, but silently.
			if(m.theEvent.isTextEvent || m.theEvent.isExplorable() || m.theEvent.isEnemyEvent())
			{
				// The checks are ordered, so a marker flagged as both ship and asteroid reports as
				// a ship. A marker with none of the three flags gets no alert.
				if(m.isShip)
				{
					TextAlertManager.newSingleStringAlert("An unknown vessel has been detected nearby.");
				}
				else if(m.isAsteroid)
				{
					TextAlertManager.newSingleStringAlert("Large asteroids have been detected nearby.");
				}
				else if(m.isUnknown)
				{
					TextAlertManager.newSingleStringAlert("An unknown object has been detected nearby.");
				}
			}
		}
		// Every new marker starts hidden, whether or not an alert was raised above.
		m.isVisible = false;
	}
	/// <summary>
	/// Returns the live list rather than a copy, so a caller that changes it changes the manager's
	/// state. It is null before the first addSurroundingEvent.
	/// </summary>
	public static List<EventMarker> getAllSurroundingEvents()
	{
		return surroundingEvents;
	}
	/// <summary>
	/// Called with the player's position in the same space as the markers' GetPosition. For each
	/// marker in list order it first handles asteroid or nebula proximity, then hostile pursuit,
	/// then the bounding-box test. The method returns as soon as the player is inside a box or a
	/// marker with no cooldown is despawned. So at most one marker leaves the list per call, and
	/// markers later in the list are skipped on that call.
	/// </summary>
	public static void checkPlayerAtEvent(Vector2 v)
	{
		// Both field flags are cleared up front so that leaving every field turns them off on the
		// next call.
		AsteroidField=false;
		NebulaField =false;
		if(surroundingEvents != null)
		{
			for(int i =0;i<surroundingEvents.Count;i++)
			{
				float dist = Vector2.Distance(surroundingEvents[i].GetPosition(), v);
				// needsAsteroid is tested before needsNebula in an else-if, so a marker with both
				// flags only counts as an asteroid field.
				if(surroundingEvents[i].needsAsteroid)
				{
					if(dist <= 32f)
					{
						AsteroidField =true;
						// Spawn odds fall with distance. Example: at dist 0, distA is 0 and the
						// roll is the floor of a float in [0,16], so any roll of 1 or more spawns,
						// roughly 15 in 16. At dist 32, distA is 256 and the roll covers [0,272],
						// so only about 16 in 272 rolls, near 6 percent, exceed it.
						int distA = (int)Mathf.Floor(dist *8);
						int rand = (int)Mathf.Floor(UnityEngine.Random.Range(0, (dist+2) *8));
						if(rand > distA)
						{
							generateAsteroids = true;
						}
					}
				}
				else if(surroundingEvents[i].needsNebula)
				{
					if(dist <= 32f)
					{
						NebulaField =true;
						// Same distance-weighted roll as the asteroid branch, with identical
						// numbers, feeding generatateNebula instead.
						int dista = (int)Mathf.Floor(dist *8);
						int randa = (int)Mathf.Floor(UnityEngine.Random.Range(0, (dist+2) *8));
						if(randa > dista)
						{
							generatateNebula = true;
						}

					}
				}
				// Hostile markers both fight the current territory's ships and chase the player.
				// This runs before the bounding-box test, so a hostile marker can move onto the
				// player and be sprung in the same call.
				if(surroundingEvents[i].theEvent.isHostile)//chase enemy events down
				{
					// Only a live hostile marker (cooldown above zero) whose race differs from the
					// current territory's race draws defenders. The territory null check comes
					// before the race comparison, so an unclaimed region skips this block.
					if(surroundingEvents[i].cooldown > 0 && StarmapManager.currentTerritory != null && surroundingEvents[i].race != StarmapManager.currentTerritory.race)
					{
						// Every live marker of the territory's race is sent toward the intruder.
						// The loop only changes cooldowns and positions, never the list itself, so
						// iterating with foreach here does not throw.
						foreach(EventMarker temp in surroundingEvents)
						{
							if(temp.cooldown > 0 && temp.race == StarmapManager.currentTerritory.race)
							{
								temp.goTowardsPoint(surroundingEvents[i].GetPosition());
								temp.goTowardsPoint(surroundingEvents[i].GetPosition());
								temp.goTowardsPoint(surroundingEvents[i].GetPosition());
								
								// Contact is tested against the defender's bounding box. Int
								// Range(0,100) yields 0 to 99, so the defender loses with 49 in
								// 100 and the intruder with 51 in 100. The loser's cooldown of
								// zero makes the despawn branch below remove it when its turn
								// comes and the player is not inside its box.
								if(temp.boundingBox().Contains(surroundingEvents[i].GetPosition()))
								{
									int rand = UnityEngine.Random.Range(0,100);
									if(rand > 50)
									{
										temp.cooldown = 0;
									}
									else
									{
										surroundingEvents[i].cooldown = 0;
									}
									// Only the first defender to reach the intruder settles the
									// fight on this call; the remaining defenders are not moved
									// further.
									break;
								}
							}
						}
					}
					
					// A hostile marker closer than 32 units homes in on the player, but only
					// outside combat, so markers do not pile onto the ship during a fight.
					if(dist < 32 && !CombatManager.inCombat)
					{
						surroundingEvents[i].goTowardsPoint(v);
						
					}
					
				}
				//check bounding box of events
				if(surroundingEvents[i].boundingBox().Contains(v))
				{
					//inside bounding box - spring the event
					if(surroundingEvents[i].theEvent.isTextEvent || surroundingEvents[i].theEvent.isEnemyEvent() || surroundingEvents[i].theEvent.isExplorable())
					{
						// The player is inside this marker's box and the event is a kind that can
						// run. The marker's visuals go first, then its event is passed to
						// setEvent, which silently ignores it if another event is running or its
						// save name is already used. The marker is removed either way, so an
						// ignored event is lost rather than retried.
						surroundingEvents[i].RemoveAllChildren();
						surroundingEvents[i].RemoveFromContainer();
						setEvent(surroundingEvents[i].theEvent);
						// Extra info objects tied to the marker are detached and the list emptied,
						// so nothing of the marker is left on the map.
						if(surroundingEvents[i].additional != null)
						{
							foreach(CRInfoObject temp in surroundingEvents[i].additional)
							{
								temp.RemoveAllChildren();
								temp.RemoveFromContainer();
							}
							surroundingEvents[i].additional.Clear();
						}
						// Removing from the list being indexed is safe here only because the
						// return below ends the loop before index i is reused.
						surroundingEvents.Remove(surroundingEvents[i]);
						
					}
					// Returns even when the event kind did not qualify, so a non-runnable marker
					// under the player stops later markers from being processed on this call.
					return;
				}
				else
				{
					// A marker whose cooldown has run out, for example the loser of a territory
					// fight above, is despawned with its extra objects. The return again keeps the
					// shifted index from being read.
					if(surroundingEvents[i].cooldown <= 0)
					{
						surroundingEvents[i].RemoveAllChildren();
						surroundingEvents[i].RemoveFromContainer();
						if(surroundingEvents[i].additional != null)
						{
							foreach(CRInfoObject temp in surroundingEvents[i].additional)
							{
								temp.RemoveAllChildren();
								temp.RemoveFromContainer();
							}
							surroundingEvents[i].additional.Clear();
						}
						surroundingEvents.Remove(surroundingEvents[i]);
						return;
					}
					
				}
			}
		}
		
		
		
	}

	/// <summary>
	/// Builds a fresh list of pirate fleets for the player's ship level. Each inner list is one
	/// fleet given as ship template names. The tiers cover levels at or below 1, 2, 3, 4, and 5 or
	/// above, so every integer level gets at least one fleet, and higher tiers have larger fleets
	/// with more corvettes.
	/// </summary>
	static List<List<string>>  GetPirateEncounterList()
	{
		List<List<string>> enemyLists = new List<List<string>>();
		if(ShipManager.GetShipLevel() <= 1)
		{
			List<string> enemies =  new List<string>();
			enemies.Add("enemy_pirate_fighter");
			List<string> enemies2 =  new List<string>();
			enemies2.Add("enemy_pirate_fighter");
			enemies2.Add("enemy_pirate_fighter");
			List<string> enemies3 =  new List<string>();
			enemies3.Add("enemy_pirate_corvette");
			enemyLists.Add(enemies);
			enemyLists.Add(enemies2);
			enemyLists.Add(enemies3);
		}
		else if(ShipManager.GetShipLevel() == 2)
		{
			List<string> enemies =  new List<string>();
			enemies.Add("enemy_pirate_fighter");
			enemies.Add("enemy_pirate_fighter");
			
			
			List<string> enemies2 =  new List<string>();
			enemies2.Add("enemy_pirate_corvette");
			enemies2.Add("enemy_pirate_fighter");
			enemies2.Add("enemy_pirate_fighter");
			List<string> enemies3 =  new List<string>();
			enemies3.Add("enemy_pirate_corvette");
			enemies3.Add("enemy_pirate_corvette");
			
			List<string> enemies4 =  new List<string>();
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			
			enemyLists.Add(enemies);
			enemyLists.Add(enemies2);
			enemyLists.Add(enemies3);
			
		}
		else if(ShipManager.GetShipLevel() == 3)
		{
			List<string> enemies =  new List<string>();
			enemies.Add("enemy_pirate_corvette");
			enemies.Add("enemy_pirate_fighter");
			enemies.Add("enemy_pirate_fighter");
			
			List<string> enemies2 =  new List<string>();
			enemies2.Add("enemy_pirate_corvette");
			enemies2.Add("enemy_pirate_corvette");
			enemies2.Add("enemy_pirate_fighter");
			List<string> enemies3 =  new List<string>();
			enemies3.Add("enemy_pirate_corvette");
			enemies3.Add("enemy_pirate_corvette");
			enemies3.Add("enemy_pirate_corvette");
			
			List<string> enemies4 =  new List<string>();
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			
			enemyLists.Add(enemies);
			enemyLists.Add(enemies2);
			enemyLists.Add(enemies3);
			enemyLists.Add(enemies4);
			
		}
		else if(ShipManager.GetShipLevel() == 4)
		{
			List<string> enemies =  new List<string>();
			enemies.Add("enemy_pirate_fighter");
			
			List<string> enemies2 =  new List<string>();
			enemies2.Add("enemy_pirate_corvette");
			enemies2.Add("enemy_pirate_corvette");
			enemies2.Add("enemy_pirate_fighter");
			enemies2.Add("enemy_pirate_fighter");
			List<string> enemies3 =  new List<string>();
			enemies3.Add("enemy_pirate_corvette");
			enemies3.Add("enemy_pirate_corvette");
			enemies3.Add("enemy_pirate_corvette");
			enemies3.Add("enemy_pirate_corvette");
			
			List<string> enemies4 =  new List<string>();
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			
			enemyLists.Add(enemies);
			enemyLists.Add(enemies2);
			enemyLists.Add(enemies3);
			enemyLists.Add(enemies4);
			
		}
		else if(ShipManager.GetShipLevel() >= 5)
		{
			List<string> enemies =  new List<string>();
			enemies.Add("enemy_pirate_fighter");
			
			List<string> enemies2 =  new List<string>();
			enemies2.Add("enemy_pirate_corvette");
			enemies2.Add("enemy_pirate_corvette");
			enemies2.Add("enemy_pirate_fighter");
			enemies2.Add("enemy_pirate_fighter");
			enemies2.Add("enemy_pirate_corvette");
			enemies2.Add("enemy_pirate_fighter");
			List<string> enemies3 =  new List<string>();
			enemies3.Add("enemy_pirate_corvette");
			enemies3.Add("enemy_pirate_corvette");
			enemies3.Add("enemy_pirate_corvette");
			enemies3.Add("enemy_pirate_corvette");
			enemies3.Add("enemy_pirate_corvette");
			
			List<string> enemies4 =  new List<string>();
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			enemies4.Add("enemy_pirate_fighter");
			
			enemyLists.Add(enemies);
			enemyLists.Add(enemies2);
			enemyLists.Add(enemies3);
			enemyLists.Add(enemies4);
			
		}
		return enemyLists;
	}

	/// <summary>
	/// Spawns a combat marker near the ship marker. It picks the fleet pool, randomly chooses one
	/// fleet, rolls whether the enemy shows on sensors, places the marker and registers it. It
	/// returns null when the chosen fleet is missing or empty, so callers must handle a null.
	/// </summary>
	public static EventMarker getNewCombatEvent(STUIshipMarker shipmarker, float radius)
	{
		
		List<string> enemies = new List<string>();
		List<List<string>> enemyLists = new List<List<string>>();
		Territory current = StarmapManager.currentTerritory;
		if(current != null)
		{
			// The territory's own fleet table is used first. A null result leaves enemyLists
			// empty, which triggers the pirate fallback below.
			List<List<string>> tempLists =  current.GetEnemiesByLevel(ShipManager.GetShipLevel());
			if(tempLists != null)
			{
				enemyLists = tempLists;

			}
		}
		// The check on Count also catches a territory that returns an empty table, so the pool is
		// never empty when fleets are chosen.
		if(enemyLists.Count <= 0)
		{
			enemyLists = GetPirateEncounterList();
		}
	
		// Int Range(0,100) gives 0 to 99, so rolls of 76 and up, 24 in 100, mix the level's pirate
		// fleets into the pool as well.
		int rand = UnityEngine.Random.Range(0, 100);
		if(rand > 75)
		{
			foreach(List<string> tempList in GetPirateEncounterList())
			{ 
	
				enemyLists.Add(tempList);
			}
		}
			// With human reputation at -100 or lower, a one-ship and a two-ship bounty fleet join
			// the pool, adding two more chances per spawn.
			if(StatsAndModiferManager.getHumanRep() <= -100)
			{
			List<string> enemies5 =  new List<string>();
			enemies5.Add("enemy_human_bounty1");
			List<string> enemies6 =  new List<string>();
			enemies6.Add("enemy_human_bounty1");
			enemies6.Add("enemy_human_bounty1");
				
			enemyLists.Add(enemies5);
			enemyLists.Add(enemies6);
				
			}
		// Int Range excludes its upper bound, so rando is below Count for any non-empty pool. The
		// guard only matters if the pool ends up empty, where Range(0,0) returns 0.
		int rando = UnityEngine.Random.Range(0, enemyLists.Count);
		if(rando >= enemyLists.Count)
		{
			return null;
		}
		enemies = enemyLists[rando];
		if(enemies != null && enemies.Count > 0)
		{
			
			// Visibility chance starts at 50 and drops by the player's reputation with each race
			// flagged on the territory. Example: a human territory with human reputation 20 gives
			// 30, and a roll of 0 to 99 stays visible only at 30 or below, 31 in 100. Reputation
			// -50 gives 100, always visible. With no territory the chance is 75, which shows 76 in
			// 100.
			float chanceToBeVisible = 50;
			if(current != null)
			{
				if(current.isHuman)
				{
					chanceToBeVisible -= StatsAndModiferManager.getHumanRep();
				}
				if(current.isAnoa)
				{
					chanceToBeVisible -=StatsAndModiferManager.getAnoaRep();
				}
				if(current.isKaidun)
				{
					chanceToBeVisible -= StatsAndModiferManager.getKaidunRep();
				}
				if(current.isKursha)
				{
					chanceToBeVisible -= StatsAndModiferManager.getKurshaRep();
				}
				if(current.isSuna)
				{
					chanceToBeVisible -= StatsAndModiferManager.getSunaRep();
				}
				if(current.isBashien)
				{
					chanceToBeVisible -= StatsAndModiferManager.getBashienRep();
				}
			}
			else
			{
				chanceToBeVisible += 25;
			}
			bool shouldBeVisible = true;
			rando = UnityEngine.Random.Range(0, 100);
			if(rando > chanceToBeVisible)
			{
				shouldBeVisible = false;
			}

			shipmarker.currentTerritory = 5000;
			CRevent enemyEvent = new CRevent();
			// The shouldBeVisible result is stored on the event, not on the marker.
			enemyEvent.setAsEnemyEvent(enemies, shouldBeVisible);
			EventMarker newEvent = new EventMarker();
			newEvent.setAsCombatEvent(enemyEvent);
			
			// The marker's race comes from the first ship the generator builds for this fleet, so
			// the generator must return at least one element here.
			Ship newenemyShip = ShipGenerator.generateEnemiesShipbyString(enemies)[0];
			if(newenemyShip != null)
			{
				newEvent.race = newenemyShip.race;
			}
			// Offsets start 5 units from the ship marker and go up to 5 plus radius/2 on each
			// axis. Each axis is then flipped with 49 in 100 odds, the roll above 50. Example:
			// radius 40 places the marker between 5 and 25 units away on each axis, in any
			// quadrant, and never closer than 5 on either axis.
			newEvent.x = 5+ UnityEngine.Random.Range(0, radius/2);
			newEvent.y = 5+ UnityEngine.Random.Range(0, radius/2);
			
			rando = UnityEngine.Random.Range(0, 100);
			if(rando > 50)
			{
				newEvent.x = newEvent.x *-1;
			}
			rando = UnityEngine.Random.Range(0, 100);
			if(rando > 50)
			{
				newEvent.y = newEvent.y*-1;
			}
			
			
			// The offsets are relative until here, when the ship marker's position is added.
			newEvent.x = newEvent.x + shipmarker.x;
			newEvent.y = newEvent.y + shipmarker.y;
			// The marker is registered before it is returned, so it is already live in updates and
			// checkPlayerAtEvent.
			addSurroundingEvent(newEvent);

			return newEvent;
			
		}
		
		return null;
	}

	/// <summary>
	/// Spawns a random asteroid-themed marker. A single roll picks one of thirteen bands, and some
	/// bands flip a second coin between a good and a bad variant. Each branch builds the CRevent,
	/// attaches it to the marker and registers it. A final check returns null when the chosen
	/// event's save name is already used.
	/// </summary>
	public static EventMarker getNewAsteroidEvent(STUIshipMarker shipmarker, float radius)
	{
		//choose a random event from master list
		//spawn it
		int eventRoll = UnityEngine.Random.Range(0, 100);
		EventMarker oldEvent = new EventMarker();
		// Same placement as getNewCombatEvent: 5 to 5 plus radius/2 from the ship marker on each
		// axis, each axis flipped with 49 in 100 odds.
		oldEvent.x = 5+ UnityEngine.Random.Range(0, radius/2);
		oldEvent.y = 5+ UnityEngine.Random.Range(0, radius/2);
		
		int rand = UnityEngine.Random.Range(0, 100);
		if(rand > 50)
		{
			oldEvent.x = oldEvent.x *-1;
		}
		rand = UnityEngine.Random.Range(0, 100);
		if(rand > 50)
		{
			oldEvent.y = oldEvent.y*-1;
		}
		
		
		oldEvent.x = oldEvent.x + shipmarker.x;
		oldEvent.y = oldEvent.y + shipmarker.y;
		
		// Int Range(0,325) yields 0 to 324, cut into bands of roughly 25 values, so each top-level
		// branch comes up about once in 13 rolls. The boundaries are uneven at the low end: 76 to
		// 99 has 24 values, 51 to 75 has 25, and 25 to 50 has 26.
		int eventt = UnityEngine.Random.Range(0, 325);
		if(eventt >= 300)	
		{
			CRevent magicRocks = new CRevent();
			magicRocks.isTextEvent = true;
			magicRocks.eventTitle = "Magic Rocks?";
			magicRocks.numberOfOptions = 2;
			magicRocks.eventText = "We've been hit by a spray of odd stones and space dust. Our ship has come out of it looking clean and slightly repaired!";
			magicRocks.option1 = "Wow!";
			// The damage amount is negative here, the opposite sign of the damaging asteroid
			// events, to go with the repair described in the text.
			magicRocks.amountToDamage = -25;
			magicRocks.isDamagePlayer = true;
			magicRocks.damagePlayerOption = 1;
			magicRocks.eventSaveName = "asteroidmagic";
			magicRocks.eventAnimation = "asteroidone";
			magicRocks.GoodSound();
			oldEvent.setAsAsteroidEvent(magicRocks);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 275 && eventt < 300)
		{
			CRevent power = new CRevent();
			power.isTextEvent = true;
			power.eventTitle = "Power reading";
			power.numberOfOptions = 2;
			power.eventText = "We've detected a tiny power source somewhere in the rocks. We could take our ship in to try to find it, but there is a 50/50 chance of failure.";
			power.option1 = "Search";
			power.option2 = "ignore";
			
			power.isLeave = true;
			power.leaveOPtion = 2;
			power.isGetItem = true;
			power.getItemOption = 1;
			power.eventSaveName = "asteroidzap";
			power.thingToGenerate = "inventory_zapzat";
			power.eventAnimation = "asteroidone";
			power.UnknownSound();
			power.afterText1 = "We were able to avoid the rocks, and have found a personal satellite device! (press anywhere to continue)";
			power.afterText2 = "The gentle beep of our sensors slowly fades as we move on (press anywhere to continue)";
			oldEvent.setAsAsteroidEvent(power);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 250 && eventt < 275)
		{
			// The second roll sends 49 in 100 of these to the boardable version, which also marks
			// the spot as an asteroid field. The rest get the text version that only offers a
			// damaging landing.
			int rando = UnityEngine.Random.Range(0, 100);
			if(rando > 50)
			{
				CRevent asteroidSix = new CRevent();
				
				
				string file = "asteroidSix";
				string eventAnim = "asteroidSix";
				asteroidSix.setAsExplorable("Scary Asteroid","We've come across a rather large asteroid. It seems like we can land, but it also seems very likely we'll damage ourselves in the process",file, eventAnim);
				asteroidSix.numberOfOptions = 2;
				asteroidSix.option1 = "Board";
				asteroidSix.isExplore = true;
				asteroidSix.exploreOPtion = 1;
				asteroidSix.MysteriousSound();
				asteroidSix.eventAnimation = "asteroidlandone";
				asteroidSix.option2 = "leave";
				asteroidSix.isLeave = true;
				asteroidSix.leaveOPtion = 2;
				oldEvent.setUnknownEvent(asteroidSix);
				// needsAsteroid makes checkPlayerAtEvent raise AsteroidField and roll
				// generateAsteroids while the player is within 32 units.
				oldEvent.needsAsteroid = true;
				addSurroundingEvent(oldEvent);
			}
			else
			{
				CRevent scary = new CRevent();
				scary.isTextEvent = true;
				scary.eventTitle = "Scary Asteroid";
				scary.numberOfOptions = 2;
				scary.eventText = "We've come across a rather large asteroid. It seems like we can land, but it also seems very likely we'll damage ourselves in the process";
				scary.option1 = "Land";
				scary.isLeave = true;
				scary.leaveOPtion = 2;
				
				scary.option2 = "Leave";
				scary.isDamagePlayer = true;
				scary.MysteriousSound();
				scary.damagePlayerOption = 1;
				
				scary.amountToDamage = 25;
				scary.eventAnimation = "asteroidone";
				scary.afterText1 = "Unfortunatly we were unable land. We've taken 25 damage. (click anywhere to continue)";

				oldEvent.setAsAsteroidEvent(scary);
				addSurroundingEvent(oldEvent);
			}
		}
		else if(eventt >= 225 && eventt < 250)
		{
			CRevent asteroidFive = new CRevent();
			
			
			string file = "asteroidFive";
			string eventAnim = "asteroidFive";
			// setAsExplorable takes the title, the description, then a file name and an animation
			// name. Those last two are the same string for each of these boardable asteroids.
			asteroidFive.setAsExplorable("Stray Asteroid","We've come across a rather large asteroid drifting all by itself. It appears landable.",file, eventAnim);
			asteroidFive.numberOfOptions = 2;
			asteroidFive.option1 = "Board";
			asteroidFive.isExplore = true;
			asteroidFive.MysteriousSound();
			asteroidFive.exploreOPtion = 1;
			asteroidFive.eventAnimation = "asteroidlandone";
			asteroidFive.option2 = "leave";
			asteroidFive.isLeave = true;
			asteroidFive.leaveOPtion = 2;
			oldEvent.setUnknownEvent(asteroidFive);

			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 200 && eventt < 225)
		{

			

			CRevent asteroidh = new CRevent();
			asteroidh.isTextEvent = true;
			asteroidh.eventTitle = "Metallic Asteroid Belt";
			asteroidh.numberOfOptions = 1;
			asteroidh.eventAnimation = "asteroidone";
			asteroidh.eventText = "This asteroid belt is heavy with strange metallics, which have thrown off our astrometics. It'll take a lot longer to navigate for a little while.";
			asteroidh.isGiveCondition = true;
			asteroidh.conditionOption = 1;
			asteroidh.UnknownSound();
			// Gives a slow condition with cooldown 120 and amount 1.0. The speed anomaly in
			// getRandomNonComEvent uses the same structure with amount -1.0.
			asteroidh.condition = new ShipConditions();
			asteroidh.condition.name ="slow";
			asteroidh.condition.hoverInfo = "slow";
			asteroidh.condition.isSlow =true;
			asteroidh.condition.cooldown = 120;
			asteroidh.condition.imageString = "flipicon";
			asteroidh.condition.amount =1.0f;
			// This save name is shared with the slow and speed anomalies in getRandomNonComEvent,
			// so using any one of them marks all three as used.
			asteroidh.eventSaveName = "slowanom";

			asteroidh.option1 = "understood";

			oldEvent.setUnknownEvent(asteroidh);
			oldEvent.needsAsteroid = true;
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 175 && eventt < 200)
		{
			// Reusing eventt for the coin flip is harmless because the else-if chain has already
			// picked this branch. Values above 50 (49 in 100) give the gem reward.
			eventt = UnityEngine.Random.Range(0, 100);
			if(eventt > 50)
			{
				CRevent goodAsteroid = new CRevent();
				goodAsteroid.isTextEvent = true;
				goodAsteroid.eventTitle = "Lucky Asteroid";
				goodAsteroid.numberOfOptions = 2;
				goodAsteroid.eventText = "We've found an amazing asteroid shaped like a 4 leaf clover! We should loot it and see what we get! There is a 50/50 chance of failure.";
				goodAsteroid.option1 = "Salvage";
				goodAsteroid.option2 = "ignore";
				goodAsteroid.isLeave = true;
				goodAsteroid.leaveOPtion = 2;
				goodAsteroid.UnknownSound();
				goodAsteroid.isGetItem = true;
				goodAsteroid.getItemOption = 1;
				goodAsteroid.thingToGenerate = "inventory_gem";
				goodAsteroid.eventAnimation = "asteroidone";
				goodAsteroid.afterText1 = "Despite small asteroids scratching the hull, we were able to salvage a few gems and minerals off the rock. (click anywhere to continue)";
				goodAsteroid.afterText2 = "Your ship flies away from the asteroid, its untapped riches waiting for a more adventurous captain. (click anywhere to continue)";
				oldEvent.setAsAsteroidEvent(goodAsteroid);
				addSurroundingEvent(oldEvent);
			}
			else
			{
				// Both Lucky Asteroid variants show the same title, text and options, so the
				// prompt does not reveal which outcome was rolled. This one deals 50 damage on
				// option 1.
				CRevent badAsteroid = new CRevent();
				badAsteroid.isTextEvent = true;
				badAsteroid.eventTitle = "Lucky Asteroid";
				badAsteroid.numberOfOptions = 2;
				badAsteroid.eventText = "We've found an amazing asteroid shaped like a 4 leaf clover! We should loot it and see what we get! There is a 50/50 chance of failure.";
				badAsteroid.option1 = "Salvage";
				badAsteroid.option2 = "ignore";
				badAsteroid.isLeave = true;
				badAsteroid.leaveOPtion = 2;
				badAsteroid.isGetItem = true;
				badAsteroid.UnknownSound();
				badAsteroid.isDamagePlayer = true;
				badAsteroid.damagePlayerOption = 1;
				badAsteroid.amountToDamage = 50;
				badAsteroid.eventAnimation = "asteroidone";
				badAsteroid.afterText1 = "Several small asteroids  bounce and scratch the hull. One particularly motivated rock tore a chunk out of our armor for 50 damage (Click anywhere to continue)";
				badAsteroid.afterText2 = "Your ship flies away from the asteroid, its untapped riches waiting for a more adventurous captain.  (click anywhere to continue)";
				oldEvent.setAsAsteroidEvent(badAsteroid);
				addSurroundingEvent(oldEvent);
			}
		}
		else if(eventt >= 150 && eventt < 175)
		{
			CRevent dangerousAsteroid = new CRevent();
			dangerousAsteroid.isTextEvent = true;
			dangerousAsteroid.eventTitle = "Impenetrable Asteroids";
			dangerousAsteroid.numberOfOptions = 2;
			dangerousAsteroid.eventText = "We're surrounded by asteroids! Hopefully we'll be able to navigate through without any damage!";
			dangerousAsteroid.option1 = "Hold tight...";
			
			dangerousAsteroid.isDamagePlayer = true;
			dangerousAsteroid.damagePlayerOption = 1;
			dangerousAsteroid.BadSound();
			dangerousAsteroid.amountToDamage = 25;
			dangerousAsteroid.eventAnimation = "asteroidone";
			dangerousAsteroid.afterText1 = "Unfortunatly we were unable to get through the asteroids unscathed. We've taken 25 damage. (click anywhere to continue)";
			
			
			oldEvent.setAsAsteroidEvent(dangerousAsteroid);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 125 && eventt < 150)
		{
			CRevent asteroidFour = new CRevent();
			
			
			string file = "asteroidFour";
			string eventAnim = "asteroidFour";
			asteroidFour.setAsExplorable("Stray Asteroid","We've come across a rather large asteroid drifting all by itself. It appears landable.",file, eventAnim);
			asteroidFour.numberOfOptions = 2;
			asteroidFour.option1 = "Board";
			asteroidFour.isExplore = true;
			asteroidFour.MysteriousSound();
			asteroidFour.exploreOPtion = 1;
			asteroidFour.eventAnimation = "asteroidlandone";
			asteroidFour.option2 = "leave";
			asteroidFour.isLeave = true;
			asteroidFour.leaveOPtion = 2;
			oldEvent.setUnknownEvent(asteroidFour);
			
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 100 && eventt < 125)
		{
			CRevent asteroidThree = new CRevent();
			
			
			string file = "asteroidThree";
			string eventAnim = "asteroidThree";
			asteroidThree.setAsExplorable("Stray Asteroid","We've come across a rather large asteroid drifting all by itself. It appears landable.",file, eventAnim);
			asteroidThree.numberOfOptions = 2;
			asteroidThree.option1 = "Board";
			asteroidThree.isExplore = true;
			asteroidThree.exploreOPtion = 1;
			asteroidThree.MysteriousSound();
			asteroidThree.eventAnimation = "asteroidlandone";
			asteroidThree.option2 = "leave";
			asteroidThree.isLeave = true;
			asteroidThree.leaveOPtion = 2;
			oldEvent.setUnknownEvent(asteroidThree);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt > 75 && eventt < 100)
		{
			CRevent asteroidTwo = new CRevent();

			
			string file = "asteroidTwo";
			string eventAnim = "asteroidtwo";
			asteroidTwo.setAsExplorable("Asteroid Belt","This asteroid belt is fairly tame. Many of the larger asteroids seem to be landable.",file, eventAnim);
			asteroidTwo.numberOfOptions = 2;
			asteroidTwo.option1 = "Board";
			asteroidTwo.isExplore = true;
			asteroidTwo.exploreOPtion = 1;
			asteroidTwo.MysteriousSound();
			asteroidTwo.eventAnimation = "asteroidlandone";
			asteroidTwo.option2 = "leave";
			asteroidTwo.isLeave = true;
			asteroidTwo.leaveOPtion = 2;
			oldEvent.setAsAsteroidEvent(asteroidTwo);
			addSurroundingEvent(oldEvent);

		}
		else if(eventt > 50 && eventt <= 75)
		{
			// This band starts just above 50 and includes 75, so its boundaries do not overlap
			// with the bands on either side.
			CRevent asteroid = new CRevent();

			
			string file = "asteroidOne";
			string eventAnim = "asteroidone";
			asteroid.setAsExplorable("Astroid with oxygen","Asteroid mining is a highly lucrative career for many spacers. Luck has presented an asteroid with oxygen, allowing exploration without special equipment",file, eventAnim);
			asteroid.numberOfOptions = 2;
			asteroid.option1 = "Board";
			asteroid.isExplore = true;
			asteroid.MysteriousSound();
			asteroid.exploreOPtion = 1;
			asteroid.eventAnimation = "asteroidlandone";
			asteroid.option2 = "leave";
			asteroid.isLeave = true;
			asteroid.leaveOPtion = 2;
			oldEvent.setAsAsteroidEvent(asteroid);
			addSurroundingEvent(oldEvent);

		}
		else if(eventt <= 50 && eventt >= 25)
		{
			CRevent asteroida = new CRevent();
			asteroida.isTextEvent = true;
			asteroida.eventTitle = "Unknown Asteroid";
			asteroida.numberOfOptions = 2;
			asteroida.eventText = "We've detected several asteroids of unknown composition. We've ignored the thousands of smaller rocks, and set our eyes on a rather large asteroid in the middle. The ships computer should be able to navigate through, but there is a 50/50 chance of failure.";
			asteroida.option1 = "Salvage";
			asteroida.option2 = "ignore";
			asteroida.isLeave = true;
			asteroida.leaveOPtion = 2;
			asteroida.UnknownSound();
			asteroida.isDamagePlayer = true;
			asteroida.damagePlayerOption = 1;
			asteroida.amountToDamage = 50;
			asteroida.eventAnimation = "asteroidone";
			asteroida.afterText1 = "Smaller pieces of rock bounce off your ship as you approach the asteroid. As you get closer the rocks begin to do real damage. There is no way to salvage the asteroid. (click anywhere to continue)";
			asteroida.afterText2 = "Your ship flies away from the asteroid, its untapped riches waiting for a more adventurous captain.  (click anywhere to continue)";
			oldEvent.setAsAsteroidEvent(asteroida);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt < 25)
		{
			// As with the Lucky Asteroid band, a coin picks between a gem reward (above 50) and 50
			// damage, with identical prompts.
			eventt = UnityEngine.Random.Range(0, 100);
			if(eventt > 50)
			{
				CRevent asteroidg = new CRevent();
				asteroidg.isTextEvent = true;
				asteroidg.eventTitle = "Unknown Asteroid";
				asteroidg.numberOfOptions = 2;
				asteroidg.eventText = "We've detected several asteroids of unknown composition. We've ignored the thousands of smaller rocks, and set our eyes on a rather large asteroid in the middle. The ships computer should be able to navigate through, but there is a 50/50 chance of failure.";
				asteroidg.option1 = "Salvage";
				asteroidg.option2 = "ignore";
				asteroidg.isLeave = true;
				asteroidg.leaveOPtion = 2;
				asteroidg.UnknownSound();
				asteroidg.isGetItem = true;
				asteroidg.getItemOption = 1;
				asteroidg.thingToGenerate = "inventory_gem";
				asteroidg.eventAnimation = "asteroidone";
				asteroidg.afterText1 = "Despite small asteroids scratching the hull, we were able to salvage a few gems and minerals off the rock. (click anywhere to continue)";
				asteroidg.afterText2 = "Your ship flies away from the asteroid, its untapped riches waiting for a more adventurous captain. (click anywhere to continue)";
				
				oldEvent.setAsAsteroidEvent(asteroidg);
				addSurroundingEvent(oldEvent);
			}
			else
			{
				CRevent asteroidg = new CRevent();
				asteroidg.isTextEvent = true;
				asteroidg.eventTitle = "Unknown Asteroid";
				asteroidg.numberOfOptions = 2;
				asteroidg.eventText = "We've detected several asteroids of unknown composition. We've ignored the thousands of smaller rocks, and set our eyes on a rather large asteroid in the middle. The ships computer should be able to navigate through, but there is a 50/50 chance of failure.";
				asteroidg.option1 = "Salvage";
				asteroidg.option2 = "ignore";
				asteroidg.isLeave = true;
				asteroidg.leaveOPtion = 2;
				asteroidg.isGetItem = true;
				asteroidg.UnknownSound();
				asteroidg.isDamagePlayer = true;
				asteroidg.damagePlayerOption = 1;
				asteroidg.amountToDamage = 50;
				asteroidg.eventAnimation = "asteroidone";
				asteroidg.afterText1 = "Several small asteroids  bounce and scratch the hull. One particularly motivated rock tore a chunk out of our armor for 50 damage (Click anywhere to continue)";
				asteroidg.afterText2 = "Your ship flies away from the asteroid, its untapped riches waiting for a more adventurous captain. (click anywhere to continue)";
				
				oldEvent.setAsAsteroidEvent(asteroidg);
				addSurroundingEvent(oldEvent);
			}
		}
		// Runs after registration. Only a few asteroid variants set an eventSaveName
		// (asteroidmagic, asteroidzap, slowanom), and only those can be filtered as repeats here.
		if(StatsAndModiferManager.eventAlreadyUsed(oldEvent.theEvent.eventSaveName))
		{
			return null;
		}
		return oldEvent;

		
	}
	
	
	/// <summary>
	/// Builds and starts a scripted event chosen by exact name; names that match no branch do
	/// nothing. Nothing happens while another event runs or when the name is already recorded as
	/// used. Most tutorial names also stop once the tutorial is complete. Every path that starts an
	/// event goes through setEvent, so the event's own save name is checked a second time there.
	/// </summary>
	public static void GenerateAndRunEventByString(string str)
	{
		// This early check uses the requested name, which matters for cases such as earth where
		// the built event saves under a different name.
		if(eventInProgress || StatsAndModiferManager.eventAlreadyUsed(str))
		{
			return;
		}
		if(str == "tutorialselectwalk")//click on char, and move them
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}
			CRevent tut = new CRevent();
			tut.displaymouse = true;
			tut.isTextEvent = true;
			tut.eventTitle = "New Beginnings";
			tut.numberOfOptions = 1;
			tut.GoodSound();
			tut.eventAnimation = "usemouse";
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "A brand new adventure begins for one intrepid life form. -All controls are done with the mouse!- Selecting crew with left click, direct crew with right click.";
			tut.option1 = "Understood. Mouse Click to control";
			
			
			tut.eventSaveName = "tutorialselectwalk";
			setEvent(tut);
		}
		else if(str == "tutorialboard")
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Getting on a ship";
			tut.numberOfOptions = 1;
			tut.GoodSound();
			tut.eventAnimation = "tutorial";
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "To board your ship, place your crewmen in front of the ship. While selected, right click inside the ship's corridors.";
			tut.option1 = "Understood. right click to board";

			tut.eventSaveName = "tutorialboard";
			// Old arrows are cleared before new ones are added, so only the current tutorial step
			// points at anything.
			TutorialManager.ClearArrows();
			TutorialArrow tar1 = new TutorialArrow(2);
			PlanetManager.getship().AddChild(tar1);
			tar1.sortZ = 100;
			// The arrow is a child of the ship, so its y is relative to the ship's centre. Half
			// the ship's height plus half the arrow's height plus 1 places the arrow one unit
			// clear of that edge.
			tar1.y = PlanetManager.getship().height /2 + tar1.height/2 +1;
			TutorialManager.AddTutorialArrow(tar1);

			setEvent(tut);
			
		}
		else if(str == "tutorialmap")
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}

			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Using the starmap";
			tut.numberOfOptions = 1;
			tut.GoodSound();
			tut.eventAnimation = "tutorial";
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "Using your starmap is very simple. If the engines are powered up, you simply click anywhere on the map, and off you go! For now there is a single star, TRENZALORE, that you can click.";
			tut.option1 = "Understood. Click the starmap to move";
		
			tut.eventSaveName = "tutorialmap";

			
			// The star list is searched by display name. Only the first match gets an arrow, and
			// if no star matches, the event still runs without one.
			foreach(CRStarSystem star in UIManager.GetInstance().getAllStars())
			{
				if(star.name == "Trenzalore")
				{
					Debug.Log("found arrow");
					TutorialArrow tar1 = new TutorialArrow(0);
					tar1.sortZ = 5;
					star.container.AddChild(tar1);
					tar1.sortZ = 100;
					// The arrow goes into the star's container, so it uses the star's own x and y.
					// Subtracting half the star's height, 1, and half the arrow's height leaves a
					// one-unit gap below the star.
					tar1.y = star.y - star.height/2;
					tar1.y -= 1+ tar1.height/2;
						
					tar1.x = star.x;
						
					TutorialManager.AddTutorialArrow(tar1);
					break;
				}
			}

			setEvent(tut);
			setEvent(tut);
			
		}
		else if(str == "tutorialfire")
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}
			
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Fire and Damage";
			tut.numberOfOptions = 1;
			tut.BadSound();
			tut.eventAnimation = "tutorial";
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "Space is dangerous! Fires, hull leaks, and damaged stations are common. Select your crewmen, then click a fire or leak to repair it";
			tut.option1 = "Understood. click to fix";

			tut.eventSaveName = "tutorialfire";
			setEvent(tut);
			
		}
		else if(str == "tutoriallandfall")
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Hard Landings";
			tut.numberOfOptions = 1;
			tut.eventAnimation = "tutorial";
			tut.BadSound();
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "One crewmen has survived the crash. Search the nearby area for some way off this world.";
			tut.option1 = "Understood";
			
			tut.eventSaveName = "tutoriallandfall";
			setEvent(tut);
			
		}
		else if(str == "tutorialai")
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}

			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Resources";
			tut.numberOfOptions = 1;
			tut.GoodSound();
			tut.eventAnimation = "tutorial";
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "You can have your crewmen begin searching for the 'scrap' resource to fix the ship. The 'Harvest' option is to the right, and only appear when a crewmen is selected. Remember - crewmen can only carry one item at a time and must drop it into the mission cargo before collecting more";
			tut.option1 = "Understood";
		
			tut.eventSaveName = "tutorialai";
		
			TutorialManager.ClearArrows();
			// Every crewman's gather option gets its own arrow, so several crewmen produce several
			// arrows.
			foreach(Crewmen tutc in CrewmenManager.getAllCrewmen())
			{
				foreach(SELoption opt in tutc.getoptions())
				{
					if(opt.isGather)
					{
						TutorialArrow tar1 = new TutorialArrow(0);
						opt.AddChild(tar1);
						tar1.sortZ = 100;
						// A negative offset of half the option's height, half the arrow's height
						// and 1 sets the arrow just below the option button.
						tar1.y = -(opt.height)/2 - tar1.height/2 -1;
						TutorialManager.AddTutorialArrow(tar1);
					}
				}
			}
			setEvent(tut);
			
			
		}
		else if(str == "tutorialui")
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "healing";
			tut.numberOfOptions = 1;
			tut.eventAnimation = "tutorial";
			tut.GoodSound();
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "Your crewman is injured. Before searching for repair parts you should use a first aid kit in your inventory.";
			tut.option1 = "Understood";
			
			tut.eventSaveName = "tutorialui";

			// The inventory hint is raised as a separate platform alert before the popup opens,
			// alongside the arrow on the inventory button.
			TextAlertManager.newPlatINVstring("Drag and drop the medkit below into the character portrait to the right. all Equipping is handled by dragging items onto your charactor portrait, or removing items from it. You can also rename them." );
			TutorialManager.ClearArrows();
			TutorialArrow tar1 = new TutorialArrow(0);
			PlanetUI.GetMain().GetHudeHealth().invbtn.AddChild(tar1);
			tar1.sortZ = 100;
			tar1.y = -(PlanetUI.GetMain().GetHudeHealth().invbtn.sprite.height)/2 - tar1.height/2 -1;
			TutorialManager.AddTutorialArrow(tar1);
			setEvent(tut);

			
		}
		else if(str == "tutorialrep")
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Hull Leaks";
			tut.numberOfOptions = 1;
			tut.eventAnimation = "tutorial";
			tut.GoodSound();
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "Hull leaks, fires, and broken stations should always be repaired as quickly as possible. Especially if you want to leave this planet";
			tut.option1 = "Understood. Fix the ship";
			tut.eventSaveName = "tutorialrep";
			TutorialManager.ClearArrows();
			TutorialArrow tar1 = new TutorialArrow(2);
			// Needs the first ship to have at least one station and at least one leak; both are
			// read by index 0.
			ShipManager.getShipByIndex(0).getAllStations()[0].AddChild(tar1);
			tar1.sortZ = 100;
			tar1.y = ShipManager.getShipByIndex(0).getAllStations()[0].height /2 + tar1.height/2+1;
			TutorialManager.AddTutorialArrow(tar1);
			
			TutorialArrow tar2 = new TutorialArrow(2);
			ShipManager.getShipByIndex(0).leaks[0].AddChild(tar2);
			tar2.sortZ = 100;
			tar2.y = ShipManager.getShipByIndex(0).getAllStations()[0].height /2 + tar2.height/2+1;
			TutorialManager.AddTutorialArrow(tar2);
			
			setEvent(tut);
			
		}
		else if(str == "tutorialinstalll")
		{
			if(TutorialManager.TutorialComplete() || StatsAndModiferManager.eventAlreadyUsed(str))
			{
				return;
			}
			
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Basic Needs";
			tut.numberOfOptions = 1;
			tut.eventAnimation = "tutorial";
			tut.GoodSound();
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "Crewmen need food and sleep to survive. You can install those stations from the fleet management screen. You can drag and position them freely on your ships.";
			tut.option1 = "Understood. Install inventory stations";
			
			tut.eventSaveName = "tutorialinstalll";

			TutorialManager.ClearArrows();
			TutorialArrow tar1 = new TutorialArrow(0);
			UIManager.GetInstance().GetMain().getButtons().shipmButton.AddChild(tar1);
			tar1.sortZ = 100;
			tar1.y = -(UIManager.GetInstance().GetMain().getButtons().shipmButton.sprite.height)/2 - tar1.height/2 -1;
			TutorialManager.AddTutorialArrow(tar1);
			setEvent(tut);
		}
		else if(str == "tutorialpower")
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Basic Needs";
			tut.numberOfOptions = 1;
			tut.GoodSound();
			tut.eventAnimation = "tutorial";
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "Power allocation is critical to managing a fleet. You can allocate power to the green 'power' icon (top right) to power up installed stations which share that new energy pool. The yellow 'lightning bolt' increases engine speed, and the red 'sword' icon powers up guns.";
			tut.option1 = "Understood. Add power to the green icon";

			tut.eventSaveName = "tutorialpower";
			setEvent(tut);
		}
		else if(str == "tutorialPod")
		{	
			// Unlike the other tutorial cases, this one has no tutorial-complete check, so the pod
			// can appear at any time as long as its name is unused.
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Damaged Pod";
			tut.numberOfOptions = 1;
			tut.eventAnimation = "pod";
			tut.MysteriousSound();
			tut.eventText = "Scanners have detected a damaged pod drifting through space. There appears to be a life sign aboard in stasis. The pod is badly damaged and may explode. We could rescue the occupant, but risk severe damage to our ship.";
			tut.option1 = "Rescue";
			tut.isLeave = true;
			tut.isGenerateRandomCrewman = true;
			tut.isUnique = false;
			tut.generateCrewmanOption = 1;
			tut.thingToGenerate = "human";
			// Int Range(0,100) gives 0 to 99, so only a roll of exactly 98, 1 in 100, swaps the
			// crewman to suna.
			int rando = UnityEngine.Random.Range(0, 100);
			if(rando == 98)
			{
				tut.thingToGenerate = "suna";
			}
			
			tut.eventSaveName = "tutorialPod";
			tut.afterText1 = "Rescue attempt successful! New crewmate added (Press anywhere to continue).";
			setEvent(tut);
		}
		else if(str == "tutorialCom2")
		{
			if(StatsAndModiferManager.eventAlreadyUsed("tutorialCom2"))
			{
				return;
			}
			CRevent tut = new CRevent();
			tut.eventSaveName = "tutorialCom2";
			string file = "enemy_pirate_fighter";
			string file2 = "enemy_pirate_fighter";
			List<string> files = new List<string>();
			files.Add(file);
			files.Add(file2);
			// The scripted fight uses two fighters and is visible on sensors.
			tut.setAsEnemyEvent(files, true);
			setEvent(tut);
			// Enemy events skip the popup in setEvent, so after the fight is handed over this case
			// turns on tactical pause itself.
			PauseManager.tacticalPause = true;
			StatsAndModiferManager.addEventComplete("tutorialCom2");
		}
		else if(str == "tutorialequip")
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}
			
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Weapons";
			tut.numberOfOptions = 1;
			tut.eventAnimation = "tutorial";
			tut.GoodSound();
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "All ships have slots to equip guns. Space is dangerous and you'll want to be ready. Drag and drop guns from the fleet management screen to their slots";
			tut.option1 = "Understood. drag and drop";

			tut.eventSaveName = "tutorialequip";
			setEvent(tut);
			
		}
		else if(str == "tutorialdisembark")
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}
			
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Leaving your ship";
			tut.numberOfOptions = 1;
			tut.eventAnimation = "tutorial";
			tut.GoodSound();
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "You can disembark crewmen from the ship by selecting them, and then clicking outside of the ship. Disembark a crewmen, and see if you can find out where to take your ship next.";
			tut.option1 = "Understood.";
			tut.eventSaveName = "tutorialdisembark";
			setEvent(tut);
			
		}
		else if(str == "tutorialtrade")
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}
			
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Trade";
			tut.numberOfOptions = 1;
			tut.GoodSound();
			tut.eventAnimation = "tutorial";
			tut.isLeave = true;
			tut.leaveOPtion = 1;
			tut.eventText = "There are some stores to the far right. It's a good idea to see what's for sale before leaving. You can carry many items, and there is additional storage in your space inventory. WARNING you can only buy/sell things within your away mission cargo.";
			tut.option1 = "Understood.";
			tut.eventSaveName = "tutorialtrade";
			setEvent(tut);
			
		}
		else if(str == "tutship")
		{
			if(TutorialManager.TutorialComplete())
			{
				return;
			}
			
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Abandoned ship";
			tut.numberOfOptions = 1;
			tut.MysteriousSound();
			tut.eventAnimation = "distress";
			tut.addsShip = true;
			tut.addSHipOption = 1;
			tut.thingToGenerate = "human_fighter1";
			tut.eventText = "An abandoned fighter craft! The crew is missing. Perhaps a victim of our mysterious attackers? You can put crewmen into the ship from the ship management screen at the top, and view the ship by clicking the left/right toggles at the bottom of the main view.";
			tut.option1 = "Understood - new ship added to fleet";
			tut.eventSaveName = "tutship";
			// The fleet-scrolling hint is shown right away, before setEvent decides whether to run
			// the event.
			TextAlertManager.newSingleStringAlert("You can scroll your fleet by clicking the left/right arrows by your ships name at the bottom");
			setEvent(tut);
			
		}
		else if(str == "abductdam")
		{//abduct comms
			
			// Comms cases load dialogue from an XML file by id. The path is an XPath prefix left
			// open at the id attribute value. The dialogue is shown first, and then a hidden enemy
			// event starts the fight.
			CommData tut = new CommData();
			tut.portrait = new Portrait();
			
			tut.document = "Assets/Resources/TextFiles/commdialogue.xml";
			tut.path = "//NPCS/talkers/dialogue[@id='";
			tut.portrait.setupAnimations("portrait_abductor");			
			tut.dialoagueForId("ntabduct",tut.document,tut.path);
			CommunicationsScreen.display(UIManager.GetInstance(), tut);
			
			
			CRevent enitem = new CRevent();
			enitem.NemesisSound();
			string file = "enemy_abductors_weak";
			List<string> files = new List<string>();
			files.Add(file);
			// The false flag means the abductor fleet is not shown on sensors.
			enitem.setAsEnemyEvent(files, false);
			setEvent(enitem);
		}
		else if(str == "finale")
		{
			
			CommData tut = new CommData();
			tut.portrait = new Portrait();
			
			tut.document = "Assets/Resources/TextFiles/commdialogue.xml";
			tut.path = "//NPCS/talkers/dialogue[@id='";
			tut.portrait.setupAnimations("portrait_general");
			
			tut.name = "The General";			
			tut.dialoagueForId("thegeneral",tut.document,tut.path);
			CommunicationsScreen.display(UIManager.GetInstance(), tut);
			
			
			CRevent enitem = new CRevent();
			string file = "enemy_experiment";
			List<string> files = new List<string>();
			files.Add(file);
			enitem.setAsEnemyEvent(files, false);
			enitem.NemesisSound();
			setEvent(enitem);
		}
		else if(str == "reinforcements")
		{
			
			CommData tut = new CommData();
			tut.portrait = new Portrait();
			
			tut.document = "Assets/Resources/TextFiles/commdialogue.xml";
			tut.path = "//NPCS/talkers/dialogue[@id='";
			tut.portrait.setupAnimations("portrait_tradeco");
			tut.name = "Trade Co";			
			tut.dialoagueForId("finaltradeco",tut.document,tut.path);
			// Unlike the other comms cases, this one displays on the planet scene and only
			// switches music. It creates no CRevent, so eventInProgress does not change.
			CommunicationsScreen.display(PlanetManager.getInstance(), tut);
			CRSoundManager.PlaySoundEffectThenMusic("combat_transition trade co", "combat_trade co");
		}
		else if(str == "earth")
		{
			CRevent tut = new CRevent();
			tut.isTextEvent = true;
			tut.eventTitle = "Old Technology";
			tut.numberOfOptions = 1;
			tut.eventAnimation = "distress";
			tut.addsShip = true;
			tut.addSHipOption = 1;
			tut.GoodSound();
			tut.thingToGenerate = "spaceshuttle";
			tut.eventText = "Earth is notorious for its orbital garbage. We've stumbled on an ancient earth vessel. It apears to be in working order. We've added it to our fleet.";
			tut.option1 = "Understood.";
			// The save name differs from the trigger name earth, so the early check on earth and
			// setEvent's check on shuttle test different names.
			tut.eventSaveName = "shuttle";
			setEvent(tut);
		}
		
	}
	/// <summary>
	/// Spawns one random non-combat marker. A roll of 0 to 749 picks one of about 25 bands, most
	/// about 30 values wide. Many single-use events return null before any marker is registered
	/// when their name is already used. Markers that survive may be made fully transparent, and a
	/// final save-name check can still return null.
	/// </summary>
	public static EventMarker getRandomNonComEvent(STUIshipMarker shipmarker, float radius)
	{
		int eventRoll = UnityEngine.Random.Range(0, 100);
		EventMarker oldEvent = new EventMarker();
		// Same placement as the other generators: 5 to 5 plus radius/2 from the ship marker on
		// each axis, with each axis flipped at 49 in 100.
		oldEvent.x = 5+ UnityEngine.Random.Range(0, radius/2);
		oldEvent.y = 5+ UnityEngine.Random.Range(0, radius/2);
		
		int rand = UnityEngine.Random.Range(0, 100);
		if(rand > 50)
		{
			oldEvent.x = oldEvent.x *-1;
		}
		rand = UnityEngine.Random.Range(0, 100);
		if(rand > 50)
		{
			oldEvent.y = oldEvent.y*-1;
		}
		
		
		oldEvent.x = oldEvent.x + shipmarker.x;
		oldEvent.y = oldEvent.y + shipmarker.y;

		// Rolls of 720 to 749, 30 values, give the nebula. Each band below sits next to the last,
		// with strict and inclusive bounds mixed so that no value falls into two bands.
		int eventt = UnityEngine.Random.Range(0, 750);
		if(eventt >= 720)
		{
			//nebula (hidden from sensors)
			CRevent nebula = new CRevent();
			nebula.isTextEvent = true;
			nebula.eventTitle = "A Mysterious mist";
			nebula.numberOfOptions = 1;
			
			nebula.eventAnimation = "nebula";
			nebula.BadSound();
			nebula.eventText = "We've discovered a strange mist in front of us. We could easily pass around it, but it may have some positive effects for our ships. Should we attempt it?";
			
			nebula.isGiveCondition = true;
			nebula.conditionOption = 1;
			nebula.isLeave = true;
			nebula.leaveOPtion = 2;
			nebula.condition = new ShipConditions();
			nebula.condition.name ="hidden";
			nebula.condition.isHidden =true;
			// The hidden condition carries cooldown 120 and amount 1.0. Its save name hideanom is
			// not checked in advance, so repeats are only caught by the final check.
			nebula.condition.cooldown = 120;
			nebula.condition.imageString = "flipicon";
			nebula.condition.amount =1.0f;
			nebula.eventSaveName = "hideanom";
			
			nebula.option1 = "Pass Through";
			nebula.option2 = "Leave it";
			nebula.afterText1 = "Amazing! We no longer show up on sensors! Enemies might find our engine signatures but during combat they will be unable to target us (Press anywhere to continue.)";
			nebula.afterText2 = "It's for the best. Winners don't do strange mists. (Press anywhere to continue.)";
			oldEvent.setUnknownEvent(nebula);
			// needsNebula makes checkPlayerAtEvent set NebulaField and roll generatateNebula while
			// the player is within 32 units of this marker.
			oldEvent.needsNebula = true;
			addSurroundingEvent(oldEvent);
		}
		else if(eventt > 690 && eventt < 720)
		{
			// Returning before anything is built means a used single-use event leaves no marker
			// behind.
			if(StatsAndModiferManager.eventAlreadyUsed("minefield"))
			{
				return null;
			}
			CRevent hydr = new CRevent();
			hydr.isTextEvent = true;
			hydr.eventTitle = "Minefield";
			hydr.numberOfOptions = 2;
			hydr.eventSaveName = "minefield";
			hydr.eventText = "When battling the old Empire, the various sentient species of the galaxy would put up elaborate mine fields to prevent the Empire from taking back territory. Some of those mines still exists, and they're armed";
			hydr.option1 = "Hold tight...";
			hydr.isDamagePlayer = true;
			hydr.damagePlayerOption = 1;
			hydr.BadSound();
			hydr.amountToDamage = 25;
			hydr.eventAnimation = "mines";
			hydr.afterText1 = "Unfortunatly we were unable to get through the minefield unscathed. We've taken 25 damage. (click anywhere to continue)";
			
			oldEvent.setAsAsteroidEvent(hydr);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt > 660 && eventt <= 690)
		{
			if(StatsAndModiferManager.eventAlreadyUsed("temporalstone"))
			{
				return null;
			}
			CRevent meme = new CRevent();
			meme.isTextEvent = true;
			meme.eventTitle = "Temporal Stone";
			meme.numberOfOptions = 2;
			meme.eventText = "We've discovered an odd pocket of space that seems to shift time around it. Inside we have found a stone. When given to a crewmen as an augment, it will allow them to sometimes see the fabric of space time. This crewmen would be able to sometimes see the future, and dodge attacks!";
			meme.option1 = "What a stone!";
			meme.isGetItem = true;
			
			meme.GoodSound();
			meme.getItemOption = 1;
			meme.thingToGenerate = "inventory_psychic";
			meme.eventSaveName = "temporalstone";
			meme.eventAnimation = "gravwell";
			oldEvent.setUnknownEvent(meme);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt > 630 && eventt <= 660)
		{
			if(StatsAndModiferManager.eventAlreadyUsed("humanderelict2"))
			{
				return null;
			}
			CRevent humanDerelict2 = new CRevent();
			
			
			
			string file = "humanderelict2";
			string eventAnim = "humanderelict2";
			humanDerelict2.setAsExplorable("Derelict Station","Ages ago mankind had hundreds of small star bases managing massive subspace gates. Today they are only useful to those hoping to find valuable scrap",file, eventAnim);
			humanDerelict2.numberOfOptions = 2;
			humanDerelict2.option1 = "Board";
			humanDerelict2.MysteriousSound();
			humanDerelict2.isExplore = true;
			humanDerelict2.exploreOPtion = 1;
			humanDerelict2.eventAnimation = "derelict";
			humanDerelict2.option2 = "leave";
			humanDerelict2.isLeave = true;
			humanDerelict2.leaveOPtion = 2;
			humanDerelict2.eventSaveName = "humanderelict2";
			oldEvent.setUnknownEvent(humanDerelict2);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 600 && eventt <= 630)
		{//newship0, 1, 2, 3
			// Int Range(0,4) gives 0 to 3. Each value picks one fighter type, and each type is
			// single-use under its own name, newship0 to newship3.
			int ran = UnityEngine.Random.Range(0, 4);
			if(StatsAndModiferManager.eventAlreadyUsed("newship" + ran))
			{
				return null;
			}
			CRevent shippie = new CRevent();
			shippie.isTextEvent = true;
			shippie.eventTitle = "Abandoned ship";
			shippie.numberOfOptions = 1;
			
			shippie.eventAnimation = "distress";
			shippie.addsShip = true;
			shippie.addSHipOption = 1;
			shippie.GoodSound();
			if(ran == 0)
			{
				shippie.thingToGenerate = "suna_fighter";
			}
			else if(ran ==1)
			{
				shippie.thingToGenerate = "kaidun_fighter";
			}
			else if(ran ==2)
			{
				shippie.thingToGenerate = "anoa_fighter";
			}
			else if(ran >=3)
			{
				shippie.thingToGenerate = "kursha_fighter";
			}
			shippie.eventText = "We've stumbled on a small fighter craft stuck in the anomaly. The crew is missing, but the ship seems to be pristine. We've added it to our fleet.";
			shippie.option1 = "Understood.";
			
			shippie.eventSaveName = "newship"+ ran;
			
			oldEvent.setUnknownEvent(shippie);
			oldEvent.needsNebula = true;
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 570 && eventt < 600)
		{
			if(StatsAndModiferManager.eventAlreadyUsed("ark1"))
			{
				return null;
			}
			CRevent ark = new CRevent();
			
			
			string file = "ark1";
			string eventAnim = "ark1";
			ark.setAsExplorable("Lost Ark","Ages ago mankind had hundreds of small star bases managing massive subspace gates. Today they are only useful to those hoping to find valuable scrap",file, eventAnim);
			ark.numberOfOptions = 2;
			ark.option1 = "Board";
			ark.isExplore = true;
			ark.exploreOPtion = 1;
			ark.eventAnimation = "ark";
			ark.option2 = "leave";
			ark.isLeave = true;
			ark.leaveOPtion = 2;
			ark.MysteriousSound();
			ark.eventSaveName = "ark1";
			oldEvent.setUnknownEvent(ark);
			
			addSurroundingEvent(oldEvent);
		}
		else if(eventt > 540 && eventt < 570)
		{
			//nebula (killhair)
			CRevent killhair = new CRevent();
			killhair.isTextEvent = true;
			killhair.eventTitle = "Radiation Effects";
			killhair.numberOfOptions = 1;
			killhair.eventAnimation = "geiger";
			killhair.eventText = "We've passed through a very intense field of radiation. The exposure has completely bypassed our defenses, affecting all of our crewmen. Healing the poisoning is simple, but all of our crewmen have lost any extra hair, fins, or spots.";
			killhair.option1 = "Doesn't seem healthy";
			killhair.BadSound();
			killhair.killsHair = true;
			killhair.killHairOption = 1;
			 
			killhair.eventSaveName = "killhair";

			oldEvent.needsNebula = true;
			oldEvent.setUnknownEvent(killhair);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt > 510 && eventt <= 540)
		{
			
			//nebula (genderflip)
			CRevent aragon = new CRevent();
			aragon.isTextEvent = true;
			aragon.eventTitle = "Gender Swap";
			aragon.numberOfOptions = 1;
			aragon.eventAnimation = "genders";
		
			aragon.eventText = "Our fleet has been bombarded by unknown energy. It has altered the DNA and chromosomes of our crew, completely swapping them to the opposite gender.";
			aragon.option1 = "That's awkward";
			aragon.MysteriousSound();
			aragon.swapsGenders = true;
			aragon.swapGenderOption = 1;
			
			aragon.eventSaveName = "genders";
			
			oldEvent.needsNebula = true;
			oldEvent.setUnknownEvent(aragon);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt > 480 && eventt <= 510)
		{
			
			CRevent clone = new CRevent();
			clone.isTextEvent = true;
			clone.eventTitle = "Clone Pod";
			clone.numberOfOptions = 1;
			
			clone.eventAnimation = "hand";
			
			clone.eventText = "We've uncovered an advanced pod for an ancient race. When the captian touched the pod it activated in a bright flash. A perfect clone of the captain was produced! It seems the pod was damaged, and the clone and won't live very long.";
			clone.option1 = "Take it on board";
			clone.option2 = "Put it out of its misery";
			clone.isLeave = true;
			clone.leaveOPtion = 2;
			clone.MysteriousSound();
			clone.isGenerateRandomCrewman = true;
			clone.generateCrewmanOption = 1;
			clone.isUnique = true;
			clone.thingToGenerate = "cloner";
			
			clone.eventSaveName = "clone";
			clone.afterText1 = "We've taken the clone onboard. It seems happy to have a chance to live (Press anywhere to continue).";
			clone.afterText2 = "The Clone slowly passes away, a single tear sliding down its cheek (Press anywhere to continue).";
			oldEvent.setUnknownEvent(clone);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 450 && eventt <= 480)
		{
			//normal  (scramble starmap)
			CRevent scrambleMap = new CRevent();
			scrambleMap.isTextEvent = true;
			scrambleMap.eventTitle = "Scrambled";
			scrambleMap.numberOfOptions = 1;
			
			scrambleMap.eventAnimation = "gravwell";
			scrambleMap.BadSound();
			scrambleMap.scrambleOption = 1;
			
			scrambleMap.eventText = "Locan phenomena have scrambled our starmap. It is having a hard time coordinating the data between sub space and true space.This will effect laying courses for a little while.";
			scrambleMap.option1 = "Understood";
			scrambleMap.scrambles = true;
			// The save name gets a random suffix of 0 to 9, so up to ten scramble events can run
			// before every roll is caught as a repeat.
			scrambleMap.eventSaveName = "scramble"+ UnityEngine.Random.Range(0,10);
			oldEvent.setUnknownEvent(scrambleMap);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 420 && eventt < 450)
		{
			CRevent speedy= new CRevent();
			speedy.isTextEvent = true;
			speedy.eventTitle = "Inertia modifer";
			speedy.numberOfOptions = 1;
			
			speedy.eventAnimation = "gravwell";
			speedy.GoodSound();
			speedy.eventText = "We've pass through a strange field which has sped up the fleet. The bonus in speed will not last long however.";
			speedy.isGiveCondition = true;
			speedy.conditionOption = 1;
			speedy.condition = new ShipConditions();
			speedy.condition.name ="speed";
			speedy.condition.isSpeed =true;
			speedy.condition.cooldown = 120;
			speedy.condition.imageString = "flipicon";
			// Amount -1.0 is the opposite sign of the slow conditions, which use 1.0.
			speedy.condition.amount =-1.0f;
			// Shares the slowanom name with the slow anomaly and the metallic asteroid belt, so
			// once any of the three is used, the final check filters all of them.
			speedy.eventSaveName = "slowanom";
			speedy.option1 = "understood";
			oldEvent.setUnknownEvent(speedy);
			oldEvent.needsNebula = true;
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 390 && eventt < 420)
		{
			CRevent slowme= new CRevent();
			slowme.isTextEvent = true;
			slowme.eventTitle = "Dangerous Space Time";
			slowme.numberOfOptions = 1;
			
			slowme.eventAnimation = "gravwell";
			slowme.BadSound();
			slowme.eventText = "We've pass through a strange field which has slowed the fleet. It should wear off soon.";
			slowme.isGiveCondition = true;
			slowme.conditionOption = 1;
			slowme.condition = new ShipConditions();
			slowme.condition.name ="slow";
			slowme.condition.isSlow =true;
			slowme.condition.cooldown = 120;
			slowme.condition.imageString = "flipicon";
			slowme.condition.amount =1.0f;
			slowme.eventSaveName = "slowanom";
			slowme.option1 = "understood";
			oldEvent.setUnknownEvent(slowme);
			oldEvent.needsNebula = true;
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 360 && eventt < 390)
		{
			CRevent eden = new CRevent();
			eden.isTextEvent = true;
			eden.eventTitle = "Settled Asteroid";
			eden.numberOfOptions = 1;
			
			eden.eventAnimation = "liveast";
			eden.UnknownSound();
			eden.isNOthing = true;
			eden.nothingOption = 1;
			eden.eventText = "What an amazing sight! This asteroid has been colonized by an entrepid group of peaceful settlers. They've been able to work with the limited atmosphere of the asteroid itself, creating a paradise.";
			eden.option1 = "Land";
			eden.isLeave = true;
			eden.leaveOPtion = 2;
			eden.option2 = "Leave";
			eden.eventSaveName = "liveast";
			eden.afterText1 = "Catastrophic failure captain. It would appear our engines have ignited the fragile atmosphere, engulfing the rock into flames. There is nothing left of the colony or the people living on it. (Press anywhere to continue.)";	
			eden.afterText2 = "We've turned away from Eden. Your curiosity will never bear fruit . (Press anywhere to continue.)";
			
			oldEvent.setUnknownEvent(eden);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 330 && eventt < 360)
		{
			CRevent pod = new CRevent();
			pod.isTextEvent = true;
			pod.eventTitle = "Damaged Pod";
			pod.numberOfOptions = 1;
			 
			pod.eventAnimation = "pod";
			pod.UnknownSound();
			pod.eventText = "Scanners have detected a damaged pod drifting through space. There appears to be a life sign aboard in stasis. The pod is badly damaged and may explode. We could rescue the occupant, but risk severe damage to our ship.";
			pod.option1 = "Rescue";
			pod.option2 = "Leave It";
			pod.isLeave = true;
			pod.leaveOPtion = 2;
			pod.isGenerateRandomCrewman = true;
			pod.generateCrewmanOption = 1;
			pod.thingToGenerate = "human";
			
			// Int Range(0,90) gives 0 to 89. Human and suna each get 20 values, 2 in 9, and anoa,
			// kursha, kaidun, bashien and drone get 10 each, 1 in 9. The save name then becomes
			// pod plus the race, so each race's pod is tracked separately.
			int randm = UnityEngine.Random.Range(0, 90);
			if(randm < 20)
			{
				pod.thingToGenerate = "human";	
			}
			else if(randm >= 20 && randm < 40)
			{
				pod.thingToGenerate = "suna";
			}
			else if(randm >= 40 && randm < 50)
			{
				pod.thingToGenerate = "anoa";
			}
			else if(randm >= 50 && randm < 60)
			{
				pod.thingToGenerate = "kursha";
			}
			else if(randm >= 60 && randm < 70)
			{
				pod.thingToGenerate = "kaidun";
			}
			else if(randm >= 70 && randm < 80)
			{
				pod.thingToGenerate = "bashien";
			}
			else if(randm >= 80 && randm < 90)
			{
				pod.thingToGenerate = "drone";
			}
			pod.eventSaveName = "pod" + pod.thingToGenerate;
			pod.afterText1 = "Rescue attempt successful! New crewmate added (Press anywhere to continue).";
			pod.afterText2 = "Rescue attempt failed. Pod offline. (Press anywhere to continue).";
			
			int rando = UnityEngine.Random.Range(0, 100);
			
			// Rolls above 50, 49 in 100, turn the pod into a trap. The save name gets a dmg
			// suffix, crewman generation is turned off, and 20 damage is set with new outcome
			// text.
			if(rando > 50)
			{//pod explodes.
				pod.eventSaveName = pod.eventSaveName + "dmg";
				pod.afterText1 = "Rescue attempt failed. Pod Exploded. 20 damage to ship. (Press anywhere to continue).";
				pod.isGenerateRandomCrewman = false;
				pod.generateOption = 0;
				pod.isDamagePlayer = true;
				pod.amountToDamage = 20;
			}
			pod.isUnique = false;
			
			oldEvent.setUnknownEvent(pod);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 297 && eventt < 330)
		{
			//nebula (hullleak)
			CRevent leaky = new CRevent();
			leaky.isTextEvent = true;
			leaky.eventTitle = "Hull Leak";
			leaky.numberOfOptions = 1;
			leaky.BadSound();
			leaky.eventAnimation = "hullleak";
			leaky.leakLeadShip = true;
			leaky.leakLeadShipOption = 1;
			leaky.eventText = "Even the smallest speck of debris can cause catastrophic damage when traveling at incredible speeds. Hull leak on our command ship!";
			leaky.option1 = "Yikes!";
			leaky.eventSaveName = "hullleak";
			// The suffix 0 to 2 gives three separate hull-leak names before repeats are filtered.
			leaky.eventSaveName = leaky.eventSaveName + UnityEngine.Random.Range(0,3);
			
			oldEvent.setUnknownEvent(leaky);
			oldEvent.needsNebula = true;
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 264 && eventt < 297)
		{
			//nebula (worm hole)
			CRevent wormy = new CRevent();
			wormy.isTextEvent = true;
			wormy.eventTitle = "Unknown Worm Hole";
			wormy.numberOfOptions = 1;
			
			wormy.BadSound();
			wormy.eventAnimation = "gravwell";
			wormy.isWormhole = true;
			wormy.wormholeOption = 1;
			wormy.eventText = "Uh oh, we've hit a rogue worm hole! It has the potential to dump our fleet anywhere in the galaxy. Be prepared for anything!";
			wormy.option1 = "Understood.";
			wormy.eventSaveName = "wormhole";
			// The suffix 0 to 9 gives ten separate wormhole names.
			wormy.eventSaveName = wormy.eventSaveName + UnityEngine.Random.Range(0,10);
			oldEvent.setUnknownEvent(wormy);
			oldEvent.needsNebula = true;
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 231 && eventt < 264)
		{
			CRevent seazoo = new CRevent();
			seazoo.isTextEvent = true;
			seazoo.eventTitle = "Brain Slug";
			seazoo.numberOfOptions = 2;
			
			seazoo.MysteriousSound();
			seazoo.eventText = "One of our crewmen has become merged with an odd parasite. It seems to have connected itself to the brain of the crewman, and cannot be removed. As far as we can tell it doesn't seem to be causing any damage.";
			seazoo.option1 =  "uh oh...";
			seazoo.giveBrainsSlug = true;
			seazoo.eventAnimation = "brainslug";
			seazoo.leaveOPtion = 1;
			seazoo.isLeave = true;
			
			
			seazoo.eventSaveName = "brainslug";
			
			
			oldEvent.setUnknownEvent(seazoo);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 198 && eventt < 231)
		{
			if(StatsAndModiferManager.eventAlreadyUsed("luckybox"))
			{
				return null;
			}
			CRevent mysteriouspackage = new CRevent();
			mysteriouspackage.isTextEvent = true;
			mysteriouspackage.eventTitle = "Abandoned box";
			mysteriouspackage.numberOfOptions = 2;
			mysteriouspackage.eventText = "We have found a box drifting though space. It looks very old. Our sensors seem to have no effect on discovering what the contents could possibly be. It could be valuable, or it could be trap!";
			mysteriouspackage.option1 = "Open";
			mysteriouspackage.option2 = "ignore";
			mysteriouspackage.eventAnimation = "munitions";
			mysteriouspackage.isLeave = true;
			mysteriouspackage.leaveOPtion = 2;
			mysteriouspackage.UnknownSound();
			mysteriouspackage.isGetMoney = true;
			mysteriouspackage.moneyOption = 1;
			// The amount field holds 1000 here, matching the sum quoted in afterText1 for this
			// money event.
			mysteriouspackage.amountToDamage = 1000;
			mysteriouspackage.eventSaveName = "luckybox";
			mysteriouspackage.afterText1 = "It's full of money! Precious precious money! $1000dy!  We're (sort of) rich! (click anywhere to continue)";
			mysteriouspackage.afterText2 = "That box could have been anything. Money, jewels, a vacation for two.. you'll never know now! (click anywhere to continue)";
			oldEvent.setUnknownEvent(mysteriouspackage);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 165 && eventt < 198)
		{
			if(StatsAndModiferManager.eventAlreadyUsed("gravwell"))
			{
				return null;
			}
			//gravity flip
			CRevent flipper = new CRevent();
			flipper.isTextEvent = true;
			flipper.eventTitle = "Gravity Well";
			flipper.numberOfOptions = 1;
			
			flipper.eventAnimation = "gravwell";
			flipper.MysteriousSound();
			flipper.isGiveCondition = true;
			flipper.conditionOption = 1;
			flipper.condition = new ShipConditions();
			
			flipper.condition.name ="flip";
			flipper.condition.isFlip = true;
			flipper.condition.cooldown = 120;
			flipper.condition.imageString = "flipicon";
			
			flipper.eventText = "We've stumbled onto a rogue gravity well. We're not sure of its origin, but its completly thrown off our gravity systems. It'll take a while to fix!";
			
			
			flipper.eventSaveName = "gravwell";
			flipper.option1 = "Understood.";
			oldEvent.setUnknownEvent(flipper);
			oldEvent.needsNebula = true;
			addSurroundingEvent(oldEvent);
		}
		else if(eventt >= 132 && eventt < 165)
		{
			if(StatsAndModiferManager.eventAlreadyUsed("distress"))
			{
				return null;
			}
			//normal Encounter
			CRevent distress = new CRevent();
			distress.isTextEvent = true;
			distress.eventTitle = "Distress signal";
			distress.numberOfOptions = 2;
			
			distress.eventAnimation = "distress";
			distress.UnknownSound();
			distress.eventText = "We've picked up a nearby civilian distress signal. We have not moved in to intercept as a local anomaly is confusing our sensors. We would need to get very close to get a better reading on the situation.";
			distress.option1 = "Investigate.";
			distress.option2 = "Leave.";
			distress.isLeave = true;
			distress.generateEncounter = true;
			distress.leaveOPtion = 2;
			distress.generateOption = 1;
			distress.itemsOrLevelToGenerate = new List<string>();
			distress.itemsOrLevelToGenerate.Add("enemy_pirate_corvette");
			distress.eventSaveName = "distress";
			distress.afterText1 = "It's a trap! Prepare for battle!. (click anywhere to continue)";
			distress.afterText2 = "Civilian ships generally do not have emergency supplies in the event of disaster. Survivors are unlikely. (click anywhere to continue)";
			oldEvent.setUnknownEvent(distress);
			oldEvent.needsNebula = true;
			addSurroundingEvent(oldEvent);
		}
		else if(eventt > 99 && eventt < 132)
		{
			if(StatsAndModiferManager.eventAlreadyUsed("sickness"))
			{
				return null;
			}
			CRevent sickness = new CRevent();
			sickness.isTextEvent = true;
			sickness.eventTitle = "Strange Sickness";
			sickness.numberOfOptions = 2;
			sickness.BadSound();
			sickness.eventAnimation = "sickness";
			sickness.eventText = "After passing a strange anomaly one of our crewmen has contracted an odd disease. We have no record of this disease or its symptons. All we know is that they seems to be in pain. We could put the crewman out of their misery, or hope they survive.";
			sickness.option1 = "Put out of misery.";
			sickness.eventTitle = "Strange Sickness";
			sickness.option2 = "See what happens.";
			sickness.isGiveSick = true;
			sickness.effectRandomCrewman = true;
			// Option 1 kills the afflicted crewman and option 2 leaves them sick. The crewman is
			// chosen at random when the event applies.
			sickness.sickOPtion = 2;
			sickness.amountToDamage = 30;
			sickness.killCrewOption = 1;
			sickness.isKillCrewman = true;
			sickness.eventSaveName = "sickness";
			sickness.afterText1 = "It's probably for the best. There is no need to suffer. (click anywhere to continue)";
			sickness.afterText2 = "Let's pray to whatever god can hear us. This doesn't look good - our crewman is down with the sickness. (click anywhere to continue)";
			
			oldEvent.setUnknownEvent(sickness);
			oldEvent.needsNebula = true;
			addSurroundingEvent(oldEvent);
			// The suffix 0 to 4 is added after the marker is registered but before the final check
			// at the end of the method, so that check sees the suffixed name.
			sickness.eventSaveName += UnityEngine.Random.Range(0,5);
		}
		else if(eventt > 66 && eventt <= 99)
		{
			if(StatsAndModiferManager.eventAlreadyUsed("humanderelict1"))
			{
				return null;
			}
			CRevent humanDerelict = new CRevent();
			string file = "humanderelict1";
			string eventAnim = "humanderelict1";
			humanDerelict.setAsExplorable("Derelict Station","Ages ago mankind had hundreds of small star bases managing massive subspace gates. Today they are only useful to those hoping to find valuable scrap",file, eventAnim);
			humanDerelict.numberOfOptions = 2;
			humanDerelict.option1 = "Board";
			humanDerelict.isExplore = true;
			humanDerelict.exploreOPtion = 1;
			humanDerelict.eventAnimation = "derelict";
			humanDerelict.option2 = "leave";
			humanDerelict.isLeave = true;
			humanDerelict.MysteriousSound();
			humanDerelict.leaveOPtion = 2;
			humanDerelict.eventSaveName = "humanderelict1";
			oldEvent.setUnknownEvent(humanDerelict);
			addSurroundingEvent(oldEvent);
		}
		else if(eventt <= 66 && eventt >= 33)
		{
			if(StatsAndModiferManager.eventAlreadyUsed("oldmunitions"))
			{
				return null;
			}
			int r = UnityEngine.Random.Range(0, 100);
			if(r > 50)
			{
				CRevent munships = new CRevent();
				munships.isTextEvent = true;
				munships.eventTitle = "Munitions Container";
				munships.numberOfOptions = 2;
				munships.eventText = "Scanners have discovered a cargo container of Old Empire munitions. The wreckage of forgotten wars may often hold great rewards for those willing to take a risk. These old stockpiles are often very sensitive to salvage attempts";
				munships.option1 = "Salvage";
				munships.option2 = "ignore";
				munships.eventAnimation = "munitions";
				munships.isLeave = true;
				munships.leaveOPtion = 2;
				munships.UnknownSound();
				munships.isDamagePlayer = true;
				munships.damagePlayerOption = 1;
				munships.amountToDamage = 50;
				munships.eventSaveName = "oldmunitions";
				munships.afterText1 = "Smaller pieces of debris bounce off your ship as you approach the container. Sadly, the peices of debris your ship knocks into the container causes it to explode damaging your vessel. (click anywhere to continue)";
				munships.afterText2 = "Your ship continues along on its course. You'll never know what riches that container might hold. (click anywhere to continue)";
				oldEvent.setUnknownEvent(munships);
				addSurroundingEvent(oldEvent);
			}
			else
			{
				CRevent munships = new CRevent();
				munships.isTextEvent = true;
				munships.eventTitle = "Munitions Container";
				munships.numberOfOptions = 2;
				munships.eventAnimation = "munitions";
				munships.eventText = "Scanners have discovered a cargo container of Old Empire munitions. The wreckage of forgotten wars may often hold great rewards for those willing to take a risk. These old stockpiles are often very sensitive to salvage attempts";
				munships.option1 = "Salvage";
				munships.option2 = "ignore";
				munships.isLeave = true;
				munships.UnknownSound();
				munships.leaveOPtion = 2;
				munships.isGetItem = true;
				munships.getItemOption = 1;
				munships.thingToGenerate = "inventory_projectile_two";
				munships.eventSaveName = "oldmunitions2";
				munships.afterText1 = "After deftly navigating through the wreckage you uncover a cache of weapons. Most of it is smashed, but you uncover a poweful projectile cannon. (click anywhere to continue)";
				munships.afterText2 = "Your ship continues along on its course. You'll never know what riches that container might hold. (click anywhere to continue)";
				oldEvent.setUnknownEvent(munships);
				addSurroundingEvent(oldEvent);
			}
		}
		else if(eventt < 33)
		{
			// A coin picks between the armour-plate wreck (above 50) and the empty wreck. Each is
			// single-use under its own name and checked only after the coin is flipped.
			int r = UnityEngine.Random.Range(0, 100);
			if(r > 50)
			{
				if(StatsAndModiferManager.eventAlreadyUsed("wreckage1"))
				{
					return null;
				}
				CRevent undestination = new CRevent();
				undestination.isTextEvent = true;
				undestination.eventTitle = "Wreckage";
				undestination.numberOfOptions = 2;
				undestination.eventText = "We've stumbled upon the wreckage of a rather large ship. We should excercise caution. The wreckage is very unstable and there's no telling of there is anything dangerous on board.";
				undestination.option1 = "Salvage";
				undestination.option2 = "ignore";
				undestination.isLeave = true;
				undestination.leaveOPtion = 2;
				undestination.isGetItem = true;
				undestination.getItemOption = 1;
				undestination.UnknownSound();
				undestination.thingToGenerate = "armorplates";
				undestination.eventSaveName = "wreckage1";
				
				undestination.eventAnimation = "derelict";
				undestination.afterText1 = "The majority of systems and weapons have been smashed to bits. Luckily, we were able to pull some dynium plates from the hull (click anywhere to continue)";
				undestination.afterText2 = "Your ship continues along on its course. The glimmer of the craft slowly vanishes from our view ports. (click anywhere to continue)";
				oldEvent.setUnknownEvent(undestination);
				addSurroundingEvent(oldEvent);
			}
			else
			{
				if(StatsAndModiferManager.eventAlreadyUsed("wreckage2"))
				{
					return null;
				}
				CRevent nada = new CRevent();
				nada.isTextEvent = true;
				nada.eventTitle = "Wreckage";
				nada.numberOfOptions = 2;
				nada.eventText = "We've stumbled upon the wreckage of a rather large ship. We should excercise caution. The wreckage is very unstable and there's no telling of there is anything dangerous on board.";
				nada.option1 = "Salvage";
				nada.eventAnimation = "derelict";
				nada.option2 = "ignore";
				nada.isLeave = true;
				nada.UnknownSound();
				nada.leaveOPtion = 2;
				nada.isNOthing = true;
				nada.nothingOption = 1;
			
				nada.eventSaveName = "wreckage2";
				
				nada.afterText1 = "The majority of systems and weapons have been smashed to bits. Sadly we found nothing from this vessel (click anywhere to continue)";
				nada.afterText2 = "Your ship continues along on its course. The glimmer of the craft slowly vanishes from our view ports. (click anywhere to continue)";
				oldEvent.setUnknownEvent(nada);
				addSurroundingEvent(oldEvent);
			}
		}
		// Rolls above 85, 14 in 100, set the marker's base alpha to 0, so it is invisible until
		// something changes its alpha.
		int alphaRoll = UnityEngine.Random.Range(0, 100);
		if(alphaRoll > 85)
		{
			oldEvent.setBaseAlpha(0);
		}
		// Catches repeats for events that were not checked up front, including those with random
		// suffixes. The marker has already been registered by this point.
		if(StatsAndModiferManager.eventAlreadyUsed(oldEvent.theEvent.eventSaveName))
		{
			return null;
		}
		return oldEvent;	
	}
	
	public static EventMarker getRandomEvent(STUIshipMarker shipmarker, float radius)
	{
		// Rolls 0 to 49 pick an asteroid event and 50 to 99 a non-combat event, an even split.
		// Both can return null, so callers must handle it.
		int eventRoll = UnityEngine.Random.Range(0, 100);
		if(eventRoll < 50)
		{
			return getNewAsteroidEvent(shipmarker, radius);
		}
		else
		{
			
			return getRandomNonComEvent(shipmarker, radius);
		}
	}

	
	/// <summary>
	/// Ticks each marker once per call without changing the list, so the indexed loop is safe
	/// against removal.
	/// </summary>
	public static void updates()
	{
		//update the surrounding events
		if(surroundingEvents != null)
		{
			for(int i =0;i<surroundingEvents.Count;i++)
			{
				surroundingEvents[i].update();
			}
		}
	}
	
	/// <summary>
	/// Replaces the pool rather than appending to it. Splitting on a single space means repeated
	/// spaces produce empty entries, and an empty string produces one empty entry.
	/// </summary>
	public static void setAvailableEvents(string str)
	{
		if(availableEvents == null)
		{
			availableEvents = new List<string>();
		}
		else
		{
			availableEvents.Clear();
		}
		string[] tempArray = str.Split(' ');
		foreach(string temp in tempArray)
		{
			availableEvents.Add(temp);
		}

	}
	/// <summary>
	/// The only way an event becomes current. It is refused while another event runs or when its
	/// non-empty save name is already used. An accepted event is recorded as used immediately,
	/// before the player has seen it. Plain events open the popup. Comms events outside a planet
	/// show the comms screen and release the gate at once. Enemy events, and comms events on a
	/// planet, leave the gate closed until registerEventcomplete.
	/// </summary>
	public static void setEvent(CRevent events)
	{
		if(!eventInProgress)
		{
			if(events.eventSaveName != null && events.eventSaveName != string.Empty && StatsAndModiferManager.eventAlreadyUsed(events.eventSaveName))
			{
				return;
			}
			currentEvent = events;
			eventInProgress = true;
			StatsAndModiferManager.addEventComplete(events.eventSaveName);
			if(!events.isEnemyEvent() && !events.hasComms)
			{
				// Needs setupEventPopUp to have run; eventPopUP is null until then.
				eventPopUP.setupNewEvent(events);
				PUevent.pleaseDispay = true;
				eventInProgress = true;
			}
			else if(events.hasComms && !CrewmenManager.onPlanet)
			{
				CommunicationsScreen.display(UIManager.GetInstance(),events.comms);
				// Comms events count as finished once displayed, so the next event can start
				// straight away.
				currentEvent = null;
				eventInProgress = false;
			}
		}
	}

	/// <summary>
	/// Must run before any popup event reaches setEvent. Calling it again replaces the popup object
	/// returned by getEventPopUp.
	/// </summary>
	public static void setupEventPopUp()
	{
		eventPopUP = new PUevent();
	}

	public static PUevent getEventPopUp()
	{
		return eventPopUP;
	}
	
	/// <summary>
	/// Acts only on a current event that is not yet complete. It marks the event complete, reopens
	/// the gate and records its save name again. A second call for the same event does nothing, and
	/// currentEvent keeps pointing at the finished event.
	/// </summary>
	public static void registerEventcomplete()
	{
		if(currentEvent != null && !currentEvent.isComplete())
		{
			currentEvent.completed();
			eventInProgress = false;
			if(currentEvent.eventSaveName != null && currentEvent.eventSaveName != string.Empty)
			{
				StatsAndModiferManager.addEventComplete(currentEvent.eventSaveName);
			}
		}
	}

	/// <summary>
	/// Int Range(0,11) gives 0 to 10. Values 0 to 7 map in pairs to the first four names, 2 in 11
	/// each. Values 8 and 9 give the rebel2 fighter, and 10 alone gives the anoa corvette, 1 in 11.
	/// Every value is covered, so the empty default is never returned.
	/// </summary>
	static string getEnemyEvent()
	{
		string testEvent = string.Empty;
		int rand = UnityEngine.Random.Range(0, 11);
		if(rand == 0 || rand ==4)
		{
			testEvent = "enemyship_fighter_rebel";	
		}
		else if(rand ==1 || rand == 5)
		{
			testEvent = "enemyship_fighter_pirate";	
		}
		else if(rand ==2 || rand == 6)
		{
			testEvent = "enemyship_corvette_pirate";
		}
		else if(rand ==3 || rand == 7)
		{
			testEvent = "enemyship_corvette_rebel";	
		}
		else if(rand ==8 || rand == 9)
		{
			testEvent = "enemyship_fighter_rebel2";	
		}
		else if(rand ==10 || rand == 11)
		{
			testEvent = "enemyship_corvette_anoa";	
		}
		return testEvent;
	}

	/// <summary>
	/// Uniform pick from the pool. It returns an empty string, with a log line, when the pool is
	/// null or empty.
	/// </summary>
	static string rollForNonComEvent()
	{
		if(availableEvents == null || availableEvents.Count == 0)
		{
			Debug.Log("null or count == 0");
			return string.Empty;
		}
		int rand = UnityEngine.Random.Range(0,availableEvents.Count);
		return availableEvents[rand];
	}

	/// <summary>
	/// Builds one of four named events and starts it through setEvent if its name is unused.
	/// Unknown names build nothing. When the name is already used, it is dropped from
	/// availableEvents instead so it is not rolled again, which needs setAvailableEvents to have
	/// run first.
	/// </summary>
	static void generateEventByString(string str)
	{
		//check if we already did it
		if(!StatsAndModiferManager.eventAlreadyUsed(str))
		{
			CRevent nevent = null;
			if(str == "humanderelict1")
			{
				CRevent humanDerelict = new CRevent();
				string file = "humanderelict1";
				string eventAnim = "humanderelict1";
				humanDerelict.setAsExplorable("Derelict Station","Ages ago mankind had hundreds of small star bases managing massive subspace gates. Today they are only useful to those hoping to find valuable scrap",file, eventAnim);
				humanDerelict.numberOfOptions = 2;
				humanDerelict.option1 = "Board";
				humanDerelict.isExplore = true;
				humanDerelict.exploreOPtion = 1;
				humanDerelict.option2 = "leave";
				humanDerelict.isLeave = true;
				humanDerelict.leaveOPtion = 2;
				nevent = humanDerelict;
				
				humanDerelict.eventSaveName = str;
			}
			else if(str == "asteroid1")
			{
				CRevent asteroid = new CRevent();
				asteroid.setAsExplorable("Astroid with oxygen","Asteroid mining is a highly lucrative career for many spacers. Luck has presented an asteroid with oxygen, allowing exploration without special equipment","asteroidOne", "humanderelict1");
				asteroid.numberOfOptions = 2;
				asteroid.option1 = "Board";
				asteroid.isExplore = true;
				asteroid.exploreOPtion = 1;
				asteroid.option2 = "leave";
				asteroid.isLeave = true;
				asteroid.leaveOPtion = 2;
				nevent = asteroid;
				asteroid.eventSaveName = str;
			}
			else if(str == "oldmunitions")
			{
				nevent = new CRevent(){
					isTextEvent = true,
					eventTitle = "Munitions Container",
					numberOfOptions = 2,
					eventText = "Scanners have discovered a cargo container of Old Empire munitions. The wreckage of forgotten wars may often hold great rewards for those willing to take a risk. These old stockpiles are often very sensitive to salvage attempts",
					option1 = "Salvage",   
				    option2 = "ignore",
					isLeave = true,
					leaveOPtion = 2,
					isDamagePlayer = true,
					damagePlayerOption = 1,
					amountToDamage = 50,
					eventSaveName = str,
					afterText1 = "Smaller pieces of debris bounce off your ship as you approach the container. Sadly, the peices of debris your ship knocks into the container causes it to explode damaging your vessel. (click anywhere to continue)",
					afterText2 = "Your ship continues along on its course. You'll never know what riches that container might hold.  (click anywhere to continue)",
				};
			}
			else if(str == "wreckage1")
			{
				nevent = new CRevent(){
					isTextEvent = true,
					eventTitle = "Wreckage",
					numberOfOptions = 2,
					eventText = "We've stumbled upon the wreckage of a rather large ship. We should excercise caution. The wreckage is very unstable and there's no telling of there is anything dangerous on board.",
					option1 = "Salvage",   
					option2 = "ignore",
					isLeave = true,
					leaveOPtion = 2,
					isGetItem = true,
					getItemOption = 1,
					thingToGenerate = "armorplates",
					eventSaveName = str,
					afterText1 = "The majority of systems and weapons have been smashed to bits. Luckily, we were able to pull some dynium plates from the hull (click anywhere to continue)",
					afterText2 = "Your ship continues along on its course. The glimmer of the craft slowly vanishes from our view ports. (click anywhere to continue)",
				};
			}
			if(nevent != null)
			{
				setEvent(nevent);
			}
		}
		else
		{
			availableEvents.Remove(str);
		}
	}
	
	/// <summary>
	/// Removes the first matching entry. The break is required because changing a list during
	/// foreach makes the next iteration throw. A non-empty name needs availableEvents to be set,
	/// and an empty name is ignored.
	/// </summary>
	public static void removeEventFromList(string str)
	{
		if(str != string.Empty)
		{
			foreach(string temp in availableEvents)
			{
				if(temp == str)
				{
					availableEvents.Remove(temp);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// The inverse of setAvailableEvents: it joins the entries with single spaces and no trailing
	/// space. Example: a list of a and b gives "a b", which splits back into the same two entries.
	/// A null pool gives an empty string.
	/// </summary>
	public static string getAvailableEventsAsString()
	{
		string all = string.Empty;
		if(availableEvents == null)
		{
			return all;
		}
		for(int i =0;i<availableEvents.Count;i++)
		{
			all += availableEvents[i];
			if(i+1 != availableEvents.Count)
			{
				all += " ";
			}
		}
		return all;
	}
	
	
	static void rollForExploreEvent()
	{

	}
	/// <summary>
	/// Rolls 0 to 49 of 0 to 99 return true, an even chance.
	/// </summary>
	static bool rollForevent()
	{
		
		bool r = false;
		int rand = UnityEngine.Random.Range(0,100);
		
		if(rand < 50)
		{
			r=true;
		}
		return r;
	}
	/// <summary>
	/// Lets other code poll the gate without touching it, for example to hold off actions while an
	/// event is open.
	/// </summary>
	public static bool hasEvent()
	{
		return eventInProgress;
	}
	/// <summary>
	/// Can return an event that has already completed, because registerEventcomplete does not clear
	/// currentEvent. It is null before the first event and after a comms event.
	/// </summary>
	public static CRevent getEvent()
	{
		return currentEvent;
	}
}
