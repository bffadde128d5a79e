/*
 * Keeps the current enemy encounter in a static singleton: generateNewEncounter replaces it with a
 * caller's fleet, and clear takes the ships out of the display and nulls it. update runs
 * updateShips, which goes ship by ship through alerts, conditions, guns, scan sprites and
 * rattling, marks ships with armor at or below zero as dead, then spawns, animates and prunes
 * their debris. Once every ship is dead during combat it sets victory and plays victory audio. An
 * encounter led by a ship saved as enemy_experiment is final: that ship's armor never drops below
 * 1 and combat ends in a scripted event. AddShipToFleet, CyclesTarget, clear and
 * GetActiveAndAliveShips need an encounter to exist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyShipManager: FNode {

    public List<Ship> ships;
    /// <summary>
    /// Null until generateNewEncounter runs and again after clear; the getters that check it fall
    /// back to false or null.
    /// </summary>
    private static EnemyShipManager instance;					//Singleton instance
	/// <summary>
	/// Static, so it outlives encounters; while false, updateShips neither raises alerts nor
	/// updates guns, and clear sets it back to true.
	/// </summary>
	public static bool isHostile = true;
    public static bool friendlyTarget;
    /// <summary>
    /// Set false by each new encounter and true only for a final one; clear leaves it unchanged.
    /// </summary>
    public static bool chatCheck;

    /// <summary>
    /// True when the lead ship's save name is enemy_experiment; updateShips then keeps that ship's
    /// armor at 1 or more and ends combat once it is at most 50.
    /// </summary>
    public bool isFinal;
    /// <summary>
    /// Set once all ships are dead in combat; AddShipToFleet clears it so the check can fire again
    /// after a reinforcement.
    /// </summary>
    public bool victory;
    /// <summary>
    /// True if any ship in the encounter swaps targets, and always for a final encounter.
    /// </summary>
    public bool cycles;
	/// <summary>
	/// Raised once per ship, on the pass its armor reaches zero or below; the dead flag keeps a
	/// ship from being counted twice.
	/// </summary>
	public int defeatedEnemies;

    public EnemyShipManager(){
		ships = new List<Ship> ();
	}

    public static bool IsFinal()
    {
        if (instance == null)
        {
            return false;
        }
        return instance.isFinal;
    }

    /// <summary>
    /// Throws if no encounter exists. The ship joins the same list object that was passed to
    /// generateNewEncounter.
    /// </summary>
    public static void AddShipToFleet(Ship ship){
        instance.ships.Add(ship);
        instance.victory = false;
    }

    //-------SoundSetup

    public void PlaySoundWithCallback(AudioClip clip)
    {
        // A null clip schedules nothing, so AudioFinished never runs.
        if (clip == null)
            return;

        // Waits the clip's length in seconds on a coroutine hosted by Futile.instance, then
        // AudioFinished swaps the music to event_victory.
        Futile.instance.StartCoroutine(DelayedCallback(clip.length));
    }

    IEnumerator DelayedCallback(float time)
    {
        yield return new WaitForSeconds(time);
        AudioFinished();
    }

    private void AudioFinished()
    {
		CRSoundManager.hardSwapMusic("event_victory", false);
    }

    public static bool CyclesTarget()
    {
        // There is no null check, so calling this with no encounter throws.
        return instance.cycles;
    }

    public static void generateNewEncounter(List<Ship> ships){
        // This only replaces the reference; call clear first to take the previous ships out of the
        // display.
        instance = new EnemyShipManager();
        // The caller's list is used as it is, not copied, so later changes on either side are
        // shared, including clear emptying it.
        instance.ships = ships;
        friendlyTarget = false;

        chatCheck = false;
        // A single ship with swapsTargets is enough to set cycles for the whole encounter.
        foreach (Ship sh in ships)
        {
            if (sh.swapsTargets == true)
            {
                instance.cycles = true;
            }
        }

        if (ships != null && ships.Count > 0)
        {
            // Only the lead ship decides: an Enemy_experimental at index 0 makes the encounter
            // final, cycling and chat-checked, but at any other index it does not.
            if (ships[0].shipSaveName == "enemy_experiment")
            {
                instance.isFinal = true;
                instance.cycles = true;
                chatCheck = true;
            }
        }
    }

    public static bool HasVictory()
    {
        if (instance == null)
        {
            return false;
        }
        return instance.victory;
    }

    /// <summary>
    /// Returns null when there is no encounter or the index is at or past the end; a negative index
    /// is not guarded and makes the list indexer throw.
    /// </summary>
    public static Ship getEnemyByIndex(int i){
        if(instance != null && i < instance.ships.Count){
            return instance.ships[i];
        }

        return null;
    }

    public static List<Ship> getAllShips(){
        if(instance != null){
            // Returns the live list, so a caller that changes it changes the encounter.
            return instance.ships;
		}

		return null;
	}

    public static CommData getCurrentComms()
    {
        // The lead ship's race picks the comm type, with a new object on each call. Each race
        // matches in lower-case or capitalised form, except hunters, which matches only in lower
        // case. Any other race, such as abductors or HUMAN, gives null, and so does an empty or
        // missing encounter.
        if(instance != null && instance.ships.Count > 0){
            if(instance.ships[0].race == "anoa"|| instance.ships[0].race == "Anoa"){
                CommData com = new AnoaComm();
                return com;
            }
			if(instance.ships[0].race == "kursha" || instance.ships[0].race == "Kursha"){
				CommData com = new KurshaComm();
				return com;
			}
			if(instance.ships[0].race == "kaidun" || instance.ships[0].race == "Kaidun"){
				CommData com = new KaidunComm();
				return com;
			}
			if(instance.ships[0].race == "Human" || instance.ships[0].race == "human"){
                CommData com = new HumanComm();
				return com;
			}
			if(instance.ships[0].race == "suna"|| instance.ships[0].race == "Suna"){
				CommData com = new SunaComm();
				return com;
			}
			if(instance.ships[0].race == "Bashien"|| instance.ships[0].race == "bashien"){
				CommData com = new BashienComm();
				return com;
			}
			if (instance.ships[0].race == "hunters")
            {
                CommData com = new HunterComm();
                return com;
            }
        }
        return null;
    }

	/// <summary>
	/// Copies the template so each ship gets its own condition with a fresh timer.
	/// </summary>
	public static void passConditionToShip(Ship ship, ShipConditions condition){
		ShipConditions ss = new ShipConditions ();
		ss.isEMP = condition.isEMP;
		ss.isDot = condition.isDot;
		ss.isEwar = condition.isEwar;
		ss.cooldown = condition.cooldown;
		ss.amount = condition.amount;
		ss.isFlip = condition.isFlip;
		ss.previousShipStat = condition.previousShipStat;
		// A template that has already run out still starts active on this ship.
		ss.complete = false;
		ss.name = condition.name;
		ss.isKillSwitch = condition.isKillSwitch;
		ss.isSlow = condition.isSlow;
		ss.isSpeed = condition.isSpeed;
		ss.isHidden = condition.isHidden;
        ss.imageString = condition.imageString;
        // The condition is registered before it is positioned, so the count used for x already
        // includes this icon. With a 100-wide ship, a 10-wide icon and this as the first
        // condition, x = -50 + 5 + 10 = -35.
        ship.addShipConditionToShip (ss);
		ss.setSprite (ss.imageString);
		ship.AddChild (ss);

		ss.y = - (ship.height / 2) +ss.height / 2 + 1;
		ss.x = - (ship.width / 2) + ss.width / 2 + (ship.getAllShipConditions ().Count * ss.width);
	}

	/// <summary>
	/// Zeroes accuracy, navigation, hide and EMP state on every call and rebuilds them from the
	/// active conditions, so an expired effect disappears at once. Armor is not reset, so
	/// damage-over-time amounts are subtracted again on each call.
	/// </summary>
	public void handleConditions(Ship ship){
		// Finished conditions are gathered here and removed after the loop, because removing
		// inside the index loop would skip the next entry.
		List<ShipConditions> conditions = null;
		ship.modAccuracy = 0;
		ship.navNeg = 0;
		ship.combatHide = false;
		ship.EMP = false;
		if (ship.getAllShipConditions () != null) {
			for (int i = 0; i < ship.getAllShipConditions ().Count; i++) {
				
				// update runs before the complete check, so a condition that finishes on this call
				// is dropped without applying its effect.
				ship.getAllShipConditions () [i].update ();
				HoverInfoManager.checkIfHovering (ship.getAllShipConditions () [i]);
				if (ship.getAllShipConditions () [i].complete == true) {
					if (ship.getAllShipConditions () [i].isFlip == true) {
						ship.scaleY = 1;
						ship.y = - ship.y;
					}
					if (conditions == null) {
						conditions = new List<ShipConditions> ();
					}
					conditions.Add (ship.getAllShipConditions () [i]);
				} else {
					// Only the first matching flag in this chain applies, so EMP wins over Ewar on
					// the same condition; an Ewar amount of 10 lowers modAccuracy by 10 for this
					// call.
					if (ship.getAllShipConditions () [i].isEMP) {
						ship.EMP = true;
					} else if (ship.getAllShipConditions () [i].isEwar) {
						ship.modAccuracy -= ship.getAllShipConditions () [i].amount;
					} else if (ship.getAllShipConditions () [i].isDot) {
						ship.armor -= ship.getAllShipConditions () [i].amount;
					} else if (ship.getAllShipConditions () [i].isFlip && ship.scaleY != -1) {
						ship.scaleY = -1;
						ship.y = -ship.y;
					} else if (ship.getAllShipConditions () [i].isSlow || ship.getAllShipConditions ()[i].isSpeed) {
						ship.navNeg += ship.getAllShipConditions () [i].amount;
					} else if (ship.getAllShipConditions () [i].isKillSwitch) {
						ship.navNeg += 999999;
					} else if (ship.getAllShipConditions () [i].isHidden) {
						ship.combatHide = true;
					}
				}

			}
			if (conditions != null) {
				for (int i = 0; i < conditions.Count; i++) {
					ship.getAllShipConditions ().Remove (conditions [i]);
				}
				conditions.Clear ();
			}
		}
	}

	/// <summary>
	/// True whenever an encounter exists, even when all of its ships are dead.
	/// </summary>
	public static bool active(){
		if(instance != null){
			return true;
		}
		return false;
	}

	public static void clear(){
		// Throws if no encounter exists, because getAllShips then returns null.
		foreach (Ship sh in getAllShips ()) {
			sh.RemoveAllChildren ();
			sh.RemoveFromContainer ();
		}

		instance.defeatedEnemies = 0;
		// Empties the list shared with the caller of generateNewEncounter before the reference is
		// dropped; chatCheck is not reset here.
		instance.ships.Clear ();
		instance = null;
		isHostile = true;
		friendlyTarget = false;

	}

	private void generateDebris(int indexer){
        if (ships[indexer].isVisible)
        {
            CRSoundManager.playSoundEffect("shipExplode");
        }
        int botCount = 0;
        // Before the tutorial is complete, the first half of the pieces, rounded down, cannot be
        // destroyed: a debrisAmount of 9 gives 4.
        if (!TutorialManager.TutorialComplete())
        {
            botCount = ships[indexer].debrisAmount / 2;
        }
		for (int i = 0; i < ships [indexer].debrisAmount; i++) {
			CRDebris deb = new CRDebris ();
            if(i < botCount)
            {
                deb.invulnerable = true;
            }
            string[] item = ships[indexer].getItemFromLootList(25);

			// When the roll gives an item, the piece carries it. Otherwise Range(0, 100) yields 0
			// to 99, and values 91 to 99, nine in a hundred, add 0 to 99 money.
			if (item[0] != "") {
				deb.setDebrisItem(item[0], item[1]);
			} else {
                int randMon = UnityEngine.Random.Range(0, 100);
                if(randMon > 90)
                {
                    deb.SetGiveMoney(UnityEngine.Random.Range(0, 100));
                }
            }
			deb.indexOfShip = indexer;
			// The list is created with the first piece, and updateShips treats a null list as not
			// yet exploded, so debris is spawned only once.
			if (ships [indexer].debris == null) {
				ships [indexer].debris = new List<CRDebris> ();
			}
			ships [indexer].debris.Add (deb);
			deb.isVisible = true;
			ships [indexer].setBaseAlpha (0);
		}
	}

	public void updateShips(){
		int deadCount = 0;
		for(int i = 0; i < ships.Count; i++){
            // In a final encounter the lead ship's armor is floored at 1 before the check against
            // 50, so it never dies: armor of -20 becomes 1 and triggers the ending.
            if (isFinal && ships[0].armor <= 0)
            {
                ships[0].armor = 1f;
            }

            if (isFinal && ships[0].armor <= 50)
            {
                // Ends combat, queues the postfinalbattle event with dialogue id
                // thegeneraldefeated, and returns before other ships, debris or the victory check
                // run.
                CombatManager.endCombat();
                CRevent temp = new CRevent();
                temp.eventSaveName = "postfinalbattle";
                CommData comms = new CommData();
                comms.portrait = new Portrait();
                comms.portrait.setupAnimations("portrait_general");
                comms.document = "Assets/Resources/TextFiles/commdialogue.xml";
                comms.path = "//NPCS/talkers/dialogue[@id='";
                comms.dialoagueForId("thegeneraldefeated", comms.document, comms.path);
                comms.name = "The General";
                temp.hasComms = true;
                temp.comms = comms;
                // These are set after temp.comms is assigned, but the event holds the same object,
                // so it still sees them.
                comms.music = "";
                comms.questItem = 22;
                EventsManager.setEvent(temp);
                return;
            }

            if(ships[i].dead == false){
				// Alerts run only while hostile and while the ship is neither scanned nor being
				// scanned; otherwise any alert label is detached and nulled so it is removed only
				// once.
				if(isHostile && ships[i].isScanned == false && ships[i].beingScanned == false){
					ships[i].runAlert();
				}else{
                    if (ships[i].alertLabel != null)
                    {
                        ships[i].alertLabel.RemoveFromContainer();
                        ships[i].alertLabel = null;
                    }
				}
				// Conditions are handled before guns so that an EMP applied in this pass already
				// blocks firing.
				handleConditions (ships[i]);
				if(isHostile && PauseManager.tacticalPause == false && ships[i].EMP == false){
					ships [i].updateGuns ();
				}

				// Comparing sprite names means the swap, and the scan effect, happen only once,
				// when the sprite changes to the detailed one.
				if (ships [i].isScanned == true && ships [i].getSpriteString () != ships [i].detailScanString) {
					ships [i].setSprite (ships [i].detailScanString);
					FXObject le = new FXObject ();
					le.callScanEffect ();
					ships [i].AddChild (le);
					SpecialFX.runSpecialEffect (le);
				} else if(ships [i].isScanned == false && ships [i].getSpriteString () != ships [i].oulineScanString){
					ships [i].setSprite (ships [i].oulineScanString);
				}

				if (ships [i].isBeingRattled == true) {
					ships [i].rattleShip ();
				}


				// Armor at or below zero kills the ship and counts it once; the ship joins
				// deadCount and gets debris only from the next pass.
				if (ships [i].armor <= 0) {
					defeatedEnemies++;
					ships [i].armor = 0;
					ships [i].dead = true;
				}
			}else{
				deadCount++;

				if (ships [i].debris == null) {
					generateDebris (i);
				} else {
					// Salvaged pieces are collected and removed after the loop so the indices stay
					// valid during iteration.
					List<CRDebris> removal = null;
					for (int d = 0; d < ships [i].debris.Count; d++) {
						ships [i].debris [d].explodeFromCenter ();
						HoverInfoManager.checkIfHovering (ships [i].debris [d]);

						if (ships [i].debris [d].salvaged == true) {
							if (removal == null) {
								removal = new List<CRDebris> ();
							}
							removal.Add (ships [i].debris [d]);
						}
					}
		
					if (removal != null) {
						foreach (CRDebris debs in removal) {
							debs.RemoveAllChildren ();
							debs.RemoveFromContainer ();
							ships [i].debris.Remove (debs);
						}
						removal.Clear ();
					}
				}
			}
		}

        // deadCount counts only ships that were already dead when their turn came, so victory
        // lands one pass after the last kill. It fires only once and needs a non-empty fleet and
        // combat in progress.
        if (victory == false && deadCount > 0 &&  deadCount >= ships.Count && CombatManager.inCombat == true){
            // The achievement is set when a three-ship fleet is beaten while ShipManager lists
            // exactly one ship.
            if(ships.Count == 3 && ShipManager.getAllShips().Count == 1)
            {
                SteamConnector.SetAchievements("achievement_25");
            }

            victory = true;
            CRSoundManager.stopMusic();
            CRSoundManager.PlaySoundEffectThenMusic("victory", "victory_music");
        }

	}

	public static int GetActiveAndAliveShips(){
		// Needs an encounter. The result is clamped at 0: 3 ships with 1 defeated gives 2.
		int liveShips = instance.ships.Count - instance.defeatedEnemies;
		if (liveShips < 0) {
			liveShips = 0;
		}
		return liveShips;
	}

	public static void update(){
		// Does nothing without an encounter or with an empty fleet, so an empty fleet never
		// reaches the victory check.
		if(instance != null && instance.ships.Count > 0){
			instance.updateShips ();
		}
	}
}
