/*
 * Owns the player's crew list and drives every crewmember each frame, both aboard ships and on a
 * planet. A single instance is created and stored in a static field, and the many static methods
 * reach it through that field. The static update() calls instanceUpdate(), which waits out a
 * startup delay and then handles Tab cycling, drag selection and newly hired crew. It then loops
 * over the crew, running pathing, needs AI, clicks, elevators, movement, planet combat and
 * harvesting, collisions, hazards and station use for each one. Crew found dead are collected
 * during the loop and removed after it, followed by a death notice. Selection is stored as
 * positions in the crew list, so reordering or removing crew changes which crewmember a stored
 * position refers to.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//This class manages the lifecycle of all the crewmembers.
public class CrewmenManager : FNode
{
    /// <summary>
    /// Drag-select timer. While the left button is held, selectorCounter counts down from
    /// selectorCounterOG (4) by modspeed*deltaTime before a DragSelectBox is created, so a quick
    /// click never makes a box. It is reset to selectorCounterOG on mouse release.
    /// </summary>
    float selectorCounter = 4;
    float selectorCounterOG = 4;
    /// <summary>
    /// Mouse position in the visible ship's container, taken on the first held frame while
    /// selectorCounter still equals selectorCounterOG. It becomes the anchor of the DragSelectBox
    /// once the countdown ends.
    /// </summary>
    Vector2 selectSpot = Vector2.zero;

    //The singleton instance:
    private static CrewmenManager instance;
    //A list of all crewmembers:
    public List<Crewmen> crew;
    //A list of all crew to add the shipcrew when aquired:
    public static List<Crewmen> crewTohire;
    /// <summary>
    /// Graves are static, so they outlive one manager instance. The constructor detaches any graves
    /// left over from a previous instance before clearing the list.
    /// </summary>
    public static List<Grave> graves;
    //A list of indexes for all selected crewmembers:
    private List<int> selectedCrewmenIndexes;
    private List<Vector2> explodeVectors;
    private List<float> rotationSpeeds;
    private bool shipDestroyed;
    /// <summary>
    /// Chooses between planet and ship behaviour in most per-crewman handlers. The constructor
    /// resets it to false.
    /// </summary>
    public static bool onPlanet;
    private DragSelectBox selector;
    public bool usedLeft;
    /// <summary>
    /// Set for one frame while the planet inventory is open. It stops drag selection and
    /// checkForCrewSelect, and is cleared again at the end of instanceUpdate.
    /// </summary>
    public static bool avoidDeclick;
    /// <summary>
    /// Limits the needs search in handleAI to one crewman per frame: the first crewman to search
    /// sets it, and instanceUpdate clears it after the crew loop.
    /// </summary>
    public bool searchedNeeds;
    /// <summary>
    /// While true, handleFiresAndLeakDamage stops sending idle crew away from a fire that another
    /// crewman has claimed.
    /// </summary>
    public bool tempRemoveRepairAi;

    /// <summary>
    /// Startup delay. instanceUpdate adds modspeed*deltaTime to skipper and returns early until it
    /// reaches skipMax (30). SetSkip(30) makes the next update run in full, and SetSkip(0) restarts
    /// the whole wait.
    /// </summary>
    private float skipper;
    float skipMax = 30;

    /// <summary>
    /// Constructing a manager replaces the static instance and starts with an empty crew and
    /// selection. Any crew list held by an earlier instance is not carried over.
    /// </summary>
    public CrewmenManager()
    {
        // Each leftover grave is detached from its container before the list is cleared, so none
        // stay drawn on a map after the reset.
        if(graves != null)
        {
            foreach(Grave g in graves)
            {
                g.RemoveAllChildren();
                g.RemoveFromContainer();
            }

            graves.Clear();
        }
        else
        {
            graves = new List<Grave>();
        }
        // 999 is a "no toggle yet" marker. Any value at or above crew.Count sends the next Tab
        // press into the branch that selects everyone on the current ship.
        currentToggle = 999;
        onPlanet = false;
        crew = new List<Crewmen>();
        this.selectedCrewmenIndexes = new List<int>();
        // The static wrappers all go through this field, so calling them before any manager exists
        // dereferences null.
        instance = this;
        avoidDeclick = false;
        tempRemoveRepairAi = false;
    }

    /// <summary>
    /// Position in crew of the next crewman that Tab will select on its own. handleTabToggles moves
    /// it forward and wraps it, and clearCurrentSelection puts it back to 999.
    /// </summary>
    public static int currentToggle = 999;

    /// <summary>
    /// Raises the flag checked in handleFiresAndLeakDamage. OnceMoreALlowRepairAI lowers it again,
    /// and the constructor also resets it.
    /// </summary>
    public static void TempRemoveRepairAI()
    {
        instance.tempRemoveRepairAi = true;
    }

    public static void OnceMoreALlowRepairAI()
    {
        instance.tempRemoveRepairAi = false;
    }

    /// <summary>
    /// Maps a race name to a colour hex string from the instance's palette methods. Only
    /// all-lowercase or capitalised spellings match, so "HUMAN" or an unknown race falls through to
    /// an empty string.
    /// </summary>
    public static string GetRacialHexColor(string race)
    {
        if(race == "human" || race == "Human")
        {
            return instance.DBblue();
        }
        else if(race == "kursha" || race == "Kursha")
        {
            return instance.DBred();
        }
        else if(race == "kaidun" || race == "Kaidun")
        {
            return instance.DBwhite();
        }
        else if (race == "anoa" || race == "Anoa")
        {
            return instance.DBlime();
        }
        else if (race == "suna" || race == "Suna")
        {
            return instance.DBgreen();
        }
        else if (race == "bashien" || race == "Bashien")
        {
            return instance.DBbrown();
        }

        return string.Empty;
    }

    //Returns true if the player has selected a crewmember:
    public bool selectedACrewman()
    {
        if (this.selectedCrewmenIndexes.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The queue is created on first use. Queued crew are moved into crew by the next full
    /// instanceUpdate pass, which then empties the queue.
    /// </summary>
    public static void addCrewToHire(Crewmen crewman)
    {
        if(crewTohire == null)
        {
            crewTohire = new List<Crewmen>();
        }
        crewTohire.Add(crewman);
        crewman.PopHealthBar();
    }

    public static void clearCrewTohire()
    {
        if (crewTohire != null)
        {
            crewTohire.Clear();
        }
    }

    /// <summary>
    /// Sends every crewmember standing on the planet map back to the ship. Their current tasks are
    /// cleared and the landing drop point becomes their only path point. Crew already aboard are
    /// skipped.
    /// </summary>
    public static void leavingPlanet()
    {
        foreach (Crewmen c in instance.crew)
        {
            if (c.container == PlanetManager.getLevel().area.map)
            {
                c.clearPath();
                c.clearUsing();
                c.clearAI();
                c.clearTempSprites();
                c.isSelected = false;
                // "ship" marks a crewman as returning. HandleGatherAI will not pick a new resource
                // while itemToUse holds this value.
                c.itemToUse = "ship";
                c.addPathPoint(PlanetManager.getLevel().area.dropPoint);
                // The crewman is now on the planet map, not the ship map, so generatePlanetPath
                // takes its A* branch and plans a route to the drop point.
                instance.generatePlanetPath(c);
            }
        }
    }

    //Returns the index of the given crewmember:
    public static int getCrewmansIndex(Crewmen crewman)
    {
        if (instance != null)
        {
            for (int x = 0; x < instance.crew.Count; x++)
            {
                if (instance.crew[x] == crewman)
                {
                    return x;
                }
            }
        }
        else
        {
            return 0;
        }
        return 9999;
    }

    //Adds a new crewmember to the game:
    public static void addCrewmanToGame(Crewmen crewman)
    {
        crewman.showRightClick = false;
        crewman.showLeftClick = false;
        if (crewman.GetSelector() != null)
        {
            crewman.GetSelector().ShowSelector();
        }
        instance.crew.Add(crewman);
        // The ship is looked up from the index already stored on the crewman, and then stored
        // again together with that index.
        Ship ship = ShipManager.getShipByIndex(crewman.getCurrentShipIndex());
        crewman.setCurrentShip(ship, crewman.getCurrentShipIndex());
        crewman.setNewHoverText(crewman.firstName + " " + crewman.lastName);
        // 99 marks a personality that has not been rolled yet; loadCrewMen uses the same check.
        if (crewman.personalityType == 99)
        {
            crewman.rollForPersonalityType();
        }
        // Only the first crewman in the list becomes captain here. This only sets the flag;
        // updateIndexesAndCaptains is what clears it on everyone else.
        if (instance.crew.IndexOf(crewman) == 0)
        {
            crewman.isCaptain = true;
        }
        // Crew without a gun get an Unarmed weapon, so later getGun() calls in combat code return
        // a value.
        if (crewman.getGun() == null)
        {
            crewman.swapGun(new Unarmed());
        }
        if (instance.crew.IndexOf(crewman) == 0)
        {
            crewman.captainIcon();
        }
        else
        {
            crewman.crewIcon();
        }
        crewman.checkEXPUP();
        crewman.CalculateRank();
        crewman.showIcon();
        crewman.addHealthBar();
        crewman.giveSelectorText(String.Empty);
        crewman.GetSelector().ShowSelector();
        crewman.PopHealthBar();
    }

    /// <summary>
    /// Icons follow list order: position 0 gets the captain icon and everyone else the crew icon.
    /// It is run after deaths and after setACrewmanAsCaptain.
    /// </summary>
    public static void sortAllCrewmenIcons()
    {
        for (int x = 0; x < instance.crew.Count; x++)
        {

            if (x == 0)
            {
                instance.crew[x].captainIcon();
            }
            else
            {
                instance.crew[x].crewIcon();
            }
        }
    }

    //An explicit method to clear out all crew. Use during loading.
    //If we merely clear "crew" we'll be left with "orphaned" references around and don't want that. 
    public static void clearAll()
    {
        foreach (Crewmen crewman in instance.crew)
        {
            crewman.RemoveAllChildren();
            crewman.RemoveFromContainer();
        }

        instance.crew.Clear();
    }

    //Returns true if the player has selected a crewmember:
    public static bool hasSelectedACrewman()
    {
        return instance.selectedACrewman();
    }

    /// <summary>
    /// Only calls into the instance when something is selected. clearSelections also resets each
    /// crewman's isSelected flag, not just the list.
    /// </summary>
    public static void clearSelection()
    {
        if (hasSelectedACrewman())
        {
            instance.clearSelections();
        }
    }

    //Registers a newly selected crewmember:
    public static void registerCrewmenSelected(Crewmen c)
    {
        c.isSelected = true;
        instance.selectedCrewmenIndexes.Add(instance.crew.IndexOf(c));
    }

    public void clearSelections()
    {
        // Positions that have gone past the end of crew, for example after deaths or clearAll, are
        // skipped rather than used.
        foreach (int i in this.selectedCrewmenIndexes)
        {
            //Check if the index is out of bounds.
            if (i >= this.crew.Count)
            {
                continue;
            }
            this.crew[i].isSelected = false;

        }
        this.selectedCrewmenIndexes.Clear();
    }

    //Updates all crewmember indexes and points
    public static void updateIndexesAndCaptains()
    {
        for (int x = 0; x < instance.crew.Count; x++)
        {
            instance.crew[x].index = x;
            if (x == 0)
            {
                instance.crew[x].isCaptain = true;
                Ship ship = ShipManager.getShipByIndex(instance.crew[x].getCurrentShipIndex());

            }
            else
            {

                instance.crew[x].isCaptain = false;
            }
        }

    }

    //Swaps crewmen so the one given becomes the captain when the game is loaded:
    public static void setACrewmanAsCaptain(Crewmen crewman)
    {
        instance.crew.Remove(crewman);
        instance.crew.Insert(0, crewman);
        updateIndexesAndCaptains();
        sortAllCrewmenIcons();
    }

    //Loads the crew onto their respective ships:
    public static void loadCrewMen()
    {
        instance.crew = SaveDataManager.loadandGenerateCrewmenData();
        for (int x = 0; x < instance.crew.Count; x++)
        {
            Ship ship = ShipManager.getShipByIndex(instance.crew[x].getCurrentShipIndex());
            // When the saved ship index no longer resolves to a ship, the crewman is moved to ship
            // 0. Both the crewman and the local variable are pointed at ship 0.
            if (ship == null)
            {
                instance.crew[x].setCurrentShip(ShipManager.getShipByIndex(0), 0);
                ship = ShipManager.getShipByIndex(0);
            }
            // Adding the crewman as a child of the ship's map is what makes later container ==
            // ship.map checks true.
            ship.map.AddChild(instance.crew[x]);
            instance.crew[x].checkEXPUP();
            instance.crew[x].CalculateRank();
            instance.crew[x].showIcon();
            instance.crew[x].addHealthBar();
            instance.crew[x].sortZ = 5;
            if (x == 0)
            {
                instance.crew[x].captainIcon();
            }
            else
            {

                instance.crew[x].crewIcon();
            }
            // The crewman is bound again using the ship's own currentIndex. This matters for the
            // ship 0 fallback above.
            instance.crew[x].setCurrentShip(ship, ship.currentIndex);
            instance.crew[x].showIcon();
            if (instance.crew[x].personalityType == 99)
            {
                instance.crew[x].rollForPersonalityType();
            }
            // A saved station assignment is resumed only if the crewman's saved position lies
            // inside that station's bounding box. In that case the station is powered up and the
            // crewman is sent to use it again.
            if (instance.crew[x].itemToUse != String.Empty)
            {
                foreach (Stations stat in ship.getAllStations())
                {
                    if (stat.id == instance.crew[x].itemToUse)
                    {
                        if (stat.boundingBox().Contains(instance.crew[x].GetPosition()))
                        {
                            stat.powerUp();
                            instance.crew[x].GoAndUseAStation(stat);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plans a move while on a planet. It only acts when the crewman has a path point and is on the
    /// ground. If the crewman is on its ship's map, the first path point is treated as a request to
    /// step out onto the planet. Otherwise an A* route is planned across the planet map.
    /// </summary>
    private void generatePlanetPath(Crewmen crewman)
    {
        // Cleared first, so none of the early returns below cause a retry. A new path is only
        // planned once some other code sets needsPath again.
        crewman.needsPath = false;
        if (crewman.getPathCount() > 0)
        {
            if (crewman.onGround)
            {
                // Crewman is still aboard, so this is a disembark attempt.
                if (crewman.container == ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).map)
                {

                    // TEMP - This Kluge isn't making much sense to me.
                    // There is some kind of bug with the path generation if there's a tile in the same grid space. 
                    // This just detects if there is a tileish thing that's about to get yoinked if we path across the 
                    // ship bounding box and thwarts it.
                    // Note: Probably should be handled by the path generation mechanism, but this is not a bad 
                    // stopgap(?) as it exits before the path is cleared, so if you click on the ship at least
                    // you retain the previous path plan.
                    if (crewman.cannotDisembark || PlanetManager.TakingOff())
                    {
                        generateShipPath(crewman);
                        return;
                    }

                    bool isOkToPath = true;

                    // If the first path point lies on any of the ship's background tiles, the
                    // click was on the ship itself. isOkToPath then sends the crewman to
                    // generateShipPath instead of out onto the planet. A zero first point skips
                    // this test.
                    if (crewman.getPathVectFromIndex(0) != Vector2.zero)
                    {
                        foreach (TMXTile tmxt in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).background.tiles)
                        {
                            // Each tile may have its own container, so the point is converted from
                            // the crewman's container into the tile's space before the containment
                            // test.
                            Vector2 translatedSpot = crewman.container.LocalToOther(crewman.getPathVectFromIndex(0), tmxt.container);
                            if (tmxt.boundingBox().Contains(translatedSpot))
                            {
                                isOkToPath = false;
                                break;
                            }
                        }
                    }
                    

                    // /kluge
                    if (!crewman.cannotDisembark && isOkToPath)
                    {

                        // The station the crewman held aboard is released before it leaves, so the
                        // station does not keep a user who is no longer there.
                        if (crewman.itemToUse != String.Empty)
                        {
                            Stations interactable = ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).GetStationById(crewman.itemToUse);
                            if(interactable != null)
                            {
                                interactable.clearUser();
                                crewman.clearUsing();
                            }
                        }
                        // The crewman's ship-map position is converted into planet-map
                        // coordinates. This is where it will appear outside.
                        Vector2 point = PlanetManager.getLevel().area.map.OtherToLocal(ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).map, crewman.GetPosition());

                        // Exit points with x below 8 in planet coordinates abort the disembark.
                        // The crewman stays aboard with needsPath already false.
                        if (point.x < 8)
                        {
                            return;
                        }

                        // If a planet obstacle or background tile occupies the exit point, the
                        // crewman stays aboard, its tasks are cleared and it may complain.
                        if (PlanetManager.getLevel().area.map.getATileFromVector2(point, PlanetManager.getLevel().area.obstacles) != null ||
                            PlanetManager.getLevel().area.map.getATileFromVector2(point, PlanetManager.getLevel().area.background) != null)
                        {

                            crewman.clearAI();
                            crewman.stopAll();
                            crewman.clearOptions();
                            crewman.stopAll();
                            // Range(0,100) gives 0..99. Rolls 0–2 pick the first line, 30–59 the
                            // second, 60–89 the third and 90–99 the last, while 3–29 say nothing.
                            int msg = UnityEngine.Random.Range(0, 100);
                            if (msg < 3)
                            {
                                crewman.newMessage("There's a wall.");
                            }
                            else if (msg >= 30 && msg < 60)
                            {
                                crewman.newMessage("I can't go through walls");
                            }
                            else if (msg >= 60 && msg < 90)
                            {
                                crewman.newMessage("It's blocked");
                            }
                            else if (msg >= 90)
                            {
                                crewman.newMessage("My personal atomic seperation matrix is preventing my from materializing though this wall");
                            }
                            return;
                        }

                        // The crewman is detached from the ship map before it is added to the
                        // planet map, and only then positioned in planet coordinates.
                        crewman.RemoveFromContainer();
                        PlanetManager.getLevel().area.map.AddChild(crewman);
                        crewman.setTotallyAtPosition(point);

                        crewman.clearPath();

                        // Rolls of 95..99 out of 0..99 give a 5% chance of the disembark line.
                        if (crewman.disembarkResponse != null && UnityEngine.Random.Range(0, 100) >= 95)
                        {
                            crewman.newMessage(crewman.disembarkResponse);
                        }

                        crewman.target = null;
                        if (crewman.offScreenEmote == null)
                        {
                            // This isn't great, but it *is* an existing pattern.
                            crewman.offScreenEmote = new OffscreenEmote();
                            PlanetManager.getLevel().area.map.AddChild(crewman.offScreenEmote);
                            crewman.offScreenEmote.sortZ = 50;
                        }
                        else
                        {
                            // We have to do this so that the emote is at the end of the draw algorithm
                            // (otherwise it can get drawn below other sprites added after it)
                            // Yes, it's inefficient. Sorry. 
                            crewman.offScreenEmote.RemoveFromContainer();
                            PlanetManager.getLevel().area.map.AddChild(crewman.offScreenEmote);
                            crewman.offScreenEmote.sortZ = 50;
                        }

                        crewman.clearAI();
                        crewman.stopAll();
                        crewman.clearOptions();
                        crewman.setPlanetOptions();
                        if (crewman.getGun() == null)
                        {
                            crewman.swapGun(new Unarmed());
                        }
                        // Stepping out resets boredom. If the current level was at or below half
                        // the maximum the crewman also cheers up. Example: max 100 and current 40
                        // gives happy(), then boredom is set to 100 and the "bored" condition is
                        // removed.
                        if (crewman.GetMaxBored() != crewman.GetCurrentBoredLevel())
                        {
                            if (crewman.GetCurrentBoredLevel() <= crewman.GetMaxBored() / 2)
                            {
                                crewman.happy();
                            }
                            crewman.SetBored(crewman.GetMaxBored());
                            crewman.RemoveConditionByName("bored");
                        }
                        crewman.needsPath = false;
                    }
                    else
                    {
                        generateShipPath(crewman);
                    }
                }
                else
                {
                    //If the crewman is heading back to the ship:
                    if ((crewman.wasReset == false || crewman.onGround) && !(crewman.wasReset && crewman.AIencounteredwall))
                    {
                        AStar a = new AStar();
                        // The goal is read before clearPath removes it. A* then writes its own
                        // points toward that goal.
                        Vector2 startVect = crewman.getPathVectFromIndex(0);
                        crewman.wasReset = false;
                        crewman.clearPath();
                        crewman.stopAll();
                        crewman.needsPath = false;
                        Vector2 currentPosition = new Vector2(crewman.x, crewman.y);
                        if (crewman.currentTile != null)
                        {
                            // When a current tile is known, the start is taken from the tile
                            // position with y raised by 16 instead of from the raw sprite
                            // position.
                            currentPosition = new Vector2(crewman.currentTile.x, crewman.currentTile.y + 16);
                        }
                        a.GeneratePath(crewman, currentPosition, startVect, PlanetManager.getLevel().area.map, PlanetManager.getLevel().area.obstacles, PlanetManager.getLevel().area.getLadders(), PlanetManager.getLevel().area.getSpecialTiles());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Options are compared only by their guard, gather and return flags. The first option of the
    /// crewman that shares a set flag with the given option gives true.
    /// </summary>
    public bool CrewmenHasOption(Crewmen c, SELoption option)
    {
        foreach (SELoption op in c.getoptions())
        {
            if (op.isGuard && option.isGuard)
            {
                return true;
            }
            if (op.isGather && option.isGather)
            {
                return true;
            }
            if (op.isReturn && option.isReturn)
            {
                return true;
            }
        }
        return false;
    }

    //Registers the option the player has set in the UI by accessing the static instance:
    public static void handlecrewmenUsedSelectedOption(SELoption option)
    {
        foreach (Crewmen crew in instance.crew)
        {
            if (crew.isSelected && instance.CrewmenHasOption(crew, option))
            {
                if (option.isGuard && crew.getGun() != null)
                {
                    crew.clearUsing();
                    crew.clearAI();
                    crew.guard = true;
                    crew.stopAll();
                    crew.clearPath();
                    crew.clearTempSprites();
                    // The previousWas flags record the last standing order. handlePlanetMechanics
                    // and HandleGatherAI use them to resume guarding or harvesting after an
                    // interruption.
                    crew.previousWasHarvest = false;
                    crew.previousWasGuard = true;
                }
                else if (option.isGather)
                {
                    crew.clearUsing();
                    crew.clearAI();
                    crew.goAndHarvest = true;
                    crew.previousWasHarvest = true;
                    crew.stopAll();
                    crew.clearPath();
                    crew.clearTempSprites();
                }
                else if (option.isReturn && crew.container == PlanetManager.getLevel().area.map)
                {
                    crew.clearUsing();
                    crew.clearAI();
                    crew.previousWasGuard = false;
                    crew.previousWasHarvest = false;
                    crew.stopAll();
                    crew.clearPath();
                    crew.clearTempSprites();
                    // Returning crew path to the centre of the ship's adjusted bounding box.
                    // itemToUse "return" marks the trip, and needsPath makes the next update plan
                    // the route.
                    crew.addPathPoint(ShipManager.getShipByIndex(crew.getCurrentShipIndex()).ADJboundingBox().center);
                    crew.needsPath = true;
                    crew.itemToUse = "return";
                }

            }
        }
    }

    //Returns the static instance:
    public static List<Crewmen> getAllCrewmen()
    {
        if (instance == null)
        {
            return null;
        }
        return instance.crew;
    }

    //Returns a crewman at a given index:
    public static Crewmen getCrewmanByIndex(int i)
    {
        if (instance != null)
        {
            if (i < instance.crew.Count)
            {
                return instance.crew[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Also puts currentToggle back to 999, so the next Tab selects everyone on the current ship
    /// before single-crewman cycling starts again.
    /// </summary>
    public void clearCurrentSelection()
    {
        currentToggle = 999;
        clearSelection();
    }

    //Handles dragging and dropping to select crewmen:
    public void checkForCrewSelect(Crewmen crewman)
    {
        if (Input.GetKey(KeyCode.V))
        {
            return;
        }


        if(CommunicationsScreen.active() || YesNoPrompt.active() || PauseManager.softPause)
        {
            return;
        }

        if (!TutorialManager.TutorialComplete())
        {
            if(TutorialManager.TutorialLevel() >= 997)
            {
                return;
            }

            // In the first tutorial levels only the last crewman in the list, or a dronecopter,
            // can be clicked.
            if (TutorialManager.TutorialLevel() <= 2 && crew.IndexOf(crewman) != crew.Count - 1 && crewman.race != "dronecopter")
            {
                return;
            }
        }

        if (onPlanet && PlanetUI.inventoryUP())
        {
            return;
        }
        if (!crewman.canBeClicked)
        {
            return;
        }
        //Check if the player has right clicked the mouse:
        if (crewman.container != null)
        {
            Vector2 mouseCursor = crewman.container.GetLocalMousePosition();
            // Shows the selection cursor when hovering an unselected crewman who is on the
            // currently viewed ship.
            if (PauseManager.softPause == false && !PUtrade.active() && !CommunicationsScreen.active() && !crewman.isSelected && crewman.getCurrentShipIndex() == ShipManager.getCurrentIndex())
            {
                if (crewman.boundingBox().Contains(mouseCursor))
                {
                    MouseManager.selectorCursor();
                }
            }

            if (onPlanet && PlanetUI.inventoryUP())
            {
                return;
            }

            // Mouse released while a drag box is active. The first crewman checked clears the old
            // selection once, and the box's cleared flag stops the others from clearing it again.
            // Each crewman is then tested against the box.
            if (this.selector != null && this.selector.active && Input.GetMouseButtonUp(0))
            {
                if (crewman.container != null)
                {
                    if (!selector.cleared)
                    {
                        this.clearCurrentSelection();
                        selector.cleared = true;
                    }
                    // Both conversions are needed: the crewman's position into the box's space,
                    // and the box's start point into the crewman's space. A single click that
                    // started on a crewman then also selects it.
                    Vector2 nextCrewPos = this.selector.container.OtherToLocal(crewman.container, crewman.GetPosition());
                    Vector2 nextStart = crewman.container.OtherToLocal(this.selector.container, this.selector.startPoint);
                    if (selector.boundingBox().Contains(nextCrewPos) || crewman.boundingBox().Contains(nextStart))
                    {
                        // Only crew on the currently viewed ship can be selected this way.
                        if (!crewman.isSelected && crewman.getCurrentShipIndex() == ShipManager.getCurrentIndex())
                        {
                            crewman.isSelected = true;
                            crewman.SelectedFlash();
                            FXObject levelup = new FXObject();
                            levelup.callLevelUpEffect();
                            crewman.AddChild(levelup);
                            SpecialFX.runSpecialEffect(levelup);
                            levelup.MoveToBack();
                            levelup.sortZ = 0;
                            this.selectedCrewmenIndexes.Add(this.crew.IndexOf(crewman));
                            MouseManager.registerLeftUsed();
                            TextAlertManager.newDetailsAlert(crewman.details());
                            ShipManager.clearStationsSelection();
                            // Sound choice: a random entry from clickSound if the list exists,
                            // otherwise the single sound string. When both are missing, a default
                            // list is filled in and used from the next click on, so no sound plays
                            // this time.
                            if (crewman.clickSound != null)
                            {
                                int i = UnityEngine.Random.Range(0, crewman.clickSound.Count);
                                CRSoundManager.playSoundEffect(crewman.clickSound[i]);

                            }
                            else if (crewman.sound != string.Empty)
                            {
                                CRSoundManager.playSoundEffect(crewman.sound);
                            }
                            else if(crewman.clickSound == null && (crewman.sound == string.Empty))
                            {
                                crewman.clickSound = new List<string>();
                                crewman.clickSound.Add("races/npc_select_01");
                                crewman.clickSound.Add("races/npc_select_02");
                                crewman.clickSound.Add("races/npc_select_03");
                                crewman.clickSound.Add("races/npc_select_04");
                            }
                        }
                    }
                }
            }
            else
            {
                // Single-click path, used when no drag box is finishing. useLeft() decides whether
                // this frame's left click is still available.
                if (MouseManager.useLeft())
                {
                    if (crewman.boundingBox().Contains(mouseCursor))
                    {
                        if (!crewman.isSelected && crewman.getCurrentShipIndex() == ShipManager.getCurrentIndex())
                        {
                            // A click on one crewman replaces the whole selection rather than
                            // adding to it.
                            this.clearCurrentSelection();
                            crewman.isSelected = true;
                            FXObject levelup = new FXObject();
                            levelup.callLevelUpEffect();
                            crewman.AddChild(levelup);
                            SpecialFX.runSpecialEffect(levelup);
                            levelup.MoveToBack();
                            levelup.sortZ = 0;
                            crewman.SelectedFlash();
                            this.selectedCrewmenIndexes.Add(this.crew.IndexOf(crewman));
                            MouseManager.registerLeftUsed();
                            TextAlertManager.newDetailsAlert(crewman.details());
                            ShipManager.clearStationsSelection();
                            if (crewman.clickSound != null)
                            {
                                int i = UnityEngine.Random.Range(0, crewman.clickSound.Count);
                                CRSoundManager.playSoundEffect(crewman.clickSound[i]);

                            }
                            else if (crewman.sound != string.Empty)
                            {
                                CRSoundManager.playSoundEffect(crewman.sound);
                            }
                        }
                    }
                    else
                    {
                        // Clicking empty space clears the whole selection, but only the selected
                        // crewmen reach this call.
                        if (crewman.isSelected)
                        {
                            this.clearCurrentSelection();
                        }
                    }
                }
            }
        }
    }

    //Generates a path for the given crewmember:
    private void generateShipPath(Crewmen crewman)
    {
        if (crewman.container != null && crewman.container == ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).map)
        {
            if (crewman.getPathCount() > 0)
            {
                Vector2 goal = crewman.getPathVectFromIndex(crewman.getPathCount() - 1);
                crewman.clearPath();

                //Find path to the given pathpoint:
                int goalindex = 999;
                // A very large starting distance together with the 999 marker means any background
                // tile wins. The 999 marker is only left when the ship has no background tiles.
                float goaldist = 1e13f;
                Ship ship = ShipManager.getShipByIndex(crewman.getCurrentShipIndex());
                for (int i = 0; i < ship.background.tiles.Count; i++)
                {
                    float dist = Vector2.Distance(ship.background.tiles[i].GetPosition(), goal);
                    if (dist < goaldist)
                    {
                        goalindex = i;
                        goaldist = dist;
                    }
                }

                if (goalindex != 999)
                {
                    TMXTile tileGoal = ship.background.tiles[goalindex];

                    if (!hasWallBetweenTWoPoints(crewman.GetPosition(), tileGoal.GetPosition(), ship))
                    {
                        crewman.needsPath = false;
                        Vector2 pathPoint = tileGoal.GetPosition();
                        // When several crew are selected, every one except the first is moved left
                        // or right at random, unless it is headed to an item. Example: 4 selected
                        // gives a limit of 12, so x moves by a value in [-12, 12].
                        if (getSelectedCrewmen().Count > 1)
                        {
                            if (crewman != getSelectedCrewmen()[0])
                            {
                                if (crewman.itemToUse == String.Empty)
                                {
                                    float limit = 3 * getSelectedCrewmen().Count;

                                    pathPoint.x += UnityEngine.Random.Range(-limit, limit);


                                }
                            }
                        }
                        crewman.addPathPoint(pathPoint);
                    }
                    else
                    {
                        // This branch is reached only after a wall was found on the same line, so
                        // the repeated test adds 32 to the vertical gap. Whether an elevator is
                        // used then depends on ship.hasElevator().
                        float shifty = Mathf.Abs(tileGoal.y - crewman.y);
                        float distToPoint = Vector2.Distance(tileGoal.GetPosition(), crewman.GetPosition());
                        int goalElevatorIndex = 999;
                        if (hasWallBetweenTWoPoints(crewman.GetPosition(), tileGoal.GetPosition(), ship))
                        {
                            shifty += 32;
                        }
                        if (shifty >= 32 && ship.hasElevator())
                        {
                            goaldist = 9999999F;
                            //Go to elevator that is clearest path from wherever you are and clearest path to the goal:
                            int goalElev = 999;
                            // Only elevators the crewman can see without a wall are tried, each
                            // paired through goalID with its partner elevator. A partner with a
                            // clear line to the goal tile is chosen at once; otherwise a candidate
                            // can be kept as a fallback.
                            for (int i = 0; i < ship.getElevators().Count; i++)
                            {
                                Vector2 ePoint = new Vector2(ship.getElevators()[i].x, ship.getElevators()[i].y + 8);
                                if (!hasWallBetweenTWoPoints(crewman.GetPosition(), ePoint, ship))
                                {
                                    foreach (ShipElevator e in ship.getElevators())
                                    {
                                        if (e.id == ship.getElevators()[i].goalID)
                                        {
                                            float distcompare = Vector2.Distance(e.GetPosition(), tileGoal.GetPosition());
                                            Vector2 ePoint2 = new Vector2(e.x, e.y + 8);
                                            if (!hasWallBetweenTWoPoints(tileGoal.GetPosition(), ePoint2, ship))
                                            {
                                                //no wall between goal tile and destination elevator
                                                goalElev = i;
                                                distcompare = 0;
                                                // Setting i to 100 ends the outer loop as well as
                                                // the inner one, which works for ships with fewer
                                                // than 100 elevators.
                                                i = 100;
                                                break;

                                            }
                                            else if (distcompare < goaldist)
                                            {
                                                distcompare = goaldist;
                                                goalElev = i;

                                            }
                                        }
                                    }
                                }
                            }
                            goalElevatorIndex = goalElev;
                            // The route becomes the entry elevator followed by the goal tile. If
                            // no elevator qualifies, no point is added and the crewman is left
                            // without a path.
                            if (goalElevatorIndex != 999)
                            {
                                crewman.addPathPoint(ship.getElevators()[goalElevatorIndex].GetPosition());
                                crewman.addPathPoint(tileGoal.GetPosition());
                            }
                        }
                        else
                        {
                            UnityEngine.Debug.Log("added path point");
                            crewman.addPathPoint(tileGoal.GetPosition());
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// True as soon as any of the ship's obstacle tiles crosses the segment from a to b. Planet
    /// walls are not checked here.
    /// </summary>
    private bool hasWallBetweenTWoPoints(Vector2 a, Vector2 b, Ship ship)
    {
        for (int i = 0; i < ship.obstacles.tiles.Count; i++)
        {
            if(ship.obstacles.tiles[i].gotLineIntersection(a, b))
            {
                return true;
            }
        }
        return false;
    }
    //Generates a path for the given crew member:
    private void generatePath(Crewmen crewman)
    {
        if (!onPlanet)
        {
            generateShipPath(crewman);
        }
        else
        {
            generatePlanetPath(crewman);
        }
    }

    public static void CheckAnyCrewmanForMove(Crewmen crewman)
    {
        instance.checkCrewmanForMove(crewman);
    }

    //Checks to see if the crewman has some path points, and moves them accordingly:
    public void checkCrewmanForMove(Crewmen crewman)
    {
        if (crewman.boarded > 0)
        {
            return;
        }
        // A move order needs all of these: no order yet this frame (hasMoveCommand is reset at the
        // end of each crew-loop pass), the right button released, the crewman selected and in a
        // container, V not held, and the ship menu closed.
        if (!crewman.hasMoveCommand && Input.GetMouseButtonUp(1) && crewman.isSelected && crewman.container != null && !Input.GetKey(KeyCode.V) && !ShipMenu.active())
        {
            if (!onPlanet && UIManager.GetInstance().IsHoveringMinimap())
            {
                return;
            }
            if (onPlanet && PlanetUI.inventoryUP())
            {
                return;
            }
            if (!onPlanet && UIManager.GetInstance().inMain == false)
            {
                return;
            }
            if (crewman.onLadder)
            {
                return;
            }
            //Have to clear the current using flag before moving.
            if (crewman.wantsToTalk)
            {
                Crewmen cTalkedTO = getCrewmanById(crewman.itemToUse);
                if (cTalkedTO != null && cTalkedTO.wantsToTalk && cTalkedTO.inUse && cTalkedTO.itemToUse == crewman.id)
                {
                    cTalkedTO.clearUsing();
                }
                crewman.clearUsing();
            }
            Vector2 cursorLoc = crewman.container.GetLocalMousePosition();
            // A planet harvest target is kept only when the right click lands on that resource
            // node. Any other click, or a node that no longer exists, drops it.
            if (onPlanet && crewman.itemToUse != String.Empty)
            {
                ResourceNode n;
                if (crewman.container == PlanetManager.getLevel().area.map)
                {
                    n = PlanetManager.getResourceByID(crewman.itemToUse);
                    if (n != null)
                    {
                        if (!n.boundingBox().Contains(cursorLoc)) //Move!
                        {
                            crewman.itemToUse = String.Empty;
                        }
                    }
                    else
                    {
                        crewman.itemToUse = String.Empty;
                    }
                }
            }
            crewman.clearPath();
            crewman.clearTempSprites();
            crewman.clearAI();
            crewman.pathAttempts = 3;
            int luck = UnityEngine.Random.Range(0, 1000);
            if (luck == 7000 && getCrewmanById(crewman.id) != null)
            {
                luck = UnityEngine.Random.Range(0, 100);
                if (luck > 50)
                {
                    crewman.addTrait(new Trait_starathlete());
                }
                else
                {
                    crewman.addTrait(new Trait_tightgenes());
                }
            }
            // The clicked point becomes the only path point. The needsPath set below makes
            // generatePath replace it with a real route later this frame or on a later one.
            crewman.addPathPoint(cursorLoc);
            crewman.hasMoveCommand = true;
            // A go-to marker effect is shown at the clicked spot in the crewman's container.
            FXObject gotoEffect = new FXObject();
            gotoEffect.callGOTO();
            gotoEffect.x = cursorLoc.x;
            gotoEffect.y = cursorLoc.y;
            gotoEffect.sortZ = 100;
            crewman.container.AddChild(gotoEffect);
            SpecialFX.runSpecialEffect(gotoEffect);
            crewman.clearAI();
            crewman.previousWasHarvest = false;
            crewman.previousWasGuard = false;
            if (onPlanet)
            {
                // A move order on a planet cancels an attack in progress and leaves the crewman
                // standing idle.
                if (crewman.isAttacking)
                {
                    crewman.itemToUse = string.Empty;
                    crewman.isAttacking = false;
                    crewman.pleasePunch = false;
                    crewman.inUse = false;
                    crewman.isStanding = false;
                    crewman.standIdle = true;
                }
            }
            crewman.needsPath = true;
            // Rolls 96..99 out of 0..99 give a 4% chance of a spoken reply, and never during
            // combat.
            int ran = UnityEngine.Random.Range(0, 100);
            if (ran > 95 && !CombatManager.inCombat)
            {
                crewman.CommandedResponse();
            }
            return;
        }
        else
        {
            if (crewman.getPathCount() > 0)
            {

                //Histerisis to make crewman decide to walk or walk to next path point:
                if (!PauseManager.tacticalPause)
                {
                    // Only on the planet map, away from ship 0's map, does distance matter. There
                    // a first point 64 or more away is dropped through missedPointClearPath;
                    // elsewhere distToPoint is forced to 0 so the crewman always steps.
                    float distToPoint = Vector2.Distance(crewman.getPathVectFromIndex(0), crewman.GetPosition());
                    if (!onPlanet || crewman.container == ShipManager.getShipByIndex(0).map)
                    {
                        distToPoint = 0;
                    }
                    if (distToPoint < 64)
                    {
                        // Turning deadband: when the point is less than 2 px away and the crewman
                        // faces away from it, it does not turn. Example: point at x 101, crewman
                        // at 100 facing left gives shiftt 1, so it stays put instead of flipping.
                        float shiftt = Mathf.Abs(crewman.getPathVectFromIndex(0).x - crewman.x);
                        if (crewman.getPathVectFromIndex(0).x > crewman.x)
                        {
                            if (shiftt < 2 && !crewman.IsFacingRight())
                            {//do nothing
                            }
                            else
                            {
                                crewman.goRight(crewman.getPathVectFromIndex(0));
                            }
                        }
                        if (crewman.getPathVectFromIndex(0).x < crewman.x)
                        {
                            if (shiftt < 2 && crewman.IsFacingRight())
                            {//do nothing
                            }
                            else
                            {
                                crewman.goLeft(crewman.getPathVectFromIndex(0));
                            }
                        }
                    }
                    else
                    {
                        if (onPlanet)
                        {
                            crewman.missedPointClearPath(0);
                        }
                    }

                    // Point near the bottom of the sprite (centre minus half the height, plus 8),
                    // used to measure the vertical gap to the next path point.
                    Vector2 crewVector = new Vector2(crewman.x, crewman.y - (crewman.height / 2) + (16 / 2));

                    float shifty = Mathf.Abs((crewman.getPathVectFromIndex(0).y) - (crewVector.y));

                    // May remove points already passed. If that empties the path while the crewman
                    // is still moving, it stops here.
                    crewman.checkIfPointPassed();

                    if (crewman.getPath().Count <= 0)
                    {
                        if (crewman.moveForward || crewman.moveBackward || crewman.isMoving)
                        {
                            crewman.stopAll();
                            return;
                        }
                    }

                    if (crewman.getPath().Count > 0 && onPlanet)
                    {
                        // On a planet, a vertical gap of about 8 or more to a point that is not
                        // already inside the crewman's box, and at most 72 away, triggers a jump.
                        // Crew on their ship's map never jump.
                        if (shifty > 8 - 0.1f)
                        {
                            if (!crewman.boundingBox().Contains(crewman.getPathVectFromIndex(0)) && crewman.container != ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).map)
                            {
                                float distance = Vector2.Distance(crewman.getPathVectFromIndex(0), crewman.GetPosition());
                                if (distance <= 72)
                                {
                                    crewman.jump();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (crewman.onLadder)
                {
                    crewman.onLadder = false;
                }
                if (onPlanet)
                {
                    // Harvesting crewman standing idle with a resource target. It jumps when the
                    // node is within 16 px horizontally, its y is greater than the crewman's, and
                    // the gap is at most 72; otherwise the task is dropped.
                    if (!crewman.inUse && crewman.goAndHarvest && crewman.getPathCount() <= 0 && crewman.xspeed == 0 && crewman.yspeed <= 0 && crewman.itemToUse != string.Empty && crewman.itemToUse != "ship" && !AStar.isPlayerInList(crewman)) //Not inUse somehow
                    {


                        //Check to see if resourcenode is directly below him:
                        ResourceNode node = PlanetManager.getResourceByID(crewman.itemToUse);
                        if (node != null)
                        {
                            float shiftx = Mathf.Abs(node.x - crewman.x);
                            float shifty = Mathf.Abs(node.y - crewman.y);
                            if (shiftx < 16 && node.y > crewman.y && shifty <= 72)
                            {
                                crewman.jump();
                            }
                            else
                            {
                                crewman.clearUsing();
                                crewman.clearAI();
                            }
                        }
                        else
                        {
                            crewman.clearUsing();
                            crewman.clearAI();
                        }
                    }
                }
                if (crewman.moveForward || crewman.moveBackward || crewman.isMoving)
                {
                    crewman.stopAll();
                }
            }
        }
        if (onPlanet)
        {
            CheckForFogClear(crewman);
        }
    }

    /// <summary>
    /// Reveals planet fog around the crewman. Its grid position is converted (row counted from the
    /// other end, column moved by 7) and passed to UpdateTilesForDistance with 24 and 15. Example:
    /// grid [10, 3] with columnLength 40 becomes [17, 37].
    /// </summary>
    public static void CheckForFogClear(Crewmen crewman)
    {
        if(onPlanet && crewman.container == PlanetManager.getLevel().area.map)
        {
            int[] vect = PlanetManager.getLevel().area.map.getActorGridposition(crewman);
            vect[1] = PlanetManager.getLevel().area.map.columnLength - vect[1];
            vect[0] += 7;
            PlanetManager.getLevel().area.UpdateTilesForDistance(vect, 24, 15);
        }
    }


    //Manages crewman's movement
    private void handleMovementAI(Crewmen crewman)
    {
        if (crewman.needsPath)
        {
            crewman.needsPath = false;
            this.generatePath(crewman);
        }
    }


    //Handles doors for a ship:
    private void handleDoors(Crewmen crewman)
    {
        if (onPlanet && crewman.container == PlanetManager.getLevel().area.map)
        {
            PlanetManager.getLevel().checkActorAgainstDoors(crewman);
        }

        List<ShipDoor> doors = ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getDoors();
        if (doors != null)
        {
            for (int x = 0; x < doors.Count; x++)
            {
                if (doors[x].boundingBox().CheckIntersect(crewman.boundingBox()))
                {
                    doors[x].registerCollision();
                }
            }
        }
    }

    //Iterates through all fires on a ship to see if a crew member is touching one:
    //If a crewmember is touching a fire, he will be set on fire.
    //Crewmen will also be damaged if they're near a hull leak and no oxygen will be given to their
    //cabin. The stronger the leak, the more damage the crew will suffer.
    public void handleFiresAndLeakDamage(Crewmen crewman)
    {
        Ship ship = ShipManager.getShipByIndex(crewman.getCurrentShipIndex());
        if (crewman == null || ship == null)
        {
            return;
        }

        if (ship.map == crewman.container)
        {
            // A fire matters only if it is in the same container and the same room as the crewman.
            if (ship.fires != null && ship.fires.Count > 0)
            {
                for (int i = 0; i < ship.fires.Count; i++)
                {
                    if (ship.fires[i].container == crewman.container)
                    {
                        if (ship.fires[i].roomno == crewman.roomNumber())
                        {
                            // An idle, unselected crewman with no task claims an unclaimed fire in
                            // its room. Before tutorial level 8, only non-captain crew are sent,
                            // and during level 5 outside combat nobody is sent.
                            if (!crewman.isSelected && crewman.itemToUse == String.Empty && ship.fires[i].user == String.Empty)
                            {
                                //This command prevents other crew members from repairing.
                                //The first crewmember selected repairs. It's too easy to have 4 crew repairing a single
                                //fire, which isn't the intended experience.
                                if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 7)
                                {
                                    crewman.goAndRepairStation(ship.fires[i]);
                                }
                                else
                                {
                                    if (!TutorialManager.TutorialComplete())
                                    {
                                        if (crewman != getCrewmanByIndex(0))
                                        {
                                            if (TutorialManager.TutorialLevel() == 5 && !CombatManager.inCombat)
                                            {

                                            }
                                            else
                                            {
                                                crewman.goAndRepairStation(ship.fires[i]);
                                            }
                                        }
                                    }

                                }
                            }
                            // Fire damage is applied per frame and is not scaled by deltaTime:
                            // 0.016 with doubleFireDamage, 0.004 with halfFireDamage, and 0.008
                            // otherwise. Each hit also queues a red "hp" PopMod that HandlePops
                            // merges.
                            if (ship.fires[i].boundingBox().CheckIntersect(crewman.boundingBox()))
                            {
                                crewman.pingHealth();

                                if (crewman.doubleFireDamage)
                                {
                                    crewman.setHealth(crewman.getHealth() - 0.016f);

                                    PopMod pop = new PopMod();
                                    pop.amount = -0.016f;
                                    pop.descriptor = "hp";
                                    pop.color = HexToColor(DBred());

                                    crewman.hpadjusts.Add(pop);
                                }
                                else if (crewman.halfFireDamage)
                                {
                                    crewman.setHealth(crewman.getHealth() - 0.004f);

                                    PopMod pop = new PopMod();
                                    pop.amount = -0.004f;
                                    pop.descriptor = "hp";
                                    pop.color = HexToColor(DBred());

                                    crewman.hpadjusts.Add(pop);
                                }
                                else
                                {
                                    crewman.setHealth(crewman.getHealth() - 0.008f);
                                    PopMod pop = new PopMod();
                                    pop.amount = -0.008f;
                                    pop.descriptor = "hp";
                                    pop.color = HexToColor(DBred());

                                    crewman.hpadjusts.Add(pop);
                                }
                                //Get crew to move away from a fire if they haven't been given an item to repair or interact with:
                                //Also need to check whether or not the room is out of oxygen or on fire:
                                if (tempRemoveRepairAi == false && crewman.getPathCount() <= 0 && ship.fires[i].user != String.Empty && !crewman.isSelected && crewman.itemToUse == String.Empty)
                                {
                                    crewman.stopAll();
                                    crewman.clearAI();
                                    crewman.clearPath();
                                    crewman.addPathPoint(ship.getRandomSpotOnShip());
                                    crewman.needsPath = true;
                                }
                            }
                        }
                    }
                }
            }
            // This whole oxygen block runs only in space and only while the ship has at least one
            // leak. In a room without a leak oxygen refills by oxygenPercent*0.01 per scaled
            // second, capped at 100. Example: an 80% room adds 0.8*modspeed*deltaTime.
            if (ship.leaks != null && ship.leaks.Count > 0 && !onPlanet)
            {
                if (!ship.getSpecificRoom(crewman.roomNumber()).hasAHullLeak())
                {
                    if (crewman.oxygen < 100)
                    {
                        crewman.oxygen += (ship.getSpecificRoom(crewman.roomNumber()).getOxygenPercent() * 0.01f) * SettingsManager.modspeed * Time.deltaTime;
                        if (crewman.oxygen > 100)
                        {
                            crewman.oxygen = 100;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < ship.getLeaks().Count; i++)
                    {
                        if (ship.getLeaks()[i].roomNo == crewman.roomNumber())
                        {
                            if ((!crewman.inUse))
                            {
                                // A crewman in the leak's room who is not using anything drifts
                                // toward the leak's x by 0.1*modspeed*deltaTime each frame, and is
                                // sent to fix the leak if idle and it is unclaimed.
                                if (ship.getLeaks()[i].x > crewman.x)
                                {
                                    crewman.desiredPosition.x += 0.1f * SettingsManager.modspeed * Time.deltaTime;
                                }
                                else
                                {
                                    crewman.desiredPosition.x -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                                }
                                if (!crewman.isSelected && crewman.itemToUse == String.Empty && ship.getLeaks()[i].user == String.Empty)
                                {
                                    crewman.goAndRepairStation(ship.getLeaks()[i]);
                                }

                            }
                        }
                    }
                    if (crewman.oxygen > 0)
                    {
                        // Oxygen drains only when the room is below 70%, at (100 - percent)*0.005.
                        // Example: a 40% room loses 0.3*modspeed*deltaTime.
                        if (ship.getSpecificRoom(crewman.roomNumber()).getOxygenPercent() < 70)
                        {
                            crewman.oxygen -= ((100 - ship.getSpecificRoom(crewman.roomNumber()).getOxygenPercent()) * 0.005f) * SettingsManager.modspeed * Time.deltaTime;
                        }
                    }
                    else
                    {
                        if (!crewman.noAir)
                        {
                            if (crewman.oxygen < 0)
                            {
                                crewman.oxygen = 0;
                            }
                            // With no oxygen left, health drops by (100 - percent)*0.0002 scaled
                            // by modspeed*deltaTime unless noAir is set. Example: a 40% room costs
                            // 0.012 per scaled second.
                            float hurt = ((100 - ship.getSpecificRoom(crewman.roomNumber()).getOxygenPercent()) * 0.0002f) * SettingsManager.modspeed * Time.deltaTime;
                            int kill = UnityEngine.Random.Range(0, 10000);
                            if(kill == 1234)
                            {
                                crewman.addTrait( new Trait_TechnicallyBlind());
                            }
                            crewman.setHealth(crewman.getHealth() - hurt);

                            PopMod pop = new PopMod();
                            pop.amount = -hurt;
                            pop.descriptor = "hp";
                            pop.color = HexToColor(DBred());

                            crewman.hpadjusts.Add(pop);

                            crewman.pingHealth();
                        }
                    }
                }
            }
        }
        else
        {
            //Check if crewman should be removed from one ship and added to another:
            if (!onPlanet)
            {
                // A crewman in space who is not on its recorded ship's map has moved to another
                // ship, so the crew-to-ship assignment is rebuilt.
                ShipMenu.manuallySortCrewToShipsBasedOnContainer();
            }
        }
    }

    //Returns a list of all selected crewmen:
    public static List<Crewmen> getSelectedCrewmen()
    {
        List<Crewmen> sel = new List<Crewmen>();
        foreach (int i in instance.selectedCrewmenIndexes)
        {
            if (i >= instance.crew.Count)
            {
                // A stale position is removed, then the whole scan restarts by recursion, because
                // a foreach cannot go on after its list has changed.
                instance.selectedCrewmenIndexes.Remove(i);
                return getSelectedCrewmen();
            }

            if (instance.crew[i].getHealth() > 0)
            {
                sel.Add(instance.crew[i]);
            }
        }
        return sel;
    }

    //Check crewman against collisions:
    private void handleCOllisions(Crewmen crewman)
    {
        //Check if crewman has collided with the walls of the ship:
        if (onPlanet && PlanetManager.getLevel().area.map == crewman.container)
        {
            PlanetManager.getLevel().checkAndResolveMapCollision(crewman);
            PlanetManager.getLevel().checkPlayerAgainstLadder(crewman);
            PlanetManager.getLevel().checkPlayerAgainstSpecialTiles(crewman);
        }
        else
        {
            ShipManager.checkCollisionWithActor(crewman);
        }
    }

    //Check for elevator (active station mechanic) usage:
    private void checkForElevatorUse(Crewmen crewman)
    {
        ShipElevator e = null;
        if (crewman.isUsingStation && crewman.elevatorStatus == 0 && !crewman.inUse && ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getElevators() != null)
        {
            foreach (ShipElevator elev in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getElevators())
            {
                if (elev.id == crewman.elevatorID)
                {
                    if (crewman.boundingBox().Contains(elev.GetPosition()))
                    {
                        e = elev;
                        break;

                    }
                }
            }
        }
        if (e != null)
        {
            // Vector2.zero stands for "no path point". The first point is kept so the route can
            // resume after the ride.
            Vector2 last = Vector2.zero;
            if (crewman.getPathCount() > 0)
            {
                last = crewman.getPathVectFromIndex(0);
            }
            crewman.stopAll();
            if (last != Vector2.zero)
            {
                crewman.addPathPoint(last);
            }
            //is colliding with elevator!
            crewman.elevatorID = e.goalID;
            crewman.elevatorStatus = 2;
        }
        else
        {
            if (crewman.elevatorStatus != 0 && ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getElevators() != null)
            {
                if (crewman.elevatorStatus == 2)
                {
                    //Fade out:
                    crewman.alpha -= (0.05f) * SettingsManager.modspeed * Time.deltaTime;
                    if (crewman.alpha <= 0)
                    {
                        //Go to new point and set the status to fading in:
                        foreach (ShipElevator elev in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getElevators())
                        {
                            if (elev.id == crewman.elevatorID)
                            {
                                crewman.desiredPosition.x = elev.x;
                                crewman.desiredPosition.y = elev.y;
                                crewman.SetAtDesiredPosition();
                                crewman.elevatorStatus = 1;
                                crewman.elevatorID = String.Empty;
                                return;
                            }
                        }
                    }
                }
                else if (crewman.elevatorStatus == 1)
                {
                    //Fade in:
                    crewman.alpha += (0.05f) * SettingsManager.modspeed * Time.deltaTime;
                    if (crewman.alpha >= 1)
                    {
                        crewman.elevatorStatus = 0;
                        crewman.elevatorID = String.Empty;
                        if (crewman.itemToUse == String.Empty || crewman.isReparing)
                        {
                            crewman.isUsingStation = false;
                        }
                        crewman.needsPath = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Used when a crewman reaches a middle path point that has more points after it. If its box
    /// covers any elevator, a fade-out to that elevator's partner starts at once, without walking
    /// up to it as a station.
    /// </summary>
    private void checkForExtraElevatorUse(Crewmen crewman, Ship ship)
    {
        if(ship.getElevators() != null && ship.getElevators().Count > 0)
        {
            for(int i = 0; i < ship.getElevators().Count; i++)
            {
                if(crewman.boundingBox().Contains(ship.getElevators()[i].GetPosition()))
                {
                    crewman.elevatorID = ship.getElevators()[i].goalID;
                    crewman.inUse = false;
                    crewman.isUsingStation = true;
                    crewman.elevatorStatus = 2;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Planet only. Makes this crewman the sole selection and the current toggle, mirrors the
    /// choice into PlanetManager.currentSelections, and sets the level's avoidDefollow to 60.
    /// </summary>
    public static void SetCurrentFollow(Crewmen crewman)
    {
        if(onPlanet)
        {
            clearSelection();
            currentToggle = instance.crew.IndexOf(crewman);
            PlanetManager.currentSelections = currentToggle;
            instance.crew[currentToggle].isSelected = true;
            instance.selectedCrewmenIndexes.Add(currentToggle);
            PlanetManager.getLevel().avoidDefollow = 60;
        }
    }

    //Iterates through the toggles that cycle through the crew:
    public void handleTabToggles()
    {
        if (Input.GetKeyUp(KeyCode.Tab))
        {
            if(TutorialManager.TutorialLevel() <= 3)
            {
                if(hasSelectedACrewman())
                {
                    clearSelection();
                }
                else
                {
                    getCrewmanByIndex(getAllCrewmen().Count - 1).isSelected = true;
                    registerCrewmenSelected(getCrewmanByIndex(getAllCrewmen().Count - 1));
                }
                return;
            }
            int first = currentToggle;
            //New behavior, clear all current selections, only toggle one at a time
            this.clearSelections();

            if (currentToggle < crew.Count)
            {
                // Crew on other ships are skipped by moving first along with the toggle. The loop
                // ends once a crewmember is selected and the toggle moves past it, or when every
                // crewmember has been skipped because no one is on the current ship.
                int skipped = 0;
                // Example: crew [A on another ship, B here] with toggle 0. A is skipped, so toggle
                // and first both become 1. Then B is selected and toggle moves to 2, which no
                // longer equals first, so the loop ends.
                while (currentToggle == first && skipped < crew.Count)
                {

                    if (crew[currentToggle].getCurrentShipIndex() != ShipManager.getCurrentIndex())
                    {
                        currentToggle += 1;
                        skipped += 1;
                        if (currentToggle >= crew.Count)
                        {
                            currentToggle = 0;
                        }
                        first = currentToggle;
                    }
                    else
                    {
                        crew[currentToggle].isSelected = true;
                        selectedCrewmenIndexes.Add(currentToggle);
                        if (onPlanet)
                        {
                            PlanetManager.currentSelections = currentToggle;
                        }
                        currentToggle += 1;
                    }
                }
            }
            else
            {
                if (onPlanet)
                {
                    PlanetManager.currentSelections = 9999;
                }
                this.clearSelections();
                // Select-all branch: every crewman on the current ship is selected and the toggle
                // restarts at 0.
                for (int i = 0; i < crew.Count; i++)
                {
                    if (crew[i].getCurrentShipIndex() == ShipManager.getCurrentIndex())
                    {
                        crew[i].isSelected = true;
                        selectedCrewmenIndexes.Add(i);
                    }
                }
                currentToggle = 0;
            }
        }
    }

    /// <summary>
    /// Sum of TacticalBonus over crew whose health is above 0, rebuilt every update. It reads 0
    /// while the startup delay is still running.
    /// </summary>
    public float damageMod;

    public static float GetDamageMod()
    {
        return instance.damageMod;
    }

    public static void SetSkip(float i)
    {
        instance.skipper = i;
    }

    /// <summary>
    /// Becomes true during the crew loop once any crewman Inspires(). Station experience for a
    /// crewman earlier in the list than the first inspiring one is granted with the value still
    /// false for that frame.
    /// </summary>
    bool inspires;
    //Handles all components of the crewmanager:
    public void instanceUpdate()
    {
        // Reset before the delay check, so GetDamageMod returns 0 until the delay ends.
        damageMod = 0;
        if (skipper < skipMax)
        {
            skipper += SettingsManager.modspeed * Time.deltaTime;
            return;
        }

        handleTabToggles();
        if (graves != null)
        {
            for (int i = 0; i < graves.Count; i++)
            {
                HoverInfoManager.checkIfHovering(graves[i]);
            }
        }
        List<string> namesDown = null;
        if (onPlanet)
        {
            if (PlanetUI.inventoryUP())
            {
                avoidDeclick = true;
            }
        }
        // Drag selection starts only while the left button is held, the game is not soft paused,
        // and no inventory is blocking clicks.
        if (Input.GetMouseButton(0))
        {
            if (!PauseManager.softPause)
            {
                if (!avoidDeclick)
                {
                    if (selectorCounter <= 0)
                    {
                        if (selector == null)
                        {
                            if (ShipManager.getCurrentlyVisibleShip().container != null)
                            {
                                selector = new DragSelectBox(this.selectSpot);
                            }
                        }
                        else
                        {
                            if (ShipManager.getCurrentlyVisibleShip().container != null)
                            {
                                selector.update(ShipManager.getCurrentlyVisibleShip().container.GetLocalMousePosition());
                            }
                            // The box is added to the visible ship's container only once it
                            // becomes active, and the old selection is cleared at that moment.
                            // After that, each held frame marks the left click as used, so
                            // single-click selection is skipped.
                            if (selector.active == true && selector.container == null)
                            {
                                this.clearCurrentSelection();
                                ShipManager.getCurrentlyVisibleShip().container.AddChild(selector);
                            }
                            else if (selector.active == true && selector.container != null)
                            {
                                MouseManager.registerLeftUsed();
                            }
                        }
                    }
                    else
                    {
                        if (selectorCounter == selectorCounterOG)
                        {
                            if (ShipManager.getCurrentlyVisibleShip().container != null)
                            {
                                this.selectSpot = ShipManager.getCurrentlyVisibleShip().container.GetLocalMousePosition();
                            }
                        }
                        selectorCounter -= SettingsManager.modspeed * Time.deltaTime;
                    }
                }
            }
        }
        // Per-ship crew counts are rebuilt from zero each update by the living crew in the loop
        // below.
        foreach (Ship sh in ShipManager.getAllShips())
        {
            sh.crewCount = 0;
        }
        if (crewTohire != null && crewTohire.Count > 0)
        {
            for (int i = 0; i < crewTohire.Count; i++)
            {
                // The planet position is read first so a hire made on a planet can be put back at
                // the same spot after it is moved onto the planet map.
                Vector2 pos = crewTohire[i].GetPosition();
                crewTohire[i].alpha = 1;
                // Every hire joins ship 0.
                crewTohire[i].setCurrentShip(ShipManager.getShipByIndex(0), 0);
                CrewmenManager.addCrewmanToGame(crewTohire[i]);
                crewTohire[i].isSelected = false;
                // A hire without a first name takes the first and last name of a freshly generated
                // member of its race, when one can be generated.
                if (crewTohire[i].firstName == null || crewTohire[i].firstName == String.Empty)
                {
                    Crewmen c = CrewGenerator.generateRaceObjectFromString(crewTohire[i].race);
                    if (c != null)
                    {
                        crewTohire[i].firstName = c.firstName;
                        crewTohire[i].lastName = c.lastName;
                    }
                }
                crewTohire[i].sortZ = 6;
                crewTohire[i].ClearIcon();
                crewTohire[i].addHealthBar();
                crewTohire[i].addIcon(false);
                crewTohire[i].halo.setBaseAlpha(1);
                crewTohire[i].rank = 1986;
                crewTohire[i].GetIcon().isVisible = true;
                crewTohire[i].GetIcon().setBaseAlpha(1);
                // On a planet the hire is moved onto the planet map at its old position, with
                // planet options and its own off-screen emote.
                if (onPlanet)
                {
                    crewTohire[i].RemoveFromContainer();
                    crewTohire[i].setTotallyAtPosition(pos);
                    PlanetManager.getLevel().area.map.AddChild(crewTohire[i]);
                    crewTohire[i].clearOptions();
                    crewTohire[i].setPlanetOptions();
                    crewTohire[i].offScreenEmote = new OffscreenEmote();
                    PlanetManager.getLevel().area.map.AddChild(crewTohire[i].offScreenEmote);
                }
                FXObject levelup = new FXObject();
                levelup.callLevelUpEffect();
                crewTohire[i].AddChild(levelup);
                SpecialFX.runSpecialEffect(levelup);
            }
            // Indexes and captain flags are refreshed, and the queue is emptied so each hire is
            // added only once.
            updateIndexesAndCaptains();
            clearCrewTohire();
        }
        List<Crewmen> toRemove = null;
        inspires = false;
        for (int x = 0; x < crew.Count; x++)
        {
            if (crew[x].Inspires())
            {
                inspires = true;
            }
            // Holding V fades crew to 0.2 alpha and stores the old alpha; releasing V restores it.
            // prevAlpha 0 means nothing is stored. Example: alpha 1 gives prevAlpha 1 and alpha
            // 0.2, then on release alpha 1 and prevAlpha 0.
            if (Input.GetKey(KeyCode.V))
            {
                if (crew[x].alpha > 0.2f)
                {
                    crew[x].prevAlpha = crew[x].alpha;
                    crew[x].alpha = 0.2f;
                }
            }
            else
            {
                if (crew[x].prevAlpha != 0)
                {
                    crew[x].alpha = crew[x].prevAlpha;
                    crew[x].prevAlpha = 0;
                }
            }
            if (!crew[x].isCrewman)
            {
                crew[x].isCrewman = true;
            }
            if (!TutorialManager.TutorialComplete())
            {
                // Up to tutorial level 8 the captain and the last crewman cannot stay at zero
                // health: they are put back to 1.
                if (TutorialManager.TutorialLevel() <= 8)
                {
                    if (x == 0 || x == crew.Count - 1)
                    {
                        if (crew[x].getHealth() <= 0)
                        {
                            crew[x].setHealth(1);
                        }
                    }
                }
            }
            // On a planet, crew of other ships skip the rest of this pass, including the
            // hasMoveCommand reset at its end.
            if (onPlanet && crew[x].getCurrentShipIndex() != 0)
            {
                continue;
            }
            if (!onPlanet && crew[x].Arsonist() && crew[x].itemToUse == string.Empty)
            {
                // Out-of-combat arsonists with no task start fires rarely: rolls 51..99 (49%) and
                // then a 1-in-10000 roll, checked every frame, add a fire to their room.
                int fireChance = UnityEngine.Random.Range(0, 100);
                if (fireChance > 50)
                {
                    fireChance = UnityEngine.Random.Range(0, 10000);
                    if (fireChance == 3)
                    {
                        crew[x].happy();
                        ShipManager.getShipByIndex(crew[x].getCurrentShipIndex()).addFireToRoom(ShipManager.getShipByIndex(crew[x].getCurrentShipIndex()).getSpecificRoom(crew[x].roomNumber()));
                    }
                }
            }
            if (onPlanet)
            {
                // On a planet needs are paused, so handleAI skips the needs search for these crew.
                if (!crew[x].pauseNeeds)
                {
                    crew[x].pauseNeeds = true;
                }
            }
            // Drops this crewman's position from the selection if it has been deselected. The
            // break is required because the list is changed during the foreach.
            foreach (int i in selectedCrewmenIndexes)
            {
                if (!crew[x].isSelected && x == i)
                {
                    this.selectedCrewmenIndexes.Remove(i);
                    break;
                }
            }
            if (!crew[x].isDead())
            {
                if (!ShipMenu.active() && !PUtrade.active() && !CommunicationsScreen.active() && ShipManager.getCurrentlyVisibleShip() == ShipManager.getShipByIndex(crew[x].getCurrentShipIndex()))
                {
                    //Check for any hovering:
                    if (onPlanet)
                    {
                        if (!PlanetUI.inventoryUP())
                        {
                            HoverInfoManager.checkIfHovering(crew[x]);
                        }
                    }
                    else if (UIManager.GetInstance().inMain == true)
                    {
                        HoverInfoManager.checkIfHovering(crew[x]);
                    }
                }
                //Update the position and setup:
                crew[x].update();
                ShipManager.checkRoomNoForCrew(crew[x]);

                //Gather tactical bonus:
                if (crew[x].TacticalBonus() > 0)
                {
                    damageMod += crew[x].TacticalBonus();
                }

                if (crew[x].getHealth() > 0)
                {
                    //Handle Pathing:
                    if (!PauseManager.tacticalPause)
                    {
                        // Routing waits while an elevator ride is running or while knockX is at or
                        // above runSpeed. needsPath stays true so it is tried again on a later
                        // frame.
                        if (crew[x].needsPath)
                        {
                            if (crew[x].elevatorStatus == 0)
                            {
                                if (crew[x].knockX < crew[x].runSpeed)
                                {
                                    crew[x].needsPath = false;
                                    //Generate path if they have just been given a move command:
                                    this.generatePath(crew[x]);
                                }
                            }
                        }

                        //Check if a crewman has arrived at the goal of their path:
                        if (crew[x].elevatorStatus == 0)
                        {
                            // Arrival handling aboard ship. The reached point is removed; if none
                            // remain the crewman stops. Otherwise the middle point was an
                            // elevator, so the crewman replans to the final point and checks
                            // whether it is standing on another elevator.
                            if (crew[x].checckIfAtEndLocation())
                            {//arrived
                                if (!onPlanet || crew[x].container == ShipManager.getShipByIndex(crew[x].getCurrentShipIndex()).map)
                                {
                                    crew[x].removePathPointAtIndex(0);
                                    if (crew[x].getPathCount() <= 0)
                                    {
                                        crew[x].stopAll();
                                    }
                                    else//after elevator operation
                                    {
                                        Vector2 lastPoint = crew[x].getPathVectFromIndex(crew[x].getPathCount() - 1);
                                        crew[x].clearPath();
                                        crew[x].addPathPoint(lastPoint);
                                        crew[x].needsPath = true;
                                        checkForExtraElevatorUse(crew[x], ShipManager.getShipByIndex(crew[x].getCurrentShipIndex()));
                                    }

                                }
                            }
                        }
                    }

                    handleAI(crew[x]);
                    // This id keeps a draw order of at most 4 and wanders every frame, in addition
                    // to the normal AI.
                    if (crew[x].id == "internetjanitor")
                    {
                        if (crew[x].sortZ > 4)
                        {
                            crew[x].sortZ = 4;
                        }
                        crew[x].handleWandering();
                    }

                    if (onPlanet)
                    {
                        PlanetEnemyManager.CheckIfTargetingEnemy(crew[x]);
                    }

                    checkForInteractableClick(crew[x]);

                    if (!PauseManager.tacticalPause)
                    {
                        checkForElevatorUse(crew[x]);
                    }

                    //Check the mouse for move commands:
                    checkCrewmanForMove(crew[x]);

                    //Handle moving pathing:
                    if (!PauseManager.tacticalPause)
                    {
                        handleMovementAI(crew[x]);

                        handlePlanetMechanics(crew[x]);
                    }


                    //Add to crew count:
                    Ship ship = ShipManager.getShipByIndex(crew[x].getCurrentShipIndex());
                    if (ship != null)
                    {
                        ship.crewCount++;
                    }

                    if (!avoidDeclick)
                    {
                        checkForCrewSelect(crew[x]);
                    }

                    if (!PauseManager.tacticalPause)
                    {
                        //Handle physics:
                        crew[x].applyKnockBack();
                        // Cleared before the collision passes, so the wall test further down sees
                        // only this frame's result.
                        crew[x].AIencounteredwall = false;
                        handleCOllisions(crew[x]);
                        handleCOllisions(crew[x]);
                        handleDoors(crew[x]);
                        handleFiresAndLeakDamage(crew[x]);
                        handleUsingFiresAndLeaks(crew[x]);
                        handleUsingStations(crew[x]);

                        // Commits the desired position once knockback, collisions, doors, hazards
                        // and station handling have all adjusted it.
                        crew[x].SetAtDesiredPosition();

                        if (onPlanet)
                        {
                            // Planet fix for a crewman pushed into a wall while changing tiles. If
                            // an obstacle tile sits just above the new tile (+1 x, +16 y), inside
                            // the crewman's box and within 15 px horizontally, the crewman is put
                            // back on the previous tile and its orders are rebuilt.
                            if (crew[x].currentTile != null && crew[x].prevTile != null && crew[x].currentTile != crew[x].prevTile)
                            {
                                if (crew[x].AIencounteredwall)
                                {
                                    //This is here to prevent an AI bug:
                                    Vector2 checker = crew[x].currentTile.GetPosition();
                                    checker.x += 1;
                                    checker.y += 16;
                                    TMXTile test = PlanetManager.getLevel().area.map.getATileFromVector2(checker, PlanetManager.getLevel().area.obstacles);
                                    if (test != null)
                                    {
                                        if (crew[x].boundingBox().Contains(checker) && Mathf.Abs(crew[x].currentTile.x - crew[x].desiredPosition.x) < 15)
                                        {
                                            crew[x].setTotallyAtPosition(crew[x].prevTile.GetPosition());
                                            // Puts the crewman's bottom 1 px above the previous
                                            // tile's top. Example: tile y 100 and height 16 with a
                                            // crewman of height 32 gives y = 100 + 8 + 1 + 16 =
                                            // 125.
                                            crew[x].y = crew[x].prevTile.y + (crew[x].prevTile.height / 2) + 1 + (crew[x].height / 2);
                                            crew[x].desiredPosition.y = crew[x].y;
                                            crew[x].currentTile = crew[x].prevTile;
                                            string item = crew[x].itemToUse;
                                            Vector2 goToPoint = Vector2.zero;
                                            bool ho = crew[x].goAndHarvest;
                                            bool ph = crew[x].previousWasHarvest;
                                            bool gu = crew[x].guard;
                                            // wasReset is read by generatePlanetPath, which skips
                                            // A* while it is set and the crewman has hit a wall.
                                            crew[x].wasReset = true;
                                            bool pg = crew[x].previousWasGuard;
                                            bool i = crew[x].inUse;
                                            bool atk = crew[x].isAttacking;
                                            if (crew[x].getPath().Count > 0)
                                            {
                                                goToPoint = crew[x].getPathVectFromIndex(crew[x].getPathCount() - 1);
                                            }
                                            // The route is rebuilt toward the last path point
                                            // raised by 8. The task flags saved above are put back
                                            // after the clear calls wipe them.
                                            goToPoint.y += 8;
                                            crew[x].stopAll();
                                            crew[x].clearUsing();
                                            crew[x].TotalClearPath();
                                            crew[x].clearTempSprites();
                                            if (crew[x].pathsprite != null)
                                            {
                                                crew[x].pathsprite.RemoveFromContainer();
                                                crew[x].pathsprite = null;
                                            }
                                            crew[x].itemToUse = item;
                                            if (goToPoint != Vector2.zero)
                                            {
                                                crew[x].addPathPoint(goToPoint);
                                                crew[x].needsPath = true;
                                            }
                                            crew[x].goAndHarvest = ho;
                                            crew[x].previousWasHarvest = ph;
                                            crew[x].guard = gu;
                                            crew[x].previousWasGuard = pg;
                                            crew[x].inUse = i;
                                            crew[x].isAttacking = atk;
                                        }
                                    }
                                }
                            }
                        }

                        // Boarding lock set to 2 by HandleBoardingShip. While it is positive the
                        // crewman is held still, and it drops by 0.2*modspeed*deltaTime, so it
                        // lasts about 10 scaled seconds.
                        if (crew[x].boarded > 0)
                        {
                            crew[x].stopAll();
                            crew[x].clearPath();
                            crew[x].boarded -= (0.2f) * SettingsManager.modspeed * Time.deltaTime;
                        }


                        //check for death
                        if (onPlanet && crew[x].y < -100 && crew[x].container == PlanetManager.getLevel().area.map)
                        {
                            crew[x].setHealth(0);
                            if (PlanetManager.getLevel().area.saveString == "gadaad")
                            {
                                TextAlertManager.newSingleStringAlert(crew[x].firstName + " " + crew[x].lastName + " has drowned");
                            }
                        }

                        HandlePops(crew[x]);
                        //If the crewman is selected, then they are still alive.
                        if (crew[x].isSelected)
                        {
                            // If no positions are selected at all, a stray isSelected flag is
                            // cleared.
                            if (selectedCrewmenIndexes.Count <= 0)
                            {
                                crew[x].isSelected = false;
                            }
                        }
                    }
                }
                else
                {
                    // A downed crewman gets one survival roll, unless it quit. rolledForLife stops
                    // repeats. Example: chanceToSurvive 20 means rolls 0..19 out of 0..99 survive
                    // (20%), and health is set back to 1.
                    if (crew[x].itemToUse != "quit" && !crew[x].rolledForLife)
                    {
                        crew[x].rolledForLife = true;
                        int roll = UnityEngine.Random.Range(0, 100);
                        if (roll < crew[x].chanceToSurvive())
                        {

                            crew[x].setOriginalHealth(1);

                            if (!onPlanet)
                            {
                                TextAlertManager.newSingleStringAlert(crew[x].firstName + " " + crew[x].lastName + " miraculously lived");
                            }
                            else
                            {
                                TextAlertManager.newHUDdetailstring(crew[x].firstName + " " + crew[x].lastName + " miraculously lived");
                            }
                        }
                    }
                    else if (!crew[x].deathGasp)
                    {
                        crew[x].deathGasp = true;
                        FXObject deadguy = new FXObject();
                        deadguy.callDeathGasp();
                        deadguy.y = -(crew[x].height / 2) + (deadguy.getHeight() / 2);
                        crew[x].AddChild(deadguy);
                        SpecialFX.runSpecialEffect(deadguy);
                    }
                    // Downed crew still collide, keep their emote up to date and animate.
                    if (!PauseManager.tacticalPause)
                    {
                        if (crew[x].offScreenEmote != null)
                        {
                            if (onPlanet)
                            {
                                if (crew[x].container == PlanetManager.getLevel().area.map)
                                {
                                    crew[x].offScreenEmote.showDead();
                                }
                            }
                            handleCOllisions(crew[x]);
                            if (crew[x].offScreenEmote != null && onPlanet)
                            {
                                crew[x].offScreenEmote.update(PlanetManager.getLevel().prevCameraPos, crew[x].GetPosition());
                            }
                            crew[x].SetAtDesiredPosition();
                            crew[x].animate();
                        }
                    }
                    if (crew[x].getHealth() <= 0)
                    {
                        // deadanim runs until isDead reports true. From then on the crewman goes
                        // to the removal branch below.
                        if (!crew[x].isDead())
                        {
                            crew[x].isFighting = false;
                            if (!crew[x].isSingleSprite)
                            {
                                if (crew[x].head.y != 0)
                                {
                                    crew[x].resetYAnimValues();
                                }
                            }
                            crew[x].deadanim();
                        }
                    }
                }
            }
            else
            {
                // Dead crew are only queued here and taken out after the loop, because the loop is
                // indexing crew.
                if (toRemove == null)
                {
                    toRemove = new List<Crewmen>();
                }
                if (crew[x].itemToUse != String.Empty)
                {

                    Stations s = ShipManager.getShipByIndex(crew[x].getCurrentShipIndex()).GetStationById(crew[x].itemToUse);
                    if (s != null)
                    {
                        s.clearUser();
                    }
                }
                toRemove.Add(crew[x]);
                crew[x].target = null;
                // Crew who quit, and deaths during combat, are left out of the death notice.
                if (crew[x].itemToUse != "quit" && !CombatManager.inCombat)
                {
                    if (namesDown == null)
                    {
                        namesDown = new List<string>();
                    }
                    namesDown.Add(crew[x].firstName + " " + crew[x].lastName);
                }
                if (onPlanet)
                {
                    if (crew[x].shield != null)
                    {
                        crew[x].shield.Clear();
                    }

                    PlanetManager.getInstance().deadIds.Add(crew[x].id);
                    if (crew[x].itemToUse != "quit")
                    {
                        // On a planet, a crewman who died rather than quit leaves a grave. It is
                        // placed on the nearest ground tile, raised by its own height, snapped to
                        // the grid, and labelled with the first name and any last name.
                        Grave g = new Grave();
                        g.setSprite(crew[x].graveString);
                        Vector2 cc = PlanetManager.getLevel().area.map.getClosestGroundTileToClick(crew[x].GetPosition(), PlanetManager.getLevel().area.obstacles);
                        g.SetPosition(cc);
                        g.y += g.height;
                        PlanetManager.getLevel().area.SnapFContainerToTile(g);
                        PlanetManager.getLevel().area.map.AddChild(g);
                        g.sortZ = 2;

                        g.hoverInfo = crew[x].firstName;

                        if (crew[x].lastName != null && crew[x].lastName != " " && crew[x].lastName != string.Empty)
                        {
                            g.hoverInfo = g.hoverInfo + " " + crew[x].lastName;
                        }                

                        if (graves == null)
                        {
                            graves = new List<Grave>();
                        }

                        graves.Add(g);

                        if (crew[x].container != null)
                        {
                            // A crewman that explodes on a planet deals 3 damage and knockback 5
                            // to every crewman within 64 units in the same container. In space the
                            // same blast happens in the removal loop instead.
                            if (crew[x].Explodes())
                            {
                                FXObject explosion = new FXObject();
                                explosion.callHugeExplode();
                                explosion.SetPosition(crew[x].GetPosition());
                                crew[x].container.AddChild(explosion);
                                SpecialFX.runSpecialEffect(explosion);

                                CRSoundManager.playSoundEffect("explode");

                                foreach (Crewmen cr in crew)
                                {
                                    if (cr.container == crew[x].container)
                                    {
                                        if (Vector2.Distance(crew[x].GetPosition(), cr.GetPosition()) < 64)
                                        {
                                            cr.gotHit(3, new Vector2(crew[x].x, cr.y - 16));
                                            cr.addKnockBack(new Vector2(crew[x].x, cr.y - 16), 5);
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                else
                {
                    // Off a planet, the dead crewman's pet is detached and its shield cleared.
                    if (crew[x].pet != null)
                    {
                        crew[x].pet.RemoveAllChildren();//Added for issue with pets hanging around.
                        crew[x].pet.RemoveFromContainer();
                    }
                    if (crew[x].shield != null)
                    {
                        crew[x].shield.Clear();
                    }
                }
            }
            // Reset at the end of every pass, so the next frame can take a new right-click move
            // order.
            crew[x].hasMoveCommand = false;
        }
        //Handles moving and selecting the crewmembers:
        if (Input.GetMouseButtonUp(0))
        {
            // Mouse release ends any drag. In space combat a box that made it onto the map is also
            // checked for ship selection, and then the box is discarded.
            if (this.selector != null)
            {
                if (!onPlanet)
                {
                    if (CombatManager.inCombat)
                    {
                        if (selector.container != null)
                        {
                            CRobject field = CombatManager.getAndAddField();
                            CombatManager.CheckForShipSelectsion(selector);
                        }
                    }
                }


                this.selector.clear();
                this.selector = null;
            }

            // The drag countdown is reset on every left release, so the next press waits the full
            // delay again.
            selectorCounter = selectorCounterOG;
        }
        avoidDeclick = false;
        //Check if nay crewmembers have died:
        if (toRemove != null && toRemove.Count > 0)
        {
            foreach (Crewmen c in toRemove)
            {
                c.TotalClearPath();
                if (c.isSelected)
                {
                    // The crewman's position is looked up before crew.Remove below. Afterward
                    // IndexOf would return -1, and Remove(int) here removes by value.
                    this.selectedCrewmenIndexes.Remove(this.crew.IndexOf(c));
                }
                if (c.offScreenEmote != null)
                {
                    c.offScreenEmote.RemoveAllChildren();
                    c.offScreenEmote.RemoveFromContainer();
                }
                c.clearBullets();
                crew.Remove(c);
                if (!onPlanet)
                {
                    // In space, an exploding crewman that did not quit hurts nearby crew in its
                    // container, just like the planet case.
                    if (c.Explodes())
                    {
                        if (c.itemToUse != "quit")
                        {
                            if (c.container != null)
                            {
                                FXObject explosion = new FXObject();
                                explosion.callHugeExplode();
                                explosion.SetPosition(c.GetPosition());
                                c.container.AddChild(explosion);
                                SpecialFX.runSpecialEffect(explosion);
                                CRSoundManager.playSoundEffect("explode");

                                foreach (Crewmen cr in crew)
                                {
                                    if (cr.container == c.container)
                                    {
                                        if (Vector2.Distance(c.GetPosition(), cr.GetPosition()) < 64)
                                        {
                                            cr.gotHit(3, new Vector2(c.x, cr.y - 16));
                                            cr.addKnockBack(new Vector2(c.x, cr.y - 16), 5);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                c.RemoveAllChildren();
                c.RemoveFromContainer();
            }
            toRemove.Clear();
            // Icons are redrawn so whoever is now first shows the captain icon.
            CrewmenManager.sortAllCrewmenIcons();
        }

        //Notify player of crew deaths:
        if (namesDown != null)
        {
            // Joins the names with commas and puts "and" before the last one. Example: [A, B]
            // gives "A, and B have died. Honor to the fallen."; [A] gives "A has died. Honor to
            // the fallen."
            String output = string.Empty;
            for (int i = 0; i < namesDown.Count; i++)
            {
                if (namesDown.Count > 1 && i == namesDown.Count - 1)
                {
                    output += "and ";
                }
                output += namesDown[i];
                if (i < namesDown.Count - 1)
                {
                    output += ", ";
                }
            }
            if (namesDown.Count == 1)
            {
                output += " has";
            }
            else
            {
                output += " have";
            }
            output += " died. Honor to the fallen.";

            // The event dialog appears only after tutorial level 8. On a planet it goes through
            // EventsManager, and in space through the UI manager.
            if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8)
            {
                CRevent _event = new CRevent();
                _event.isTextEvent = true;
                _event.eventTitle = "Dead Crew";
                _event.numberOfOptions = 1;
                _event.eventText = output + " (Click anywhere to continue)";
                _event.option1 = "Understood.";
                _event.isLeave = true;
                _event.DeadSound();


                _event.leaveOPtion = 1;
                _event.eventAnimation = "dead";

                if (onPlanet)
                {
                    EventsManager.setEvent(_event);
                    PUevent.pleaseDispay = true;
                }
                else
                {
                    if (!SpaceManager.dead) //dirty hack to avoid having overlap with death GUI
                    {
                        UIManager.GetInstance().displayEventGUIManual(_event);
                    }
                }
            }
            // Every surviving crewman reacts. Those who do not like death become sad, with a
            // 1-in-1000 chance to gain Likes_Death. Those who do become happy and are healed to
            // full.
            foreach (Crewmen crewman in CrewmenManager.getAllCrewmen())
            {
                if (!crewman.likesDeath())
                {
                    crewman.sad();

                    int luckyNual = UnityEngine.Random.Range(0, 1000);
                    if (luckyNual == 500)
                    {
                        crewman.addTrait(new Likes_Death());
                    }
                }
                else
                {
                    crewman.happy();
                    crewman.setHealth(crewman.GetHpOriginal());
                    FXObject healeffecttwo = new FXObject();
                    healeffecttwo.callHealEffect();
                    crewman.AddChild(healeffecttwo);
                    SpecialFX.runSpecialEffect(healeffecttwo);
                }
            }
        }
        searchedNeeds = false; // We've now officially searched everyone's needs.
    }

    //Adds a crewman to the list of currently available crewmen.
    public static void AddCrewmenToList(Crewmen c)
    {
        instance.crew.Add(c);
    }

    /// <summary>
    /// Only takes the crewman out of the list. Its display object and any stored selection position
    /// are untouched.
    /// </summary>
    public static void RemoveCrewman(Crewmen C)
    {
        instance.crew.Remove(C);
    }

    public static void ClearList()
    {
        instance.crew.Clear();
    }
    //Handles the logic of repairing a fire or plugging a leak in an AI crewmember:
    private void handleUsingFiresAndLeaks(Crewmen crewman)
    {
        Ship ship = ShipManager.getShipByIndex(crewman.getCurrentShipIndex());
        if (ship.fires != null && ship.fires.Count > 0)
        {
            for (int i = 0; i < ship.fires.Count; i++)
            {
                if (crewman.inUse)
                {
                    if (crewman.itemToUse != null)
                    {
                        if (crewman.itemToUse == ship.fires[i].id && ship.fires[i].user == crewman.id)
                        {
                            //Increment the repair bar until complete:
                            if (ship.fires[i].isBeingRepaired)
                            {
                                float eng = ship.engAMT;
                                // Fire repair per frame, not scaled by deltaTime: engAMT + 0.25 +
                                // 0.075 per repair level + repair mod + fire mod. Example: engAMT
                                // 0, level 2, mods 0 gives 0.4 per frame.
                                ship.fires[i].repair(eng + (0.25f) + (crewman.getRepairLevel() * 0.075f) + crewman.getRepairMod() + crewman.FireRepMod());
                            }
                            //We need to check if the repair has put the item into the "done" state.
                            //We could use conditional checks to see if we need to clear the AI, but this
                            //code can trigger when the item is at 99.5% "done", not explicitly done.
                            //This approach is cleaner as it explicitly checks state.
                            checkIfDoneWithRepairable(crewman, ship.fires[i]);
                            if (ship.fires[i].done == true)
                            {
                                crewman.clearUsing();
                            }
                            // A trait roll happens once the crewman has let go of the fire, such
                            // as after it is put out.
                            if (crewman.itemToUse != ship.fires[i].id)
                            {
                                int luck = UnityEngine.Random.Range(0, 1000);
                                if (luck == 1986)
                                {
                                    crewman.addTrait(new Trait_firefighter());
                                }
                                else if (luck == 666)
                                {
                                    crewman.addTrait(new Trait_Arsonist());
                                }
                            }
                        }
                    }
                }
                // A claim on a fire the crewman no longer targets is released, so another crewman
                // can take it.
                if (crewman.itemToUse != ship.fires[i].id)
                {
                    if (ship.fires[i].user == crewman.id)
                    {
                        ship.fires[i].clearUser();
                    }
                }
                // Repair starts when a crewman heading to this fire, and not yet busy, has the
                // fire's position inside its box. The fire is free and is then claimed.
                if (crewman.itemToUse == ship.fires[i].id && crewman.isUsingStation && !crewman.inUse && !ship.fires[i].inUse)
                {
                    if (crewman.boundingBox().Contains(ship.fires[i].GetPosition()))
                    {
                        //Trigger the crewmember to move to the item and
                        //then use the item:
                        crewman.stopAll();
                        crewman.desiredPosition.x = ship.fires[i].x;
                        ship.fires[i].inUse = true;
                        crewman.inUse = true;
                        ship.fires[i].user = crewman.id;
                        CRSoundManager.playSoundEffect("repair");
                        ship.fires[i].isBeingRepaired = true;
                    }
                }
            }
        }


        if (ship.leaks != null && ship.leaks.Count > 0)
        {
            for (int i = 0; i < ship.leaks.Count; i++)
            {
                if (crewman.inUse)
                {
                    if (crewman.itemToUse != null)
                    {
                        if (crewman.itemToUse == ship.leaks[i].id && ship.leaks[i].user == crewman.id)
                        {
                            //Increment the repair bar until complete:
                            if (ship.leaks[i].isBeingRepaired)
                            {
                                float eng = ship.engAMT;
                                // Leak repair per frame: engAMT + 0.125 + 0.05 per repair level +
                                // repair mod. Example: engAMT 0, level 2 gives 0.225.
                                ship.leaks[i].repair(eng + (0.125f) + (crewman.getRepairLevel() * 0.05f) + crewman.getRepairMod());
                            }

                            //We need to check if the repair has put the item into the "done" state.
                            //We could use conditional checks to see if we need to clear the AI, but this
                            //code can trigger when the item is at 99.5% "done", not explicitly done.
                            //This approach is cleaner as it explicitly checks state.
                            checkIfDoneWithRepairable(crewman, ship.leaks[i]);
                            if (ship.leaks[i].done == true)
                            {
                                crewman.clearUsing();
                            }
                            // In tutorial level 8, the guide arrows are cleared once the crewman
                            // has let go of the leak.
                            if (!TutorialManager.TutorialComplete())
                            {
                                if (TutorialManager.TutorialLevel() == 8)
                                {
                                    if (crewman.itemToUse != ship.leaks[i].id)
                                    {
                                        TutorialManager.ClearArrows();
                                    }
                                }
                            }
                        }
                    }
                }
                if (crewman.itemToUse != ship.leaks[i].id)
                {
                    if (ship.leaks[i].user == crewman.id)
                    {
                        ship.leaks[i].clearUser();
                    }
                }
                if (crewman.itemToUse == ship.leaks[i].id && crewman.isUsingStation && !crewman.inUse && !ship.leaks[i].inUse)
                {
                    if (crewman.boundingBox().Contains(ship.leaks[i].GetPosition()))
                    {
                        //Trigger the crewmember to move to the item and
                        //then use the item:
                        crewman.stopAll();
                        crewman.desiredPosition.x = ship.leaks[i].x;
                        ship.leaks[i].inUse = true;
                        crewman.inUse = true;
                        ship.leaks[i].user = crewman.id;
                        crewman.itemToUse = ship.leaks[i].id;
                        CRSoundManager.playSoundEffect("repair");
                        ship.leaks[i].isBeingRepaired = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only selected crew on a landed planet act here, and only for ship 0. A crewman on the planet
    /// map and touching the ship gets the board cursor over a ship tile, and a right click moves it
    /// into the ship. A crewman already aboard gets the disembark cursor when the mouse is off the
    /// ship.
    /// </summary>
    private void HandleBoardingShip(Crewmen cc)
    {
        //Handle crew re-boarding ship implementation
        if (cc.isSelected)
        {
            Ship ship = PlanetManager.getship();
            if (cc.container == PlanetManager.getLevel().area.map)
            {
                if (RXRectExtensions.CheckIntersect(ship.ADJboundingBox(), cc.boundingBox()))
                {
                    for (int i = 0; i < ship.background.tiles.Count; i++)
                    {
                        if (ship.background.tiles[i].boundingBox().Contains(ship.background.tiles[i].container.GetLocalMousePosition()))
                        {
                            // The spot under the mouse is converted into planet coordinates. A
                            // planet obstacle or background tile there cancels boarding.
                            Vector2 point = PlanetManager.getLevel().area.map.OtherToLocal(ship.map, ship.map.GetLocalMousePosition());
                            //Check for walls or floors in the spot that they're moving to:
                            if (PlanetManager.getLevel().area.map.getATileFromVector2(point, PlanetManager.getLevel().area.obstacles) != null ||
                                PlanetManager.getLevel().area.map.getATileFromVector2(point, PlanetManager.getLevel().area.background) != null)
                            {
                                return;
                            }

                            float shifty = Mathf.Abs(point.y - cc.y);
                            float shiftx = Mathf.Abs(point.x - cc.x);
                            if (!TutorialManager.TutorialComplete())
                            {
                                if (TutorialManager.TutorialLevel() <= 2)
                                {
                                    if (StatsAndModiferManager.getPlanetZoneLevel("Sakari") < 5)
                                    {
                                        shiftx = 100;
                                    }
                                }
                            }
                            MouseManager.boardCursor();
                            if (Input.GetMouseButtonUp(1))
                            {
                                // The entry x is the crewman's position in ship-map coordinates.
                                // If that falls outside the map (below 0 or past mapWidth - 16),
                                // the hovered tile's x is used instead, and 8 is added in either
                                // case.
                                float towardShip = ship.map.OtherToLocal(cc.container, cc.GetPosition()).x;
                                if (towardShip > ship.map.mapWidth - 16 || towardShip < 0)
                                {
                                    towardShip = ship.background.tiles[i].x;
                                }
                                towardShip += 8;
                                Vector2 snap = new Vector2(towardShip, ship.map.GetLocalMousePosition().y);
                                snap.y += 16;
                                // Snaps to the closest ground tile under the mouse height (+16). A
                                // zero result means no tile was found, so boarding is abandoned.
                                Vector2 snapcrew = ship.map.getClosestGroundTileToClick(snap, ship.obstacles);
                                if (snapcrew == Vector2.zero)
                                {

                                    return;
                                }
                                cc.target = null;
                                snapcrew.x += 8;
                                snapcrew.y += 16;
                                // If the snapped spot has no ship background tile, the crewman
                                // enters at its current height (converted to ship space, +16) and
                                // the computed x.
                                if (ship.map.getATileFromVector2(snapcrew, ship.background) == null)
                                {
                                    snapcrew = ship.map.OtherToLocal(cc.container, cc.GetPosition());
                                    snapcrew.x = towardShip;
                                    snapcrew.y += 16;
                                }
                                cc.RemoveFromContainer();
                                cc.setTotallyAtPosition(new Vector2(snapcrew.x, snapcrew.y));
                                ship.map.AddChild(cc);
                                cc.clearOptions();
                                bool hasparent = false;
                                // Fallback: if the crewman's box overlaps no ship background tile
                                // after entering, it is placed on the hovered tile.
                                for (int z = 0; z < ship.background.tiles.Count; z++)
                                {
                                    if (RXRectExtensions.CheckIntersect(ship.background.tiles[z].boundingBox(), cc.boundingBox()))
                                    {
                                        hasparent = true;
                                    }
                                }
                                if (hasparent == false)
                                {
                                    cc.setTotallyAtPosition(ship.background.tiles[i].GetPosition()); //Failsafe
                                }
                                if (cc.boardResponse != null && UnityEngine.Random.Range(0, 100) >= 95)
                                {
                                    cc.newMessage(cc.boardResponse);
                                }
                                // Boarding refills a partly empty gun and announces it.
                                if (cc.getGun() != null && cc.getGun().currentAmmo < cc.getGun().maxAmmo)
                                {
                                    cc.getGun().currentAmmo = cc.getGun().maxAmmo;
                                    CRSoundManager.playSoundEffect("weapon_reload");
                                    TextFX reload = new TextFX("Reloaded", Vector2.zero, HexToColor(DBblack()));
                                    cc.AddChild(reload);
                                    SpecialFX.runTextEffect(reload);
                                    TextAlertManager.newHUDdetailstring(cc.firstName + " " + cc.lastName + " reloaded their weapon");
                                }
                                if (cc.offScreenEmote != null)
                                {
                                    cc.offScreenEmote.RemoveFromContainer();
                                }
                                cc.clearAI();
                                cc.clearUsing();
                                cc.clearPath();
                                cc.clearTempSprites();
                                cc.moveForward = false;
                                cc.moveBackward = false;
                                cc.TotalClearPath();
                                cc.needsPath = false;
                                cc.stopAll();
                                cc.GetSelector().ShowSelector();
                                // Starts the boarding lock that instanceUpdate counts down and
                                // that checkCrewmanForMove respects.
                                cc.boarded = 2;
                                MouseManager.registerRightUsed();
                                if (!TutorialManager.TutorialComplete())
                                {
                                    if (TutorialManager.GetArrowCount() > 0)
                                    {
                                        if (TutorialManager.GetArrows()[0].container == ship)
                                        {
                                            TutorialManager.ClearArrows();
                                        }
                                    }
                                }
                                cc.clearTempSprites();
                                if (cc.id == "internetjanitor")
                                {
                                    cc.canBeClicked = false;
                                }
                            }
                            break;
                        }
                    }
                }

            }
            else
            {
                bool right = true;
                // The disembark cursor appears only after landing, not during take-off, not over
                // planet UI, and not while the mouse is over a ship tile.
                if (PlanetManager.getInstance().takeOff || !PlanetManager.getInstance().landed)
                {
                    right = false;
                }
                if (!PlanetUI.isHoveringUI() && right)
                {
                    for (int i = 0; i < ship.background.tiles.Count; i++)
                    {
                        if (ship.background.tiles[i].boundingBox().Contains(ship.background.tiles[i].container.GetLocalMousePosition()))
                        {
                            right = false;
                            i = 100000;
                            break;
                        }
                    }
                }
                else
                {
                    right = false;
                }
                if (right)
                {
                    MouseManager.disembarkCursor();
                }
            }
        }
    }

    //Controls crew harvest AI:
    private void HandleGatherAI(Crewmen player)
    {
        if (player.goAndHarvest)
        {
            if (player.items != null && player.items.Count >= player.maxItems)
            {
                if (player.getPathCount() >= 0 && player.itemToUse != "ship")
                {
                    player.clearPath();
                    player.stopAll();
                    player.clearUsing();
                    player.itemToUse = "ship";
                    player.addPathPoint(PlanetManager.getLevel().area.dropPoint);
                    player.needsPath = true;
                }
            }
        }

        if (player.needsPath || player.getPathCount() > 0)
        {

        }
        else
        {
            if (player.needsSearch > 0)
            {
                player.needsSearch -= (0.1f) * SettingsManager.modspeed * Time.deltaTime;
            }
            // A search needs all of these: timer finished, not at a station, harvesting, not
            // moving, no current item, not attacking, not busy, and not already queued for A*.
            if (player.needsSearch <= 0 && !player.isUsingStation && player.goAndHarvest && !player.isMoving && player.itemToUse == String.Empty && !player.isAttacking && !player.inUse && player.itemToUse != "ship" && !AStar.isPlayerInList(player))
            {
                player.needsSearch = 1;
                if (player.items != null && player.items.Count >= player.maxItems && player.getPathCount() <= 0)
                {
                    if (!AStar.isPlayerInList(player))
                    {
                        player.clearPath();
                        player.itemToUse = "ship";
                        player.clearTempSprites();
                        player.addPathPoint(PlanetManager.getLevel().area.dropPoint);
                        player.needsPath = true;
                    }
                }
                else if (player.itemToUse != "ship")
                {
                    bool cont = true;
                    // With no resources left on the level, harvesting stops with a message.
                    if (PlanetManager.getLevel().getAllResources().Count <= 0)
                    {
                        cont = false;
                        player.clearAI();
                        player.previousWasHarvest = false;
                        player.newMessage("No more resources");
                    }
                    if (cont)
                    {
                        float shortestDist = 1e15F;
                        int index = 999;
                        for (int i = 0; i < PlanetManager.getLevel().getAllResources().Count; i++)
                        {
                            if (PlanetManager.getLevel().getAllResources()[i].unreachable)
                            {
                                continue;
                            }
                            // Resources more than 4 tiles away by this distance measure are marked
                            // unreachable. That flag is never cleared here, so they are skipped on
                            // every later search.
                            if (PlanetManager.getLevel().area.map.getTileDistanceForVector2(PlanetManager.getLevel().getAllResources()[i].GetPosition(), PlanetManager.getLevel().area.obstacles, PlanetManager.getLevel().area.getLadders(), PlanetManager.getLevel().area.getSpecialTiles()) > 4)
                            {
                                //unreachable:
                                PlanetManager.getLevel().getAllResources()[i].unreachable = true;
                            }
                            else
                            {
                                // A node that is not in use is still skipped if any crewman's
                                // itemToUse already names it. Nodes that are in use are skipped
                                // too, since nothing else happens for them.
                                bool resourceIsInUse = false;
                                if (!PlanetManager.getLevel().getAllResources()[i].inUse)
                                {
                                    foreach (Crewmen check in getAllCrewmen())
                                    {
                                        if (check.itemToUse == PlanetManager.getLevel().getAllResources()[i].id)
                                        {
                                            resourceIsInUse = true;
                                            break;
                                        }
                                    }
                                    if (resourceIsInUse)
                                    {
                                        continue;
                                    }
                                    float dist = Vector2.Distance(player.GetPosition(), PlanetManager.getLevel().getAllResources()[i].GetPosition());
                                    Vector2 resPosLocal = PlanetManager.getLevel().getAllResources()[i].GetPosition();
                                    // An obstacle tile 16 units up from the node marks it
                                    // unreachable; otherwise the nearest node by straight distance
                                    // wins.
                                    resPosLocal.y += 16;
                                    if (PlanetManager.getLevel().area.map.getATileFromVector2(resPosLocal, PlanetManager.getLevel().area.obstacles) != null)
                                    {
                                        dist = 1e10F;
                                        PlanetManager.getLevel().getAllResources()[i].unreachable = true;
                                    }
                                    else
                                    {

                                        if (dist < shortestDist)
                                        {
                                            shortestDist = dist;
                                            index = i;
                                        }
                                    }
                                }
                            }
                        }
                        if (index != 999)
                        {
                            player.goAndUseResourceNode(PlanetManager.getLevel().getAllResources()[index]);
                            return;
                        }
                    }
                }
            }
            // Resumes harvesting after an interruption once the crewman is not fighting and not
            // targeting an enemy. Any carried items are dropped off first.
            if (!player.isUsingStation && !player.goAndHarvest)
            {
                if (player.previousWasHarvest && !player.isFighting)
                {
                    if (player.itemToUse != "ship" && PlanetEnemyManager.getEnemyById(player.itemToUse) == null)
                    {
                        player.clearPath();
                        if (player.items != null && player.items.Count > 0)
                        {
                            player.itemToUse = "ship";
                            player.clearTempSprites();
                            player.addPathPoint(PlanetManager.getLevel().area.dropPoint);
                            player.needsPath = true;
                        }
                        player.goAndHarvest = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Planet-only wall test against the level's obstacles; in space it returns false.
    /// </summary>
    public static bool HasWallBetweenPoints(Vector2 a, Vector2 b)
    {
        if(onPlanet)
        {
            if (PlanetManager.getLevel().area.map.hasWallBetweenPoints(new Vector2(a.x, a.y), new Vector2(b.x, b.y), PlanetManager.getLevel().area.obstacles))
            {
                return true;
            }
            return false;
        }
        return false;
    }
    //Handles updates specific to the Planet:
    private void handlePlanetMechanics(Crewmen player)
    {
        //Handle Boarding the ship:
        if (onPlanet && PlanetManager.getInstance().landed)
        {
            if (player.getCurrentShipIndex() == 0)
            {
                HandleBoardingShip(player);
            }
        }
        if (onPlanet && PlanetManager.getLevel().area.map == player.container)
        {
            if (player.offScreenEmote == null)
            {
                player.offScreenEmote = new OffscreenEmote();
                PlanetManager.getLevel().area.map.AddChild(player.offScreenEmote);
            }
            // The search timer counts down by modspeed*deltaTime. When it runs out it is refilled
            // to searchOG and the target is dropped, so an enemy is looked up again from
            // itemToUse.
            player.search -= 1 * SettingsManager.modspeed * Time.deltaTime;
            if (player.search <= 0)
            {
                player.search = player.searchOG;
                player.target = null;
            }
            CRactor enemy = null;
            if (player.target != null)
            {
                enemy = player.target;
            }
            if (enemy == null)
            {
                if (player.itemToUse != String.Empty)
                {
                    if (player.isAttacking)
                    {
                        enemy = PlanetEnemyManager.getEnemyById(player.itemToUse);
                    }
                }
            }
            if (enemy != null)
            {
                // A dead target is discarded and the crewman's current use is cleared.
                if (enemy.getHealth() <= 0)
                {
                    enemy = null;
                    player.clearUsing();
                }
            }
            if (player.isAttacking)
            {
                if (player.getGun() == null)
                {
                    player.swapGun(new Unarmed());
                }
            }
            if (player.offScreenEmote != null)
            {
                player.offScreenEmote.update(new Vector2(-PlanetManager.getLevel().area.map.x, -PlanetManager.getLevel().area.map.y), player.GetPosition());
                // The low-health emote shows below a tenth of original health. Example: max 50
                // shows it under 5.
                if(player.getHealth() < player.GetHpOriginal()/10)
                {
                    player.offScreenEmote.showLowHealth();
                }
            }

            if (player.isAttacking && player.itemToUse != String.Empty)
            {
                if (player.getGun() != null)
                {
                    if (!player.getGun().requiresPunchAnimation)
                    {
                        player.getGun().isVisible = true;
                    }
                }
            }
            // During a tactical pause only the visual updates above run.
            if (PauseManager.tacticalPause)
            {
                return;
            }

            PlanetManager.getLevel().CheckPlayerAgainstHazards(player);

            if (player.goAndHarvest && !player.guard)
            {
                if (player.previousWasGuard)
                {
                    player.previousWasGuard = false;
                }
            }
            HandleGatherAI(player);
            if (player.guard)
            {
                PlanetEnemyManager.checkCrewmaGuardAIagainstEnemies(player);
            }
            // Guard orders come back after an interruption: previousWasGuard with guard off and no
            // attack in progress sets guard again.
            if (!player.guard)
            {
                if (player.previousWasGuard)
                {
                    if (!player.isAttacking)
                    {
                        player.clearAI();
                        player.clearPath();
                        player.clearTempSprites();
                        player.clearUsing();
                        player.guard = true;
                    }
                }
            }

            PlanetEnemyManager.checkPlayersBulletsAgainstEnemies(player);

            player.updateGun(PlanetManager.getLevel().area.map, PlanetManager.getLevel().area.obstacles);

            if (player.isAttacking)
            {
                if (enemy != null)
                {
                    player.target = enemy;
                    //Re-Align player to the enemy:
                    if (!player.AIencounteredwall)
                    {
                        // When level with the enemy (under 32 vertical) and overlapping
                        // horizontally, the crewman steps one width plus 1 to its own side. This
                        // is undone if an obstacle tile sits at the new spot (+1 x, +15 y).
                        if (Mathf.Abs(player.y - enemy.y) < 32)
                        {
                            Vector2 temp = player.desiredPosition;
                            if (Mathf.Abs(player.x - enemy.x) < player.width)
                            {
                                if (player.x > enemy.x)
                                {
                                    player.desiredPosition.x = enemy.x + player.width + 1;
                                }
                                else
                                {
                                    player.desiredPosition.x = enemy.x - player.width - 1;
                                }
                            }
                            if (PlanetManager.getLevel().area.map.getATileFromVector2(new Vector2(player.desiredPosition.x + 1, player.desiredPosition.y + 15 /* offset */), PlanetManager.getLevel().area.obstacles) != null)
                            {
                                player.desiredPosition = temp;
                            }

                        }
                    }
                    if (player.isSelected)
                    {
                        if (enemy.onGround)
                        {
                            enemy.halo.showTarget = true;
                            enemy.halo.CountOnMe();
                        }
                    }
                    if (player.offScreenEmote == null)
                    {
                        player.offScreenEmote = new OffscreenEmote();
                        PlanetManager.getLevel().area.map.AddChild(player.offScreenEmote);
                    }

                    player.offScreenEmote.showAttacking();

                    // For giant enemies the vertical gap is measured to the ground tile under them
                    // (+16), and the aim point is near their lower edge (y - height/2 + 8).
                    float shifty = Mathf.Abs(player.y - enemy.y);
                    if (enemy.isGiant())
                    {
                        Vector2 snap = PlanetManager.getLevel().area.map.getClosestGroundTileToClick(enemy.GetPosition(), PlanetManager.getLevel().area.obstacles);
                        snap.y += 16;
                        shifty = Mathf.Abs(snap.y - player.y);
                    }

                    Vector2 goal = enemy.GetPosition();
                    if (enemy.isGiant())
                    {
                        goal.y = goal.y - (enemy.height / 2) + 8;
                    }

                    // Shooting needs the aim point in gun radius, a vertical gap of at most 16,
                    // and no wall between points 6 below both centres. Otherwise the crewman paths
                    // toward the enemy.
                    if (player.isVectorWithinGunRadius(goal) && shifty <= 16)
                    {
                        if (
                            PlanetManager.getLevel().area.map.hasWallBetweenPoints(
                            new Vector2(player.x, player.y - 6),
                            new Vector2(enemy.x, goal.y - 6),
                            PlanetManager.getLevel().area.obstacles) == false
                            )
                        {
                            // A gun with hideCooldownOG 0 is always shown. Otherwise hideCooldown
                            // drains by 0.1*modspeed*deltaTime, and the gun shows and isShooting
                            // stays true only while it is positive.
                            if (player.getGun().hideCooldownOG <= 0)
                            {
                                player.getGun().isVisible = true;

                            }
                            if (player.getGun().hideCooldownOG > 0)
                            {
                                player.getGun().hideCooldown -= (0.1f) * SettingsManager.modspeed * Time.deltaTime;
                                if (player.getGun().hideCooldown > 0)
                                {
                                    player.getGun().isVisible = true;
                                    player.isShooting = true;
                                }
                                else
                                {
                                    player.getGun().isVisible = false;
                                    player.isShooting = false;
                                }
                            }
                            player.stopAll();
                            player.needsPath = false;
                            player.clearPath();
                            player.clearTempSprites();
                            if (enemy.x > player.x)
                            {
                                player.faceRight();
                            }
                            else
                            {
                                player.faceLeft();
                            }
                            //Shooting:
                            int luck = UnityEngine.Random.Range(0, 100);
                            if (luck > player.chanceTOMisfire())
                            {
                                player.shootGun(PlanetManager.getLevel().area.map);
                            }
                            else
                            {
                                player.getGun().cooldown = player.getGun().cooldownOrig;
                            }
                        }
                    }
                    else
                    {
                        // Out of range: with no path and no queued A* request, the crewman paths
                        // to the enemy. For giant enemies it paths to 4 above their lower edge.
                        if (player.getPathCount() <= 0)
                        {
                            if (!AStar.isPlayerInList(player))
                            {
                                if (!enemy.isGiant())
                                {
                                    player.addPathPoint(enemy.GetPosition());
                                }
                                else
                                {
                                    player.addPathPoint(new Vector2(enemy.x, enemy.y - (enemy.height / 2) + 4));
                                }
                                player.needsPath = true;
                            }
                        }
                    }
                }
                else
                {
                    // With no enemy left the attack ends. The guard flag is saved around clearAI
                    // so guarding crew keep guarding.
                    player.isAttacking = false;
                    player.itemToUse = string.Empty;
                    player.unshoot();
                    player.clearUsing();
                    bool cacheWait = player.guard;
                    player.clearAI();
                    player.guard = cacheWait;
                }

            }

            // A harvester carrying items, standing still horizontally inside the ship's adjusted
            // box, drops off the first carried item and empties its carried list.
            if (player.goAndHarvest && player.items != null && player.items.Count > 0)
            {
                //Go to ship if an item is attached:
                if (player.xspeed == 0)
                {
                    Ship ship = ShipManager.getShipByIndex(player.getCurrentShipIndex());
                    if (ship.ADJboundingBox().Contains(player.GetPosition()))
                    {
                        if (PUIcargo.full)
                        {
                            // With full cargo the drop is refused, unless some cargo stack of the
                            // same saveName still has room.
                            bool hasSpace = true;
                            foreach (CRInventoryItem item in PUIcargo.getAllItems())
                            {
                                if (item.saveName == player.items[0].saveName && item.numberInStack < item.maxStack)
                                {
                                    hasSpace = false;
                                }
                            }
                            if (hasSpace)
                            {
                                player.clearUsing();
                                player.stopAll();
                                player.clearAI();
                                player.previousWasHarvest = false;
                                player.clearPath();
                                player.newMessage("The Mission cargo is full");
                                return;
                            }
                        }
                        PlanetUI.addItemToInventory(player.items[0]);
                        player.items.Clear();
                        player.clearUsing();
                        player.stopAll();
                        player.clearPath();
                        player.clearTempSprites();
                        TextAlertManager.newHUDdetailstring(player.firstName + " " + player.lastName + " added an item to the cargo");
                        player.RemoveConditionByName("item");
                    }
                }

            }
        }
        else if (onPlanet)
        {
            // A path sprite left behind by a crewman who is no longer on the planet map is
            // cleared.
            if (player.pathsprite != null)
            {
                if (player.container != PlanetManager.getLevel().area.map)
                {
                    player.TotalClearPath();
                }
            }
        }
    }

    //Checks to see if the player is done with their object they're repairing
    //(item or hull leak) and acts accordingly:
    private void checkIfDoneWithRepairable(Crewmen crewman, CRinteractable interactable)
    {
        //Stop using if necessary:
        if (interactable.done == true)
        {
            crewman.clearUsing();
            interactable.clearUser();
            if (!TutorialManager.TutorialComplete())
            {
                if (TutorialManager.TutorialLevel() <= 9)
                {
                    if (TutorialManager.GetArrowCount() > 0)
                    {
                        for (int i = 0; i < TutorialManager.GetArrows().Count; i++)
                        {
                            if (TutorialManager.GetArrows()[i].container == interactable)
                            {
                                TutorialManager.GetArrows()[i].RemoveAllChildren();
                                TutorialManager.GetArrows()[i].RemoveFromContainer();
                                TutorialManager.GetArrows().Remove(TutorialManager.GetArrows()[i]);
                                return;
                            }
                        }
                    }
                }
            }
        }
    }

    //Handles updates for users using stations:
    private void handleUsingStations(Crewmen crewman)
    {
        // Station handling runs in space or aboard a ship. A crewman on the planet map is checked
        // against resource nodes instead.
        if(!onPlanet || crewman.container != PlanetManager.getLevel().area.map)
        { 
        List<Stations> individualStations = ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getAllStations();
        if (individualStations.Count > 0)
        {
            for (int i = 0; i < individualStations.Count; i++)
            {
                //Check if a crewmember is using a station with an AI:
                if (crewman.inUse)
                {
                    if (crewman.itemToUse != null)
                    {
                        if (crewman.itemToUse == individualStations[i].id)
                        {
                                if (individualStations[i].user == crewman.id)
                            {

                                    if (individualStations[i].isBeingRepaired)
                                {
                                    float eng = ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).engAMT;
                                    // Station repair is scaled by time: (engAMT + 0.125 + 0.05 per
                                    // repair level + repair mod)*modspeed*deltaTime. Example:
                                    // engAMT 0.5, level 2 gives 0.725 per scaled second, and
                                    // experience is granted every frame.
                                    individualStations[i].repairing((eng + (0.125f) + (crewman.getRepairLevel() * 0.05f) + crewman.getRepairMod()) * SettingsManager.modspeed * Time.deltaTime);

                                        crewman.usingAStationGetExp(individualStations[i], inspires);
                                    if (individualStations[i].isDamaged() == false)
                                    {
                                        // Once repaired, everyone who targeted the station is
                                        // released, and the repairer is sent to use it normally.
                                        foreach (Crewmen crewdouble in getAllCrewmen())
                                        {
                                            if (crewdouble.itemToUse == individualStations[i].id)
                                            {
                                                crewdouble.clearUsing();
                                            }
                                        }
                                        crewman.GoAndUseAStation(individualStations[i]);
                                        return;
                                    }
                                }
                                else if (individualStations[i].isFood)
                                {
                                            feedCrewman(crewman, individualStations[i].modifier);
                                    }
                                else if (individualStations[i].isSleep)
                                {
                                            sleepCrewman(crewman, individualStations[i].modifier);
                                        }
                                else if (individualStations[i].isEntertainment)
                                {
                                             entertainCrewman(crewman, individualStations[i].modifier);
                                    }
                                else if (individualStations[i].isTactical || individualStations[i].isScanner || individualStations[i].isNavigation || individualStations[i].isEngineering)
                                {
                                        // Work stations give experience after tutorial level 7, or
                                        // before that only to the last crewman in the list.
                                        if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 7 || getCrewmansIndex(crewman) == getAllCrewmen().Count - 1)
                                        {

                                            crewman.usingAStationGetExp(individualStations[i], inspires);
                                        }

                                }
                                else if (individualStations[i].isMedical)
                                {
                                        // Medical stations heal at 2.5 times their modifier per
                                        // scaled second.
                                        healCrewman(crewman, individualStations[i].modifier * 2.5f);
                                }
                                CheckForDoneWithStation(crewman, individualStations[i]);
                                return;
                            }
                        }
                    }
                }
                else
                {
                        // An idle crewman with no path claims a damaged, free station in its own
                        // room for repair.
                        if (!crewman.inUse && individualStations[i].roomNo == crewman.roomNumber() && individualStations[i].isDamaged())
                        {
                            if (!individualStations[i].inUse && crewman.getPathCount() <= 0)
                            {
                                crewman.goAndRepairStation(individualStations[i]);
                            }
                        }
                }
                // A claim on a station the crewman no longer targets is released. A busy crewman
                // whose target station is held by someone else stops completely.
                if (crewman.itemToUse != individualStations[i].id)
                {
                    if (individualStations[i].user == crewman.id)
                    {
                        individualStations[i].clearUser();
                    }
                }
                else if (crewman.itemToUse == individualStations[i].id)
                {
                    if (crewman.inUse && individualStations[i].user != crewman.id)
                    {
                        crewman.stopAll();
                        crewman.clearPath();
                        crewman.clearTempSprites();
                        crewman.clearAI();
                        crewman.clearUsing();
                    }
                }
                // Use starts when a crewman heading to a free station comes within 10 px of it
                // horizontally and their boxes overlap.
                if (crewman.itemToUse == individualStations[i].id && crewman.isUsingStation && !crewman.inUse && !individualStations[i].inUse)
                {
                        if (Mathf.Abs(crewman.x - individualStations[i].x) <= 10)
                        {
                            if (individualStations[i].boundingBox().CheckIntersect(crewman.boundingBox()))
                            {
                                if (Mathf.Abs(crewman.x - individualStations[i].x) < 16)
                                {
                                    // Unpowered stations that are not damaged cannot be used, so
                                    // the crewman gives up. Damaged stations can be repaired
                                    // without power.
                                    if (!individualStations[i].isPowered() && !individualStations[i].isDamaged())
                                    {
                                        crewman.stopAll();
                                        crewman.clearPath();
                                        crewman.clearUsing();
                                        return;
                                    }
                                    else
                                    {
                                        //Trigger the crewmember to move to the station and
                                        //then use the station:
                                        FXObject usefx = new FXObject();
                                        usefx.callUseStationEffect();
                                        crewman.AddChild(usefx);
                                        SpecialFX.runSpecialEffect(usefx);
                                        crewman.stopAll();
                                        crewman.desiredPosition.x = individualStations[i].x;
                                        individualStations[i].inUse = true;
                                        crewman.inUse = true;
                                        individualStations[i].user = crewman.id;
                                        showBonusText(individualStations[i], crewman);
                                        // For work stations, a crewman whose needs are unmet gets
                                        // an alert that it gives no bonus.
                                        bool okToBonus = crewman.okToPassBonus();
                                        if (!okToBonus)
                                        {
                                            if (individualStations[i].isNavigation || individualStations[i].isEngineering || individualStations[i].isTactical || individualStations[i].isScanner)
                                            {
                                                string output = string.Empty;
                                                output += crewman.firstName;
                                                if (crewman.lastName != string.Empty && crewman.lastName != " ")
                                                {
                                                    output += " " + crewman.lastName + " ";
                                                }
                                                else
                                                {
                                                    output += " ";
                                                }
                                                output += "needs are not met, giving no bonus to their station";
                                                TextAlertManager.newSingleStringAlert(output);
                                            }
                                        }
                                        // Use sounds play only for the ship being viewed: a random
                                        // clip from the station's list, otherwise its default
                                        // sound at volume 0.1.
                                        if (ShipManager.getCurrentIndex() == crewman.getCurrentShipIndex())
                                        {
                                            if (individualStations[i].sounds == null)
                                            {
                                                CRSoundManager.playSoundEffectMOD(individualStations[i].getSoundString(), 0.1f);
                                            }
                                            else
                                            {
                                                int r = UnityEngine.Random.Range(0, individualStations[i].sounds.Count);
                                                CRSoundManager.playSoundEffect(individualStations[i].sounds[r]);
                                            }
                                        }

                                        int luck = UnityEngine.Random.Range(0, 1000);
                                        if (luck == 800)
                                        {
                                            crewman.addTrait(new Trait_hipster());

                                        }
                                        else if (luck == 10001)
                                        {
                                            crewman.addTrait(new Trait_nerd());
                                        }

                                        // At an undamaged station the crewman may be drawn just
                                        // behind it (one step lower sortZ) and set to stand idle.
                                        // At a damaged one it goes into repair mode instead.
                                        if (individualStations[i].isDamaged() == false)
                                        {
                                            if (individualStations[i].covers())
                                            {
                                                crewman.sortZ = individualStations[i].sortZ - 1;
                                            }
                                            if (individualStations[i].idlesPlayer())
                                            {
                                                crewman.standIdle = true;
                                            }
                                        }
                                        else
                                        {
                                            individualStations[i].isBeingRepaired = true;
                                            crewman.isReparing = true;

                                            int fun = UnityEngine.Random.Range(0, 1000);
                                            if (fun == 505)
                                            {
                                                crewman.addTrait(new trait_greasemonkey());
                                            }
                                        }
                                    }
                                }
                            }
                            // The station modifier is set on every frame this approach block runs,
                            // including the frame use begins, with the needs check applied again.
                            bool okToBonusSecond = crewman.okToPassBonus();
                            SetUserModifier(individualStations[i], crewman, okToBonusSecond);
                        }
                    }
            }
        }
        }
        else
        {
            PlanetManager.getLevel().checkPlayerAgainstREsourceNodes(crewman);
        }
    }

    /// <summary>
    /// Only undamaged, powered work stations get a modifier, and it is 0 when okToBonus is false.
    /// Scanner and engineering use the matching level, tactical adds ceil(TacticalBonus), and
    /// navigation uses level*30. Example: navigation level 3 gives 90.
    /// </summary>
    public static void SetUserModifier(Stations station, Crewmen crewman, bool okToBonus)
    {
        if (!station.isDamaged() && station.isPowered())
        {
            if (station.isScanner)
            {
                int modif = 0;
                if (okToBonus)
                {
                    modif += crewman.getScannerLevel();
                }
                station.setUserModifier(modif);
            }
            else if (station.isEngineering)
            {
                int modif = 0;
                if (okToBonus)
                {
                    modif += crewman.getEngineeringLevel();
                }
                station.setUserModifier(modif);
            }
            else if (station.isTactical)
            {
                int modif = 0;
                if (okToBonus)
                {
                    modif += (crewman.getTacticalLevel() + (int)Mathf.Ceil(crewman.TacticalBonus()));
                }
                station.setUserModifier(modif);
            }
            else if (station.isNavigation)
            {
                int modif = 0;
                if (okToBonus)
                {
                    modif += crewman.getNavigationLevel() * 30;
                }
                station.setUserModifier(modif);
            }
        }
    }

    /// <summary>
    /// A green label rises over the station. Work-station labels are also copied to the main stat
    /// bar when a UI manager exists; food, sleep, fun and healing are not.
    /// </summary>
    private void showBonusText(Stations station, Crewmen crewman)
    {
        string bonusText = string.Empty;
        bool alert = true;
        if (!station.isDamaged() && station.isPowered())
        {
            if (station.isScanner)
            {
                int modif = 0;
                if (!crewman.frowny)
                {
                    modif += crewman.getScannerLevel();
                }
                bonusText = "+accuracy";
            }
            else if (station.isEngineering)
            {
                int modif = 0;
                if (!crewman.frowny)
                {
                    modif += crewman.getEngineeringLevel();
                }
                bonusText = "+repair";
            }
            else if (station.isTactical)
            {
                int modif = 0;
                if (!crewman.frowny)
                {
                    modif += (crewman.getTacticalLevel());
                }
                bonusText = "+damage";
            }
            else if (station.isNavigation)
            {
                int modif = 0;
                if (!crewman.frowny)
                {
                    modif += crewman.getNavigationLevel();
                }
                bonusText = "+speed";
            }
            else if (station.isEntertainment)
            {
                bonusText = "+fun";
                alert = false;
            }
            else if (station.isFood)
            {
                bonusText = "+food";
                alert = false;
            }
            else if (station.isSleep)
            {
                bonusText = "+sleep";
                alert = false;
            }
            else if (station.isMedical)
            {
                bonusText = "+heal";
                alert = false;
            }
        }
        if (bonusText != string.Empty)
        {
            TextFX label = new TextFX(bonusText, Vector2.zero, Color.green);
            station.AddChild(label);
            SpecialFX.runTextEffect(label);
            if (alert)
            {
                TextFX label2 = new TextFX(bonusText, Vector2.zero, Color.green);
                if (UIManager.GetInstance() != null)
                {
                    UIManager.GetInstance().GetMain().GetStatBar().AddChild(label2);
                }
                SpecialFX.runTextEffect(label2);
            }
        }
    }

    //Gets a crewman by their id:
    public static Crewmen getCrewmanById(string id)
    {
        if (instance != null)
        {
            if (instance.crew != null)
            {
                for (int i = 0; i < instance.crew.Count; i++)
                {
                    if (instance.crew[i].id == id)
                    {
                        return instance.crew[i];
                    }
                }
            }
        }
        return null;
    }


    //Handles right clicks on objects that can be repaired or interacted with:
    public void checkForInteractableClick(Crewmen crewman)
    {
        if (!onPlanet)
        {
            if (UIManager.GetInstance().inMain == false)
            {
                return;
            }
        }
        // Skipped when a move order was already given to this crewman this frame.
        if (crewman.hasMoveCommand)
        {
            return;
        }
        if (crewman.isSelected)
        {
            if (selectedCrewmenIndexes.Count > 0)
            {
                if (selectedCrewmenIndexes[0] == crew.IndexOf(crewman))
                {
                    if (!ShipMenu.active())
                    {
                        if (MouseManager.useRight())
                        {

                            Ship ship = ShipManager.getShipByIndex(crewman.getCurrentShipIndex());

                            List<CRinteractable> all = new List<CRinteractable>();
                            // noStationUse crew can still fight fires and use medical stations,
                            // but not leaks or other stations.
                            if (crewman.noStationUse == false)
                            {
                                if (ship.leaks != null && ship.leaks.Count > 0)
                                {
                                    foreach (HullLeak leak in ship.leaks)
                                    {
                                        all.Add(leak);
                                    }
                                }

                            }
                            if (ship.fires != null && ship.fires.Count > 0)
                            {
                                foreach (ShipFire fire in ship.fires)
                                {
                                    all.Add(fire);
                                }
                            }


                            foreach (Stations station in ship.getAllStations())
                            {
                                if (crewman.noStationUse == false || station.isMedical)
                                {
                                    all.Add(station);
                                    // Dronecopters can only use medical stations. A hipster
                                    // refuses, with a remark, a station of the same kind another
                                    // crewman on its ship is using, but only for the one under the
                                    // mouse.
                                    if (crewman.race == "dronecopter" && station.isMedical == false)
                                    {
                                        all.Remove(station);
                                    }
                                    else if (crewman.IsHipster())
                                    {
                                        foreach (Crewmen c in getAllCrewmen())
                                        {
                                            if (c.getCurrentShipIndex() == crewman.getCurrentShipIndex() && c != crewman)
                                            {
                                                Stations used = ship.GetStationById(c.itemToUse);
                                                if (used != null)
                                                {
                                                    bool check = false;
                                                    if (used.isNavigation && station.isNavigation)
                                                    {
                                                        check = true;
                                                    }
                                                    else if (used.isEngineering && station.isEngineering)
                                                    {
                                                        check = true;
                                                    }
                                                    else if (used.isTactical && station.isTactical)
                                                    {
                                                        check = true;
                                                    }
                                                    else if (used.isScanner && station.isScanner)
                                                    {
                                                        check = true;
                                                    }

                                                    if (check)
                                                    {
                                                        if (station.boundingBox().Contains(station.container.GetLocalMousePosition()))
                                                        {
                                                            crewman.newMessage("I'm a bit too cool for that");
                                                            all.Remove(station);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            if (onPlanet)
                            {
                                if (PlanetManager.getLevel().getAllResources() != null)
                                {
                                    foreach (ResourceNode node in PlanetManager.getLevel().getAllResources())
                                    {
                                        all.Add(node);
                                    }
                                }
                            }

                            foreach (CRinteractable test in all)
                            {
                                if (crewman.isSelected == true)
                                {
                                    if (!test.inUse)
                                    {
                                        if (test.container != null)
                                        {
                                            if (test.boundingBox().Contains(test.container.GetLocalMousePosition()))
                                            {
                                                if (test.isStation)
                                                {
                                                    foreach (Stations station in ship.getAllStations())
                                                    {
                                                        if (station == test)
                                                        {
                                                            crewman.GoAndUseAStation(test);
                                                            MouseManager.registerRightUsed();
                                                            CRSoundManager.playSoundEffect("courseset");
                                                            return;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (test.isRepair)
                                                    {
                                                        crewman.goAndRepairStation(test);
                                                        MouseManager.registerRightUsed();
                                                        CRSoundManager.playSoundEffect("courseset");
                                                        return;
                                                    }
                                                    else if (test.isHarvestable)
                                                    {
                                                        if (crewman.container == PlanetManager.getLevel().area.map)
                                                        {
                                                            // Harvesting needs the crewman on the planet map
                                                            // with inventory space. A full inventory gives a
                                                            // response and a reminder to drop off first.
                                                            if (crewman.items == null || crewman.items.Count < crewman.maxItems)
                                                            {
                                                                crewman.goAndUseResourceNode(test);
                                                                CRSoundManager.playSoundEffect("courseset");
                                                                MouseManager.registerRightUsed();
                                                                return;
                                                            }
                                                            else
                                                            {
                                                                crewman.FullInvResponse();
                                                                TextAlertManager.newHUDdetailstring(crewman.firstName + " " + crewman.lastName + " needs to drop off their item at the ship first");
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    //Checks to see if the crewman is done with the station they're using
    //and acts accordingly:
    private void CheckForDoneWithStation(Crewmen crewman, Stations station)
    {
        float mod = 32;
        if (!CombatManager.inCombat)
        {
            if (crewman.personalityType == 2)
            {
                if (crewman.crazyMode)
                {
                    int revert = UnityEngine.Random.Range(0, 1000);
                    if (revert >= 981 && revert < 992)
                    {
                        crewman.crazyMode = false;
                    }
                }
                else
                {
                    int revert = UnityEngine.Random.Range(0, 1000);
                    if (revert == 434)
                    {
                        crewman.crazyMode = true;
                    }
                }
            }
        }
        // The claim was lost to someone else. Leaving a damaged station the crewman was not
        // repairing costs 1 health.
        if (station.user != crewman.id && crewman.itemToUse == station.id)
        {
            crewman.inUse = false;
            station.inUse = false;
            crewman.itemToUse = string.Empty;
            station.clearUser();
            crewman.clearUsing();
            int luck = UnityEngine.Random.Range(0, 10);
            // Rolls 0..9. Results 6..9 (40%) step left, the rest step right.
            if (luck > 5)
            {
                mod = -mod;
            }
            if (!onPlanet)
            {
                crewman.setADestination(new Vector2(crewman.x + mod, crewman.y));
            }
            if (station.isDamaged() && !crewman.isReparing)
            {
                crewman.setHealth(crewman.getHealth() - 1);
                crewman.pingHealth();
            }
        }
        else if (!station.isDamaged() && crewman.getHealth() >= crewman.GetHpOriginal() && station.isMedical && station.user == crewman.id && crewman.itemToUse == station.id)
        {

            crewman.inUse = false;
            station.inUse = false;
            crewman.itemToUse = string.Empty;
            station.clearUser();
            crewman.clearUsing();
            int luck = UnityEngine.Random.Range(0, 10);
            if (luck > 5)
            {
                mod = -mod;
            }
            if (!onPlanet)
            {
                crewman.setADestination(new Vector2(crewman.x + mod, crewman.y));
            }
            TextAlertManager.newSingleStringAlert(crewman.firstName + " " + crewman.lastName + " Fully healed");

            int tofu = UnityEngine.Random.Range(0, 1000);
            if (tofu == 911)
            {
                crewman.addTrait(new Trait_medic());
            }


        }
        else if (!station.isDamaged() && crewman.hungerFull() && station.isFood && station.user == crewman.id && crewman.itemToUse == station.id)
        {
            crewman.inUse = false;
            station.inUse = false;
            crewman.itemToUse = string.Empty;
            station.clearUser();
            crewman.clearUsing();

            int luck = UnityEngine.Random.Range(0, 10000);
            if (luck == 911)
            {
                crewman.addTrait(new Trait_invisibleman());
            }
            else if (luck == 1986)
            {
                crewman.addTrait(new trait_glutton());
            }
            int luck2 = UnityEngine.Random.Range(0, 10);
            if (luck2 > 5)
            {
                mod = -mod;
            }
            if (!onPlanet)
            {
                crewman.setADestination(new Vector2(crewman.x + mod, crewman.y));
            }

            TextAlertManager.newSingleStringAlert(crewman.firstName + " " + crewman.lastName + " is full");
        }
        else if (!station.isDamaged() && crewman.notBored() && station.isEntertainment && station.user == crewman.id && crewman.itemToUse == station.id)
        {
            crewman.inUse = false;
            station.inUse = false;
            crewman.itemToUse = string.Empty;
            station.clearUser();
            crewman.clearUsing();
            int luck = UnityEngine.Random.Range(0, 10);
            if (luck > 5)
            {
                mod = -mod;
            }
            if (!onPlanet)
            {
                crewman.setADestination(new Vector2(crewman.x + mod, crewman.y));
            }
            TextAlertManager.newSingleStringAlert(crewman.firstName + " " + crewman.lastName + " is content");
        }
        else if (!station.isDamaged() && crewman.allRested() && station.isSleep && station.user == crewman.id && crewman.itemToUse == station.id)
        {
            crewman.inUse = false;
            station.inUse = false;
            crewman.itemToUse = string.Empty;
            station.clearUser();
            crewman.clearUsing();
            int luck = UnityEngine.Random.Range(0, 10);
            if (luck > 5)
            {
                mod = -mod;
            }

            int it = UnityEngine.Random.Range(0, 20000);
            if (it == 1986)
            {
                crewman.addTrait(new Trait_solvezo());
            }
            if (!onPlanet)
            {
                crewman.setADestination(new Vector2(crewman.x + mod, crewman.y));
            }
            TextAlertManager.newSingleStringAlert(crewman.firstName + " " + crewman.lastName + " fully rested");
        }

    }

    /// <summary>
    /// Healing, food, fun and sleep all scale by modspeed times deltaTime. Gluttons get half the
    /// food value and solvezo crew double the sleep.
    /// </summary>
    private void healCrewman(Crewmen crewman, float amount)
    {
        // The amount comes in already multiplied. A medical modifier of 2 arrives as 5 and heals
        // 5*modspeed*deltaTime.
        amount = amount * SettingsManager.modspeed * Time.deltaTime;
        crewman.setHealth(crewman.getHealth() + amount);
        crewman.pingHealth();
    }
    private void feedCrewman(Crewmen crewman, float amount)
    {
        if (crewman.IsGluttion())
        {
            amount = amount / 2;
        }
        crewman.feed(amount * SettingsManager.modspeed * Time.deltaTime);
    }

    private void entertainCrewman(Crewmen crewman, float amount)
    {
        crewman.entertain(amount * SettingsManager.modspeed * Time.deltaTime);
    }
    private void sleepCrewman(Crewmen crewman, float amount)
    {
        if (crewman.IsSolvezo())
        {
            amount = amount * 2;
        }
        crewman.sleeping(amount * SettingsManager.modspeed * Time.deltaTime);
    }

    //Handles crew movement AI:
    public void handleAI(Crewmen crewman)
    {
        if (crewman.getPathCount() <= 0 && !crewman.inUse)
        {
            if (!searchedNeeds && !crewman.pauseNeeds)
            {
                if (crewman.needsSearch <= 0)
                {
                    searchedNeeds = true;
                    // Next search in 5..19 units of the 0.1-per-scaled-second countdown, since
                    // integer Range excludes 20.
                    crewman.needsSearch = UnityEngine.Random.Range(5, 20);
                    int altractions = UnityEngine.Random.Range(0, 100);
                    Ship ship = ShipManager.getShipByIndex(crewman.getCurrentShipIndex());
                    // Rolls 51..99 (49%) look at needs in order: hunger leads to a free powered
                    // food station, sleepiness to a sleep station, and boredom to entertainment.
                    // After that comes a random station or wandering. None apply in combat, with a
                    // current item, or while selected.
                    if (altractions > 50)
                    {
                        if (ship != null)
                        {
                            if (ship.hasFood)
                            {
                                if (crewman.getPathCount() <= 0)
                                {
                                    if (crewman.isHungry())
                                    {
                                        if (!CombatManager.inCombat)
                                        {
                                            if (crewman.itemToUse == String.Empty)
                                            {
                                                if (!crewman.isSelected)
                                                {
                                                    foreach (Stations station in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getAllStations())
                                                    {
                                                        if (station.isPowered())
                                                        {
                                                            if (station.isFood)
                                                            {
                                                                if (station.user == String.Empty)
                                                                {
                                                                    if (station.inUse == false)
                                                                    {
                                                                        crewman.GoAndUseAStation(station);
                                                                        return;

                                                                    }
                                                                }
                                                            }
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (ship.hasSleep)
                            {
                                if (crewman.getPathCount() <= 0)
                                {
                                    if (crewman.isSleepy())
                                    {
                                        if (!CombatManager.inCombat)
                                        {
                                            if (crewman.itemToUse == String.Empty)
                                            {
                                                if (!crewman.isSelected)
                                                {
                                                    foreach (Stations station in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getAllStations())
                                                    {
                                                        if (station.isPowered())
                                                        {
                                                            if (station.isSleep)
                                                            {
                                                                if (station.user == String.Empty)
                                                                {
                                                                    if (station.inUse == false)
                                                                    {
                                                                        crewman.GoAndUseAStation(station);
                                                                        return;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (crewman.getPathCount() <= 0)
                            {
                                if (crewman.isBored())
                                {
                                    if (!CombatManager.inCombat)
                                    {
                                        if (crewman.itemToUse == String.Empty)
                                        {
                                            if (!crewman.isSelected)
                                            {

                                                if (ship.hasEntertainment)
                                                {
                                                    foreach (Stations station in ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getAllStations())
                                                    {
                                                        if (station.isPowered())
                                                        {
                                                            if (station.isEntertainment)
                                                            {
                                                                if (station.user == String.Empty)
                                                                {
                                                                    if (station.inUse == false)
                                                                    {
                                                                        crewman.GoAndUseAStation(station);
                                                                        return;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                    }
                                                }

                                                // If rollForRandomStation passes, a further roll of
                                                // 91..99 (9%) sends the crewman to the first free,
                                                // undamaged, powered station in list order.
                                                if (crewman.getPathCount() <= 0 && crewman.rollForRandomStation())
                                                {

                                                    List<Stations> stations = ShipManager.getShipByIndex(crewman.getCurrentShipIndex()).getAllStations();
                                                    int fun = UnityEngine.Random.Range(0, 100);
                                                    if (fun > 90)
                                                    {
                                                        for (int i = 0; i < stations.Count; i++)
                                                        {
                                                            if (!stations[i].inUse)
                                                            {
                                                                if (!stations[i].isDamaged())
                                                                {
                                                                    if (stations[i].isPowered())
                                                                    {
                                                                        crewman.GoAndUseAStation(stations[i]);
                                                                        return;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Otherwise a 49% roll lets the crewman wander. If
                                                    // rollForTalking makes it want to talk, the wish is
                                                    // dropped and the AI returns this frame.
                                                    altractions = UnityEngine.Random.Range(0, 100);
                                                    if (altractions > 50)
                                                    {
                                                        if (!crewman.inUse)
                                                        {
                                                            //Wander around the ship:
                                                            crewman.rollForTalking();
                                                            if (crewman.wantsToTalk)
                                                            {
                                                                crewman.wantsToTalk = false;
                                                                return;
                                                            }
                                                            crewman.handleWandering();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A crewman that wants to talk and has no item heads for the first other
                    // crewman in the same container that is not selected and not already wanting
                    // to talk. The internetjanitor is excluded on either side, and itemToUse holds
                    // the partner's id.
                    if (crewman.wantsToTalk && crewman.itemToUse == string.Empty)
                    {
                        if (crewman.itemToUse == String.Empty)
                        {
                            for (int i = 0; i < this.crew.Count; i++)
                            {
                                if (this.crew[i] != crewman && this.crew[i].container == crewman.container)
                                {
                                    if (!crew[i].isSelected && !crew[i].wantsToTalk)
                                    {
                                        if (!(crewman.id == "internetjanitor" || crew[i].id == "internetjanitor"))
                                        {
                                            crewman.clearUsing();
                                            crewman.clearAI();
                                            crewman.wantsToTalk = true;
                                            crewman.itemToUse = crew[i].id;
                                            crewman.clearPath();
                                            crewman.clearTempSprites();
                                            crewman.addPathPoint(crew[i].GetPosition());
                                            crewman.needsPath = true;
                                            return;
                                        }
                                    }
                                }
                            }
                            UnityEngine.Debug.Log("cleared talk");
                        }
                    }
                }
                else
                {
                    // Timers tick only for crew reached before anyone searched this frame, and not
                    // while needs are paused. Crew later in the list wait an extra frame after
                    // someone searches.
                    if (crewman.needsSearch > 0 && !crewman.inUse)
                    {
                        crewman.needsSearch -= (0.1f) * SettingsManager.modspeed * Time.deltaTime;
                    }
                }
            }
        }
    }

    //Handles logic for conversation stations:
    public void HandleChatting(Crewmen crewman)
    {
        bool using2 = true;
        if (crewman.itemToUse != String.Empty && crewman.wantsToTalk == using2 && !crewman.inUse)
        {
            for (int i = 0; i < crew.Count; i++)
            {
                if (crew[i].id == crewman.itemToUse)
                {
                    if (RXRectExtensions.CheckIntersect(crew[i].boundingBox(), crewman.boundingBox()))
                    {
                        // A partner already busy in a conversation cannot be joined, so the
                        // walker's orders are cleared.
                        if (crew[i].inUse == true && crew[i].wantsToTalk == true)
                        {
                            crewman.stopAll();
                            crewman.clearUsing();
                            crewman.clearAI();
                            crewman.clearPath();
                            crewman.clearTempSprites();
                        }
                        else
                        {
                            crewman.stopAll();
                            crewman.clearUsing();
                            crewman.clearAI();
                            crewman.clearPath();
                            crewman.clearTempSprites();
                            crew[i].stopAll();
                            crew[i].clearUsing();
                            crew[i].clearAI();
                            crew[i].clearPath();
                            crew[i].clearTempSprites();

                            crew[i].wantsToTalk = true;
                            crewman.wantsToTalk = true;
                            crew[i].itemToUse = crewman.id;
                            crewman.itemToUse = crew[i].id;
                            crew[i].inUse = true;
                            crewman.inUse = true;
                            crewman.standTheCrewman();
                            crew[i].standTheCrewman();
                            if (crewman.x > crew[i].x)
                            {
                                crewman.faceLeft();
                                crew[i].faceRight();
                            }
                            else
                            {
                                crewman.faceRight();
                                crew[i].faceLeft();
                            }
                            return;
                        }
                    }
                }
            }
        }
        else if (crewman.itemToUse != string.Empty && crewman.wantsToTalk == true && crewman.inUse == true)
        {
            // Chatting entertains at 0.075 per scaled second. The chat ends if the partner's
            // itemToUse no longer names this crewman.
            entertainCrewman(crewman, 0.075f);
            crewman.checkForChatBreak();

            Crewmen attached = getCrewmanById(crewman.itemToUse);
            if (attached != null)
            {
                if (attached.itemToUse != crewman.id)
                {
                    crewman.clearUsing();
                    return;
                }
                crewman.rollForAnger();
                // An angry crewman breaks off, turns red, targets its partner with pleasePunch and
                // isAttacking set, and hits it for 1 with a red hit effect.
                if (crewman.angry)
                {

                    attached.clearUsing();
                    if (!attached.isSingleSprite && crewman.head != null)
                    {
                        crewman.head.setColor(Color.red);
                    }
                    else
                    {
                        crewman.setColor(Color.red);
                    }
                    crewman.pleasePunch = true;
                    crewman.clearUsing();
                    crewman.itemToUse = attached.id;
                    crewman.isAttacking = true;
                    crewman.wantsToTalk = false;
                    attached.gotHit(1, crewman.GetPosition());
                    FXObject particle = new FXObject();
                    particle.callRedHitGFX();
                    particle.setColor(Color.red);
                    attached.AddChild(particle);
                    SpecialFX.runSpecialEffect(particle);
                }
            }
        }
    }



    /// <summary>
    /// Shows queued stat-change labels above the crewman. Each queue has its own cooldown draining
    /// by 0.1*modspeed*deltaTime. When it runs out, the queue is emptied and entries with the same
    /// descriptor are merged into one label; an empty queue just refills the cooldown.
    /// </summary>
    public void HandlePops(Crewmen c)
    {
        if (c.hpadjusts.Count <= 0)
        {
            if (c.popcool < c.popcoolog)
            {
                c.popcool = c.popcoolog;
            }
        }
        else
        {
            c.popcool -= (0.1f) * SettingsManager.modspeed * Time.deltaTime;
            if (c.popcool <= 0)
            {
                c.popcool = c.popcoolog;
                bool cont = false;
                // Each pass takes the first entry and folds in every later entry with the same
                // descriptor, so the loop ends once the queue is empty.
                while (!cont)
                {
                    PopMod targettext = c.hpadjusts[0];
                    c.hpadjusts.RemoveAt(0);
                    List<PopMod> removeThis = new List<PopMod>();
                    foreach (PopMod pop in c.hpadjusts)
                    {
                        if (targettext.descriptor == pop.descriptor)
                        {
                            targettext.amount += pop.amount;
                            removeThis.Add(pop);
                        }
                    }
                    foreach (PopMod removing in removeThis)
                    {
                        c.hpadjusts.Remove(removing);
                    }
                    string sign = string.Empty;
                    if (targettext.amount > 0)
                    {
                        sign = "+";
                    }
                    // Rounded down to two decimals. Example: three "hp" hits of -0.008 sum to
                    // -0.024, and ×100 gives -2.4, which floors to -3, so the label reads "-0.03
                    // hp".
                    float amts = targettext.amount;
                    amts *= 100;
                    amts = Mathf.Floor(amts);
                    amts /= 100;
                    TextFX label = new TextFX(sign + amts + " " + targettext.descriptor, new Vector2(0, c.height / 4), targettext.color);
                    c.AddChild(label);
                    SpecialFX.runTextEffect(label);
                    if (c.hpadjusts.Count <= 0)
                    {
                        cont = true;
                    }
                }

            }
        }

        if (c.dyadjust.Count <= 0)
        {
            if (c.cpopcool < c.cpopcoolog)
            {
                c.cpopcool = c.cpopcoolog;
            }
        }
        else
        {
            c.cpopcool -= (0.1f) * SettingsManager.modspeed * Time.deltaTime;
            if (c.cpopcool <= 0)
            {
                c.cpopcool = c.cpopcoolog;
                bool cont = false;
                while (!cont)
                {
                    PopMod targettext = c.dyadjust[0];
                    c.dyadjust.RemoveAt(0);
                    List<PopMod> removeThis = new List<PopMod>();
                    foreach (PopMod pop in c.dyadjust)
                    {
                        if (targettext.descriptor == pop.descriptor)
                        {
                            targettext.amount += pop.amount;
                            removeThis.Add(pop);
                        }
                    }
                    foreach (PopMod removing in removeThis)
                    {
                        c.dyadjust.Remove(removing);
                    }
                    string sign = string.Empty;
                    if (targettext.amount > 0)
                    {
                        sign = "+";
                    }
                    // Same merge for the second queue, but the amount is shown without rounding.
                    TextFX label = new TextFX(sign + targettext.amount + " " + targettext.descriptor, new Vector2(0, c.height / 4), targettext.color);
                    c.AddChild(label);
                    SpecialFX.runTextEffect(label);
                    if (c.dyadjust.Count <= 0)
                    {
                        cont = true;
                    }

                }

            }
        }
    }

    /// <summary>
    /// Static per-frame entry point. A manager must already exist.
    /// </summary>
    public static void update()
    {
        instance.instanceUpdate();
    }
}
