/*
 * Runs the in-space game scene. The constructor resets static flags left by an earlier scene,
 * tears down the previous instance, queues texture atlases and registers update as the per-frame
 * listener; UpdateMethod calls Initilize once AtlasLoader reports every atlas loaded. Initilize
 * builds the managers and UI, then loads a save, builds the scripted tutorial game, or builds a
 * skip-tutorial game and restarts into it. After loading, UpdateMethod handles fades, shortcut
 * keys, station placement, events, star scrolling, UI, crew and ship updates, landing, deaths and
 * the tutorial script in TutorialUpdates. Most state lives in static managers such as
 * TutorialManager, ShipManager, CrewmenManager and StatsAndModiferManager, and tutorial progress
 * is chained through TutorialManager levels, its countdown and miscCounter, and the id strings of
 * a few crewmen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A CRScene whose children are the background stars, the UI manager, loaded ships, the fade and
/// static overlays and tutorial objects. Once Initilize sets shouldSortByZ, sortZ decides draw
/// order: stars at -1 or 4, the static overlay at 9, the UI at 10, the in-game menu at 1000,
/// effects at 500 and the black fade at 40000.
/// </summary>
public class SpaceManager : CRScene {

    /// <summary>
    /// Set from outside the scene. At the end of a loaded frame, UpdateMethod clears it and puts
    /// the static overlay back to alpha 0.8, which the statics fade then runs down again.
    /// </summary>
    public static bool flashStatic = false;

    /// <summary>
    /// Request flag polled by UpdateMethod. When it is set, UpdateMethod clears it and
    /// ResetTheStars rebuilds the whole starfield once. The constructor clears it, so a request
    /// left by an earlier scene is dropped.
    /// </summary>
    public static bool ResetStars = false;

    // SPECIAL EVENTS TO THE SCREEN
    public UIManager SUI;

    // if the user skips the tutorial
    public static bool skippedTheTutorialAddQuestItem = false;

    /// <summary>
    /// variables
    /// </summary>

    // ambient sfx
    float ambientOG = 31f;
    /// <summary>
    /// Seconds left until the next ambient sound. Because it starts at 0, the first loaded frame
    /// plays a sound, and each play resets it to ambientOG. It counts down with plain
    /// Time.deltaTime, so SettingsManager.modspeed does not change the interval.
    /// </summary>
    float ambientCooldown = 0;

    // game over check 
    public static bool dead = false;
    /// <summary>
    /// Set from outside before Initilize. While it is true, loadTheGame and UpdateMethod shift ship
    /// 0 down by half its height plus half the screen height. UpdateMethod clears it and sets the
    /// ship's rise flag once the loading screen is gone.
    /// </summary>
    public bool returningFromPlanet = false;

    // hacker code
    public bool inputCode = false;

    // ship
    ShipTechnical tech;

    // atlas loaded list for unloading all atlases
    public List<string> atlasesLoaded;
    /// <summary>
    /// Two-phase flag for placeAStation. False means the next call takes a new station from the UI;
    /// true means a station is following the mouse and waiting for a click.
    /// </summary>
    bool pleasePlaceAStation = false;
    /// <summary>
    /// Holds the station being placed. placeAStation keeps at most one entry and reads only index
    /// 0. It is created in Initilize, and placeAStation is only reached after loading.
    /// </summary>
    List<Stations> stationToPlace;

    /// <summary>
    /// Background stars, asteroids and nebulae now on screen. moveStars scrolls them rightwards,
    /// removes those past the right edge and adds replacements at the left; ResetTheStars rebuilds
    /// the list.
    /// </summary>
    List<BGStar> stars;

    /// <summary>
    /// The most recently constructed SpaceManager. A new constructor uses it to tear down the
    /// previous scene, clear() uses it, and the skip-tutorial quest item is added against it.
    /// </summary>
    static SpaceManager instance;

    /// <summary>
    /// Number of UpdateMethod calls that update makes in one frame. HandleSpeedCheck sets it back
    /// to 1 at the end of every frame.
    /// </summary>
    public int updateAmt = 1;

    /// <summary>
    /// Latch for handleEvents. It is set when an enemy event is first seen, so that event's save
    /// and alert happen once, and cleared when EventsManager has no event.
    /// </summary>
    bool hasEventData = false;

    /// <summary>
    /// Full-screen fade sprite above everything (sortZ 40000, scale 2). It starts opaque and
    /// UpdateMethod fades it out after the loading screen; the tutorial intro fades it back in.
    /// </summary>
    FSprite black;
    /// <summary>
    /// Overlay at sortZ 9, just below the UI. It starts with the black screen image and switches to
    /// the static image once black has faded out. It is then faded out while the visible ship
    /// rattles. flashStatic puts it back to 0.8.
    /// </summary>
    FSprite statics;

    /// <summary>
    /// Anomaly spawned in tutorial level 2. While the game is not paused, UpdateMethod updates it,
    /// then removes it and sets this to null once it is complete.
    /// </summary>
    TutorialRift rift;

    FContainer tutorialContainer;

    /// <summary>
    /// False until Initilize has run. UpdateMethod calls Initilize on the first frame AtlasLoader
    /// reports all atlases loaded, and TutorialUpdates does nothing before then.
    /// </summary>
    public bool loaded = false;
    /// <summary>
    /// Constructor argument kept for Initilize. True builds the skip-tutorial game; false loads a
    /// save or builds the tutorial. Initilize resets it to false after use.
    /// </summary>
    bool newNOnTutorialGame = false;
    public bool loadingPlanetPhase = false;

    /// <summary>
    /// Position of the tutorial ship, recorded in setupATutorialGame after the crew are placed.
    /// </summary>
    Vector2 ogshipv = Vector2.zero;

    /// <summary>
    /// when initializing the game
    /// </summary>
    /// <param name="newNoTutorial"> is the new game a standard game or tutorial</param>
    public SpaceManager(bool newNoTutorial)
    {
        // Resets static flags that outlive a scene. A scene built after a death, a landing, a
        // pause or a nebula or asteroid field starts with none of them set.
        ShipMenu.usingWriter = false;

        dead = false;

        ResetStars = false;

        PauseManager.softPause = false;
        PauseManager.pause = false;

        SSUI.landing = false;
        EventsManager.NebulaField = false;
        EventsManager.AsteroidField = false;

        // A confirmation prompt left open by the previous scene is closed before the new scene
        // starts.
        if (YesNoPrompt.active())
        {
            YesNoPrompt.hide();
        }

        // Only one SpaceManager is kept. The previous one stops receiving updates, drops its
        // display children and has its game cleared through clearCurrentGame before this one
        // becomes instance. restart and the new-game request in UpdateMethod rely on this
        // teardown.
        if (instance != null)
        {
            instance.RemoveListenForUpdate();
            instance.RemoveAllChildren();
            instance.clearCurrentGame();
        }

        // Grave objects from the previous game are detached from the display and the shared list
        // is emptied, so they do not carry over.
        if (CrewmenManager.graves != null)
        {
            foreach (Grave grave in CrewmenManager.graves)
            {
                grave.RemoveAllChildren();
                grave.RemoveFromContainer();
            }

            CrewmenManager.graves.Clear();
        }

        newNOnTutorialGame = newNoTutorial;
        // These atlases go to AtlasLoader. Initilize is not called until
        // AtlasLoader.LoadedAllAtlases is true in UpdateMethod, so nothing that needs these
        // sprites is created in the constructor. These names are not added to atlasesLoaded, the
        // list that unloadAllAtlases walks.
        AtlasLoader.LoadAnAtlas("Atlases/", "ui_space");
        AtlasLoader.LoadAnAtlas("Atlases/", "titlegfx");

        AtlasLoader.LoadAnAtlas("Atlases/", "images_portraits");
        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_suna");
        AtlasLoader.LoadAnAtlas("Atlases/", "images_starsplanets");
        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_human");
        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_kursha");
        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_kaidun");
        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_anoa");
        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_npc");
        AtlasLoader.LoadAnAtlas("Atlases/", "images_stationsitems");
        AtlasLoader.LoadAnAtlas("Atlases/", "images_starships");
        AtlasLoader.LoadAnAtlas("Atlases/", "tileset_humanship");
        AtlasLoader.LoadAnAtlas("Atlases/", "tileset_anoaship");
        AtlasLoader.LoadAnAtlas("Atlases/", "tileset_kaidunship");
        AtlasLoader.LoadAnAtlas("Atlases/", "tileset_kurshaship");
        AtlasLoader.LoadAnAtlas("Atlases/", "tileset_sunaship");

        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_npc");
        AtlasLoader.LoadAnAtlas("Atlases/", "images_planetItems");

        // The loading screen covers the wait for atlases. UpdateMethod fades it and hides it after
        // loading.
        if (!LoadingScreen.Active())
        {
            LoadingScreen.Display();
        }

        // instance is set and the update listener registered last, after the previous instance has
        // been torn down.
        instance = this;
        ListenForUpdate(update);

    }
    /// <summary>
    /// initilize game
    /// </summary>
    public void Initilize()
    {
        // Runs once, from UpdateMethod, after the atlases load. loaded is set first, so later
        // frames skip this call even when a branch below returns early.
        loaded = true;
        flashStatic = false;
        TutorialManager.miscCounter = 0;

        EventsManager.ClearSurroundingEvents();

        ObjectiveWindow.hide();

        StarmapManager.currentDestination = string.Empty;

        // The TutorialManager built here is not stored, so only what its constructor or these
        // setters do to shared state takes effect. UpdateMethod's intro sequence checks for
        // tutorial level 999.
        new TutorialManager { tutorialLevel = 999 }.tutorialComplete = false;

        SSUI.hasLevelSelected = false;


        // The map level total starts at zero here; the skip-tutorial path sets it to 1 just before
        // restarting.
        StatsAndModiferManager.SetMapLevelTotal(0);
        Debug.Log("loaded space phase");

        PUquestlog.pleaseDisplay = false;

        EventsManager.pleaseFlip = false;
        EventsManager.generatateNebula = false;
        EventsManager.generateAsteroids = false;

        // atlasesLoaded, stationToPlace and stars are created only here. moveStars, ResetTheStars,
        // placeAStation and loadAnAtlas depend on Initilize having run.
        atlasesLoaded = new List<string>();
        stationToPlace = new List<Stations>();

        stars = new List<BGStar>();

        /// main logics
        StatsAndModiferManager.updateMapLevel(0);
        // Stats from a previous game are wiped before anything is loaded, so the save data applied
        // below starts from empty: no DY, bonuses, unique ids, quest items, completed planets,
        // zone levels, keyring or completed events.
        StatsAndModiferManager.clearDY();
        StatsAndModiferManager.clearAllBonuses();
        StatsAndModiferManager.setUniqueIds(string.Empty);
        StatsAndModiferManager.SetupQuestItemsBlank();
        StatsAndModiferManager.CLearPlanetsComplete();
        StatsAndModiferManager.clearPLanetZoneLevel();
        StatsAndModiferManager.clearKeyring();
        StatsAndModiferManager.ClearEventsComplete();

        StatsAndModiferManager.tutorialComplete = false;

        // A pending event is marked complete, and combat and the ship menu are closed, so nothing
        // from the previous scene stays active.
        if (EventsManager.hasEvent())
        {
            EventsManager.registerEventcomplete();
        }

        if (CombatManager.inCombat)
        {
            CombatManager.endCombat();
        }

        if (ShipMenu.active())
        {
            ShipMenu.hide();
        }

        // firstLoad is set true here. Each setup method and loadTheGame set it false again.
        IUI.firstLoad = true;
        PauseManager.pause = false;
        PauseManager.softPause = false;
        PauseManager.tacticalPause = false;

        // Map level and completed planets are read from SaveDataManager before a branch is chosen,
        // so they are applied on every path. The skip-tutorial setup overrides both afterwards.
        StatsAndModiferManager.updateMapLevel(SaveDataManager.getMapLevel());
        StatsAndModiferManager.addPlanetComplet(SaveDataManager.getPlanetsComplete());

        // visual FX
        SpecialFX tempFx = new SpecialFX();
        // The effects layer sits at sortZ 500: above the UI at 10, below the black fade at 40000.
        AddChild(tempFx);
        tempFx.sortZ = 500;

        /// game functionality managers

        // crew generator
        CrewGenerator crewgen = new CrewGenerator();
        // Crew generation data is loaded before any path below creates crewmen with CrewGenerator.
        crewgen.loadDataToGame();

        // pause manager
        PauseManager pauser = new PauseManager();

        // hover info manager
        HoverInfoManager hin = new HoverInfoManager();
        // The hover info manager is added to the Futile stage, not to this scene, so
        // RemoveAllChildren on this scene does not remove it.
        Futile.stage.AddChild(hin);
        hin.sortZ = 200;

        // From here on children are drawn by sortZ, which the values set on stars, UI and overlays
        // rely on.
        shouldSortByZ = true;

        // text alert manager
        TextAlertManager textMan = new TextAlertManager();

        // UI
        SUI = new UIManager();
        // SUI has to exist before any branch below, because loading, saving and every setup method
        // add items through it.
        AddChild(SUI);
        SUI.sortZ = 10;

        // ship manager
        ShipManager sm = new ShipManager();

        CrewmenManager crewMan = new CrewmenManager();

        // Set only on the skip-tutorial branch. It makes Initilize save and restart instead of
        // finishing this scene.
        bool addSomeStuff = false;

        // if it's a new game create standard start
        if (newNOnTutorialGame == false)
        {
            // if save game 0, 1 , 2 , or 3, loads that gmae
            // otherwise set up game
            if (SaveDataManager.currentFileNo != 9999)
            {
                // Any file number other than 9999 is treated as a save to load. loadTheGame fills
                // ships, crew, inventory and stats from it.
                loadTheGame();

                // If the save belongs to the planet phase, SaveDataManager.LoadPlanetPhase handles
                // it. This scene is then dismantled and stops updating, so Initilize ends here.
                if (SaveDataManager.LoadPlanetPhase())
                {
                    RemoveAllChildren();
                    SUI.RemoveAllChildren();
                    deallocScene();
                    RemoveListenForUpdate();
                    return;
                }

                // A temporary save is written and slot 4 is selected. handleEvents, land and the
                // tutorial landing make the same pair of calls.
                SaveDataManager.tempSaveGame(SUI);
                SaveDataManager.aSaveFileWasSelected(4);

                // Each crewman's equipped head, chest and leg pieces get their armor value reset
                // to the original value, so armor damage does not persist past a load.
                foreach (Crewmen tmpCrew in CrewmenManager.getAllCrewmen())
                {
                    if (tmpCrew.headpeice != null)
                    {
                        tmpCrew.headpeice.armorValue = tmpCrew.headpeice.armorValueOrig;
                    }
                    if (tmpCrew.chestpeice != null)
                    {
                        tmpCrew.chestpeice.armorValue = tmpCrew.chestpeice.armorValueOrig;
                    }
                    if (tmpCrew.leggings != null)
                    {
                        tmpCrew.leggings.armorValue = tmpCrew.leggings.armorValueOrig;
                    }
                }
            }
            else
            {
                // File number 9999 builds the tutorial game. setupATutorialGame tears this scene
                // down and starts a planet landing itself, so Initilize returns without building
                // stars or overlays.
                setupATutorialGame();
                return;
            }
        }
        else
        {
            // newNoTutorial true builds the skip-tutorial game. It continues through the star
            // setup below and is then saved and restarted.
            setupASkipTutorialGame();
            addSomeStuff = true;
        }

        // setup enough stars to fill the screen
        float xPosition = -Futile.screen.halfWidth;
        // One star is made for every two units of half screen width, at random positions over the
        // whole screen. A 1920-wide screen has halfWidth 960, which gives 480 stars.
        for (int i = 0; i < Futile.screen.halfWidth / 2; i++)
        {

            BGStar newStar = new BGStar();
            newStar.setupRandomStar();

            stars.Add(newStar);

            newStar.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
            newStar.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

            AddChild(newStar);
            // sortZ is set to 1, so the check below holds for every new star: each is moved to the
            // back with sortZ -1, behind all other children.
            newStar.sortZ = 1;

            if (newStar.sortZ <= 1f)
            {
                newStar.MoveToBack();
                newStar.sortZ = -1;
            }
        }


        // Ships are sorted and crew assigned to ships before the loop at the end of this method
        // positions the ships.
        ShipManager.sortShips();
        ShipMenu.sortCrewToShips(ShipManager.getAllShips());


        // black starts opaque over the whole scene at sortZ 40000 and is faded out by UpdateMethod
        // once the loading screen is gone. statics starts with the same image at sortZ 9 and is
        // swapped to the static image when black reaches zero.
        black = new FSprite("Atlases/blackScreen1080");
        AddChild(black);
        black.sortZ = 40000;
        black.scale = 2;
        black.alpha = 1;

        statics = new FSprite("Atlases/blackScreen1080");
        AddChild(statics);
        statics.sortZ = 9;
        statics.alpha = 1;

        // The boot text alert always gets these five lines; one more may be picked at random
        // below.
        List<string> s = new List<string>();
        s.Add("Bootup initiated");
        s.Add("UHC-OS Rev 86 beta 1");
        s.Add("Spacetel 4 Quantum 2800");
        s.Add("Mem Test :");
        s.Add("Init completed");

        // Random.Range with int arguments excludes the maximum, so f is 0 to 9. Values 0 to 7 add
        // one more line; 8 and 9 add nothing.
        int f = UnityEngine.Random.Range(0, 10);
        if (f == 0)
            s.Add("Detecting Primary Drive - 6l0 40j2");
        else if (f == 1)
            s.Add("Detecting Soda machine - None");
        else if (f == 2)
            s.Add("Detecting Primary Comms- p4t533 -c");
        else if (f == 3)
            s.Add("Detecting Primary Sensor - s520 /a");
        else if (f == 4)
            s.Add("detecting Primary Propulsion - APS rev5");
        else if (f == 5)
            s.Add("Detecting infinite coins - skip");
        else if (f == 6)
            s.Add("Detecting Primary Weapon Systems - 1850e");
        else if (f == 7)
            s.Add("Detecting HAL unit - Can't do that");

        TextAlertManager.newDetailsAlert(s);

        // Adjusts a loaded game whose tutorial is not finished. Each case resets crew ids, the
        // tutorial level or the UI to the state the matching TutorialUpdates step expects.
        if (!TutorialManager.TutorialComplete() == true)
        {

            if (TutorialManager.TutorialLevel() == 1)
            {
                // At level 1 the captain's id becomes tut0. That is not tut1, so TutorialUpdates
                // treats the level 1 sequence as unfinished.
                CrewmenManager.getCrewmanByIndex(0).id = "tut0";
                TutorialManager.SetCountDown(30);
            }

            if (TutorialManager.TutorialLevel() == 2)
            {

                // Level 2 rolls back to 1, and setupATutorialGame's starting assignments are
                // redone. Crewman 1 gets noblam, which is not blam, so level 2's repair
                // demonstration runs again. Every crewman stops using stations, damaged stations
                // on ship 0 are repaired, and crewmen 1, 2 and 3 go back onto the scanner,
                // navigation and tactical stations.
                TutorialManager.UpdateTutorialLevel(1);

                CrewmenManager.getCrewmanByIndex(0).id = "tut0";
                CrewmenManager.getCrewmanByIndex(1).id = "noblam";
                CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).clearUsing();


                List<string> messages = new List<string>();
                messages.Add("Send the indicated crewmen to use a station");
                TextAlertManager.newDetailsAlert(messages);

                foreach (Crewmen tmpCrew in CrewmenManager.getAllCrewmen())
                {
                    tmpCrew.clearUsing();
                }

                Crewmen scanman = CrewmenManager.getCrewmanByIndex(1);
                Crewmen navman = CrewmenManager.getCrewmanByIndex(2);
                Crewmen tacman = CrewmenManager.getCrewmanByIndex(3);


                // Both managers are updated once before the stations are read, as
                // setupATutorialGame also does.
                ShipManager.update();
                CrewmenManager.update();

                foreach (Stations tmpStation in ShipManager.getShipByIndex(0).getAllStations())
                {
                    if (tmpStation.isDamaged())
                        tmpStation.repaired();

                    // Crewman 2 takes navigation, 3 tactical and 1 scanner. Each is moved onto the
                    // station's position before being told to use it.
                    if (tmpStation.isNavigation == true)
                    {
                        navman.setTotallyAtPosition(tmpStation.GetPosition());
                        navman.GoAndUseAStation(tmpStation);
                        Debug.Log("Hit it");
                    }
                    else if (tmpStation.isTactical == true)
                    {
                        tacman.setTotallyAtPosition(tmpStation.GetPosition());
                        tacman.GoAndUseAStation(tmpStation);
                    }
                    else if (tmpStation.isScanner == true)
                    {
                        scanman.setTotallyAtPosition(tmpStation.GetPosition());
                        scanman.GoAndUseAStation(tmpStation);
                    }
                }

            }
            else
            {



                if (TutorialManager.TutorialLevel() == 3)
                {
                    // Level 3 outside combat rolls back to 2 with the captain marked tut2. That
                    // sends TutorialUpdates straight to the starmap instruction step, which sets
                    // level 3 again. In combat only the UI state is set.
                    if (!CombatManager.inCombat)
                    {
                        TutorialManager.UpdateTutorialLevel(2);

                        CrewmenManager.getCrewmanByIndex(0).id = "tut2";
                    }
                    else
                    {
                        UIManager.hideUI(3);
                    }
                }
                else if (TutorialManager.TutorialLevel() == 10)
                {
                    // A level 10 game resumes at 9, whose check either restarts the install step
                    // or moves straight on to 10.
                    TutorialManager.UpdateTutorialLevel(9);
                }
                else if (TutorialManager.TutorialLevel() == 4)
                {
                    // Level 4 marks the captain tut3, the id TutorialUpdates level 4 starts from.
                    CrewmenManager.getCrewmanByIndex(0).id = "tut3";
                }
                else if (TutorialManager.TutorialLevel() == 5)
                {
                    // Level 5 moves forward to 6 with a fresh arrow under the starmap button. The
                    // arrow sits half the button sprite's height, plus half the arrow's height,
                    // plus 1 below the button's centre.
                    TutorialManager.UpdateTutorialLevel(6);

                    TutorialManager.ClearArrows();
                    TutorialManager.SetCountDown(-999);

                    TutorialManager.ClearArrows();
                    TutorialArrow outsideArrow = new TutorialArrow(0);
                    SUI.GetMain().getButtons().starmapButton.AddChild(outsideArrow);
                    outsideArrow.sortZ = 100;
                    outsideArrow.y = -(SUI.GetMain().getButtons().starmapButton.sprite.height / 2) - outsideArrow.height / 2 - 1;
                    TutorialManager.AddTutorialArrow(outsideArrow);
                }
                else if (TutorialManager.TutorialLevel() == 7)
                {
                    // Level 7 makes the first star on the starmap the current system.
                    SUI.GetStarmap().SetCurrentSystem(SUI.GetStarmap().getAllStars()[0]);
                }



                if (!TutorialManager.TutorialComplete() && CombatManager.inCombat &&
                   TutorialManager.TutorialLevel() <= 7 && TutorialManager.TutorialLevel() >= 6)
                {
                    // At levels 6 and 7 in combat, the UI state depends on hull. Ship 0 at or
                    // below half the visible ship's original armor gets hideUI(10); otherwise it
                    // gets hideUI(5). With armorOrig 100 the threshold is 50.
                    if (ShipManager.getShipByIndex(0).armor <= ShipManager.getCurrentlyVisibleShip().armorOrig / 2)
                    {
                        UIManager.hideUI(10);
                    }
                    else
                    {
                        UIManager.hideUI(5);
                    }
                }

            } // end tutorial level iff else



        }// end tutorial complete if

        foreach (Crewmen tmpCrew in CrewmenManager.getAllCrewmen())
        {
            // pingHealth runs for every crewman on each path that reaches this point.
            tmpCrew.pingHealth();
        }

        // Once a finished tutorial is seen, the preference that allows skipping the tutorial is
        // turned on and saved.
        if (!SettingsManager.canSkipTutorial && TutorialManager.TutorialComplete())
        {
            SettingsManager.canSkipTutorial = true;
            SettingsManager.saveUserPrefs();
        }


        newNOnTutorialGame = false;


        // skip the tutorial
        if (addSomeStuff)
        {
            // Skip-tutorial path: the game just built is temp-saved and the scene restarted, so
            // play continues in a new SpaceManager. skippedTheTutorialAddQuestItem is set after
            // restart and the constructor does not reset it, so the new scene's UpdateMethod adds
            // the quest item.
            StatsAndModiferManager.SetMapLevelTotal(1);

            SaveDataManager.tempSaveGame(SUI);

            // This scene stops updating before restart constructs its replacement. The
            // replacement's constructor then tears this instance down as the previous one.
            RemoveListenForUpdate();
            restart();
            skippedTheTutorialAddQuestItem = true;
            return;
        }


        // The sideways movement flags of every ship are cleared and PositionIt is called on each,
        // leaving the fleet at rest when Initilize ends.
        for (int i = 0; i < ShipManager.getAllShips().Count; i++)
        {
            ShipManager.getShipByIndex(i).goLeft = false;
            ShipManager.getShipByIndex(i).goRight = false;
            ShipManager.getShipByIndex(i).goOffRight = false;
            ShipManager.getShipByIndex(i).goOffLeft = false;
            ShipManager.getShipByIndex(i).PositionIt();
        }

    }


    /// <summary>
    /// Tears down the game this scene holds: UI children, ships, crew and the pending event, then
    /// deallocSpaceManager. deallocSpaceManager repeats several of these steps and also unloads the
    /// recorded atlases.
    /// </summary>
    public void clearCurrentGame()
    {

        SUI.RemoveAllChildren();
        ShipManager.clearCurrentGame();
        CrewmenManager.clearAll();
        EventsManager.registerEventcomplete();
        deallocSpaceManager();


    }

    /// <summary>
    /// Static way to end the current space game from elsewhere. It does nothing when no
    /// SpaceManager has been built.
    /// </summary>
    public static void clear()
    {
        // clear game
        if (instance != null)
        {
            instance.RemoveListenForUpdate();
            instance.RemoveAllChildren();

            instance.clearCurrentGame();
        }
    }

    /// <summary>
    /// Forwards an item to the inventory held through SUI.
    /// </summary>
    public void addItemToInventory(CRInventoryItem item)
    {
        SUI.addItemToInventory(item);
    }

    // Loading the game

    void loadTheGame()
    {

        // Rebuilds the game from the selected save. The finished-tutorial flag is applied first,
        // then the saved tutorial level.
        if (SaveDataManager.getFinishedTutorial())
        {
            StatsAndModiferManager.tutorialComplete = true;
            TutorialManager.SetTutorialComplete();
        }

        TutorialManager.UpdateTutorialLevel(SaveDataManager.GetTutorialLevel());
        // Levels 10 and 12 resume one level earlier. Level 9 reruns the install check, and level
        // 11 reruns the course-setting instruction.
        if (TutorialManager.TutorialLevel() == 10)
        {
            TutorialManager.UpdateTutorialLevel(9);
        }

        if (TutorialManager.TutorialLevel() == 12)
        {
            TutorialManager.UpdateTutorialLevel(11);
        }

        // Reputation and shop restock data are restored. The stats manager then re-reads completed
        // events and used resources and takes planet zones, keyring and unique ids from the save.
        SaveDataManager.loadRep();
        SUI.loadRestockAndShopDataFromSave();

        StatsAndModiferManager.setEventsComplete();
        StatsAndModiferManager.setResourcesUsed();
        StatsAndModiferManager.setPlanetZoneData(SaveDataManager.getPlanetZones());
        StatsAndModiferManager.setkeyringData(SaveDataManager.getAllKeyring());
        StatsAndModiferManager.setUniqueIds(SaveDataManager.getAllUniqueIDs());

        List<Ship> loadShipList = SaveDataManager.getSavedShips();

        // Saved ships join the fleet in saved order, are generated and are attached to the scene.
        // Only the first stays visible.
        for (int i = 0; i < loadShipList.Count; i++)
        {

            ShipManager.addAShipToFleet(loadShipList[i]);

            loadShipList[i].actuallyGenerateTheShip();

            AddChild(loadShipList[i]);

            if (i != 0)
                loadShipList[i].isVisible = false;

        }

        // Crew load after ships, because the repositioning below looks up each crewman's ship by
        // index.
        CrewmenManager.loadCrewMen();

        SaveDataManager.LoadAndGenerateEnemyShips();

        // Inventory entries with an empty saveName are skipped. Captain's cargo items are added
        // without that check.
        foreach (CRInventoryItem item in SaveDataManager.loadAndGetInventoryItems())
        {
            if (item.saveName == string.Empty)
                continue;
            SUI.addItemToInventory(item);
        }

        foreach (CRInventoryItem item in SaveDataManager.loadAndGetCaptainsItems())
        {


            SUI.additemToCaptainsCargo(item);
        }

        StatsAndModiferManager.addDy(SaveDataManager.getCurrentDy());

        SUI.initialMapPos();

        StatsAndModiferManager.SetQuestItems(SaveDataManager.GetQuestItems());

        StatsAndModiferManager.lockREsourcesUsed = false;

        StatsAndModiferManager.setPLanetsComplete();

        IUI.firstLoad = false;



        // if a trait messed up a crewmen, reposition them (like a mini project)
        foreach (Crewmen curCrew in CrewmenManager.getAllCrewmen())
        {

            // Every obstacle tile on a crewman's ship within 16 units of the crewman moves them to
            // a random spot on that ship. Later tiles are measured from the new spot. A crewman at
            // (100, 100) with a tile at (110, 100) is 10 units away and gets moved.
            Ship tmpCurShip = ShipManager.getShipByIndex(curCrew.getCurrentShipIndex());

            foreach (TMXTile t in tmpCurShip.obstacles.tiles)
            {
                float dist = Vector2.Distance(t.GetPosition(), curCrew.GetPosition());

                if (dist <= 16)
                {
                    curCrew.setTotallyAtPosition(tmpCurShip.getRandomSpotOnShip());
                }
            }

        }

        if (returningFromPlanet)
        {
            // Coming back from a planet, ship 0 starts below its spot by half its height plus half
            // the screen height, and desiredPosition.y is set to match. A 200-high ship on a
            // 1080-high screen moves down 100 + 540 = 640 units.
            ShipManager.getShipByIndex(0).y -= ShipManager.getShipByIndex(0).height / 2 + Futile.screen.halfHeight;
            ShipManager.getShipByIndex(0).desiredPosition.y = ShipManager.getShipByIndex(0).y;
        }


    }


    /// <summary>
    /// Builds the start of a game that skips the tutorial: no completed planets or events, slot 4
    /// as last save, 100 DY, map level 1, tutorial level 15 marked complete, one corvette as ship
    /// 0, two random humans, starter items and fixed reputation. The quest item flag set here is
    /// picked up by UpdateMethod after the restart.
    /// </summary>
    void setupASkipTutorialGame()
    {
        skippedTheTutorialAddQuestItem = true;

        StatsAndModiferManager.CLearPlanetsComplete();
        StatsAndModiferManager.ClearEventsComplete();

        Debug.Log("skip tutorial!");

        StatsAndModiferManager.lastSaveUsed = 4;
        StatsAndModiferManager.clearAllBonuses();
        StatsAndModiferManager.clearDY();

        IUI.firstLoad = false;
        StatsAndModiferManager.addDy(100);
        StatsAndModiferManager.updateMapLevel(1);
        // The tutorial is also marked complete below, so TutorialUpdates skips its script for this
        // game.
        TutorialManager.UpdateTutorialLevel(15);

        // The ship is generated and attached to the scene before it joins the fleet.
        // changeCurrentShip(0) then makes it the current ship.
        Ship tmpTutShip = new Ship_human_corvette_one();
        tmpTutShip.actuallyGenerateTheShip();
        AddChild(tmpTutShip);
        ShipManager.addAShipToFleet(tmpTutShip);

        TutorialManager.SetTutorialComplete();
        StatsAndModiferManager.tutorialComplete = true;

        ShipManager.changeCurrentShip(0, false, false);

        int crewToadd = 2;
        for (int i = 0; i < crewToadd; i++)
        {
            CrewmenManager.addCrewmanToGame(CrewGenerator.generateRandomHuman());
        }

        // Starter inventory: seven items, including two copies of CRINVprojectile_human_one, plus
        // INVgun_needlepistol below.
        SUI.addItemToInventory(new CRINVnavigation_human_one());
        SUI.addItemToInventory(new CRINVtactical_human_one());
        SUI.addItemToInventory(new CRINVscanner_human_one());
        SUI.addItemToInventory(new CRINVsleep_human_one());
        SUI.addItemToInventory(new CRINVfood_human_one());
        SUI.addItemToInventory(new CRINVprojectile_human_one());
        SUI.addItemToInventory(new CRINVprojectile_human_one());

        SUI.addItemToInventory(new INVgun_needlepistol());


        // rep: human, kursha, anoa, suna, bashien, pirate, kaidun
        StatsAndModiferManager.clearREp();
        // Reputation is cleared, then set to fixed values. Pirate starts at -25; the others range
        // from 10 to 50. setupATutorialGame uses the same values.
        StatsAndModiferManager.addHumanRep(25);
        StatsAndModiferManager.addKaidunRep(15);
        StatsAndModiferManager.addAnoaRep(20);
        StatsAndModiferManager.addKurshaRep(10);
        StatsAndModiferManager.addPirateRep(-25);
        StatsAndModiferManager.addBashienRep(50);
        StatsAndModiferManager.addSunaRep(25);
    }

    /// <summary>
    /// Builds a standard start: a freighter, 50000 DY, map level 5, tutorial level 100 marked
    /// complete, three inventory items and three random hireable humans. It follows the same order
    /// as the other setups: stats cleared, ship generated and added to scene and fleet, then made
    /// current before crew join.
    /// </summary>
    void setupANewGame()
    {

        StatsAndModiferManager.clearAllBonuses();
        StatsAndModiferManager.clearDY();

        IUI.firstLoad = false;
        StatsAndModiferManager.addDy(50000);
        StatsAndModiferManager.updateMapLevel(5);
        TutorialManager.UpdateTutorialLevel(100);

        Ship tmpTutShip = new Ship_human_Freighter();
        tmpTutShip.actuallyGenerateTheShip();
        AddChild(tmpTutShip);
        ShipManager.addAShipToFleet(tmpTutShip);

        TutorialManager.SetTutorialComplete();
        StatsAndModiferManager.tutorialComplete = true;

        SUI.addItemToInventory(new CRINVnavigation_human_one());
        SUI.addItemToInventory(new CRInvnavigation_human_two());
        SUI.addItemToInventory(new CRINVnavigation_three());


        ShipManager.changeCurrentShip(0, false, false);

        CrewmenManager.addCrewmanToGame(CrewGenerator.createRandomHireableCrewmen("human"));
        CrewmenManager.addCrewmanToGame(CrewGenerator.createRandomHireableCrewmen("human"));
        CrewmenManager.addCrewmanToGame(CrewGenerator.createRandomHireableCrewmen("human"));
    }

    /// <summary>
    /// Builds the scripted tutorial crew and ship, then leaves this scene for a planet landing. The
    /// captain NPC is crewman 0, followed by kursha, anoa, kaidun and human hireables at indexes 1
    /// to 4. TutorialUpdates depends on this order: index 0 is the captain, and the last crewman is
    /// the one arrows and the selector point at.
    /// </summary>
    void setupATutorialGame()
    {
        StatsAndModiferManager.clearAllBonuses();
        StatsAndModiferManager.clearDY();

        IUI.firstLoad = false;
        // addDy(0) right after clearDY leaves the tutorial with no DY.
        StatsAndModiferManager.addDy(0);

        TutorialShip tmpTutShip = new TutorialShip();

        // The tutorial ship's stations are loaded before it joins the fleet. It is then generated
        // and attached to the scene through ShipManager index 0.
        tmpTutShip.loadTutorialStations();
        ShipManager.addAShipToFleet(tmpTutShip);
        ShipManager.getShipByIndex(0).actuallyGenerateTheShip();
        AddChild(ShipManager.getShipByIndex(0));

        ShipManager.changeCurrentShip(0, false, false);


        NPC tmpNpc = new NPC();
        // The captain NPC starts at 50 of 50 health and is set up from the object name string
        // below, on ship 0's map. The string is read by NPC.setupNPC.
        tmpNpc.setOriginalHealth(50f);
        tmpNpc.setHealth(50f);

        TMXobject obj = new TMXobject();
        obj.name = "friendly*1=human=male=black=blackbeard==armor_piratecoat_chestpeice=armor_plainblack_leggings";
        tmpNpc.setupNPC(obj, ShipManager.getShipByIndex(0).map);

        // TutorialUpdates level 7 matches this first name exactly, so a change here needs the same
        // change there.
        tmpNpc.firstName = "CPT. Edward";
        tmpNpc.lastName = "Smith";
        tmpNpc.hoverInfo = tmpNpc.firstName;
        tmpNpc.setStats(25, 50, 20, 15);
        tmpNpc.addTrait(new trait_greasemonkey());

        CrewmenManager.addCrewmanToGame(tmpNpc);

        List<Crewmen> tmpCreate = new List<Crewmen>();

        tmpCreate.Add(CrewGenerator.createRandomHireableCrewmen("kursha"));
        tmpCreate.Add(CrewGenerator.createRandomHireableCrewmen("anoa"));
        tmpCreate.Add(CrewGenerator.createRandomHireableCrewmen("kaidun"));
        tmpCreate.Add(CrewGenerator.createRandomHireableCrewmen("human"));

        // The four hireables each get the same trait as the captain before joining the crew.
        foreach (Crewmen tmpCrew in tmpCreate)
        {
            tmpCrew.addTrait(new trait_greasemonkey());
            CrewmenManager.addCrewmanToGame(tmpCrew);
        }

        // Needs are paused for every crewman at the start of the tutorial. TutorialUpdates level 1
        // sets this again when it moves to level 2.
        foreach (Crewmen tmpCrew in CrewmenManager.getAllCrewmen())
        {
            tmpCrew.pauseNeeds = true;
        }


        CRShipRoom room0 = ShipManager.getShipByIndex(0).getSpecificRoom(0);
        CRShipRoom room1 = ShipManager.getShipByIndex(0).getSpecificRoom(1);
        CRShipRoom room2 = ShipManager.getShipByIndex(0).getSpecificRoom(2);

        // Crewman 0 stands at room 0's centre and crewmen 1 to 4 at room 1's centre.
        // desiredPosition.x is then raised by 64, 96, 32, 0 and 16, so they do not all share one
        // target point.
        CrewmenManager.getCrewmanByIndex(0).setTotallyAtPosition(room0.centerPoint);
        CrewmenManager.getCrewmanByIndex(0).desiredPosition.x += 64;

        CrewmenManager.getCrewmanByIndex(1).setTotallyAtPosition(room1.centerPoint);
        CrewmenManager.getCrewmanByIndex(1).desiredPosition.x += 96;

        CrewmenManager.getCrewmanByIndex(2).setTotallyAtPosition(room1.centerPoint);
        CrewmenManager.getCrewmanByIndex(2).desiredPosition.x += 32;

        CrewmenManager.getCrewmanByIndex(3).setTotallyAtPosition(room1.centerPoint);

        CrewmenManager.getCrewmanByIndex(4).setTotallyAtPosition(room1.centerPoint);
        CrewmenManager.getCrewmanByIndex(4).desiredPosition.x += 16;

        ogshipv = ShipManager.getShipByIndex(0).GetPosition();


        // rep: human, kursha, anoa, suna, bashien, pirate, kaidun
        StatsAndModiferManager.clearREp();
        StatsAndModiferManager.addHumanRep(25);
        StatsAndModiferManager.addKaidunRep(15);
        StatsAndModiferManager.addAnoaRep(20);
        StatsAndModiferManager.addKurshaRep(10);
        StatsAndModiferManager.addPirateRep(-25);
        StatsAndModiferManager.addBashienRep(50);
        StatsAndModiferManager.addSunaRep(25);

        // Crewmen 1, 2 and 3 go onto the scanner, navigation and tactical stations. Initilize
        // redoes this assignment when resuming tutorial level 2.
        Crewmen scanman = CrewmenManager.getCrewmanByIndex(1);
        Crewmen navman = CrewmenManager.getCrewmanByIndex(2);
        Crewmen tacman = CrewmenManager.getCrewmanByIndex(3);


        ShipManager.update();
        CrewmenManager.update();

        foreach (Stations tmpStation in tmpTutShip.getAllStations())
        {
            if (tmpStation.isNavigation == true)
            {
                navman.setTotallyAtPosition(tmpStation.GetPosition());
                navman.GoAndUseAStation(tmpStation);
            }
            else if (tmpStation.isTactical == true)
            {
                tacman.setTotallyAtPosition(tmpStation.GetPosition());
                tacman.GoAndUseAStation(tmpStation);
            }
            else if (tmpStation.isScanner == true)
            {
                scanman.setTotallyAtPosition(tmpStation.GetPosition());
                scanman.GoAndUseAStation(tmpStation);
            }
        }

        // Level 0 is set before the scene is dismantled and its update listener removed. The
        // landing below then hands control to the planet side.
        TutorialManager.UpdateTutorialLevel(0);

        RemoveAllChildren();
        SUI.RemoveAllChildren();
        deallocScene();
        RemoveListenForUpdate();

        foreach (Crewmen tmpCrew in CrewmenManager.getAllCrewmen())
        {
            tmpCrew.pingHealth();
        }

        // move to a planet 
        // brave crewmen!
        string landingPlanet = "sakari_home";

        if (landingPlanet != string.Empty)
        {
            UIManager.GetInstance().ManualLand(landingPlanet);
            PlanetManager.getInstance().manualLoad = false;
        }

    }

    /// <summary>
    /// Loads an atlas at once through Futile's atlas manager and adds its name to atlasesLoaded,
    /// the list unloadAllAtlases walks. atlasesLoaded is created in Initilize, so this must not be
    /// called before Initilize.
    /// </summary>
    public void loadAnAtlas(string path, string name)
    {

        atlasesLoaded.Add(name);
        Futile.atlasManager.LoadAtlas(path + name);
    }


    /// <summary>
    /// Runs on each unpaused loaded frame. The latch is cleared first when no event remains, then
    /// EventsManager advances. A new event, present while the latch is clear, triggers a temp save
    /// into slot 4. Only an enemy event sets the latch and posts the interception alert to the
    /// starmap.
    /// </summary>
    void handleEvents()
    {

        if (!EventsManager.hasEvent() && hasEventData)
        {
            hasEventData = false;
        }

        EventsManager.updates();

        if (EventsManager.hasEvent() && !hasEventData)
        {
            SaveDataManager.tempSaveGame(SUI);
            SaveDataManager.aSaveFileWasSelected(4);

            CRevent tmpEvent = EventsManager.getEvent();

            if (tmpEvent.isEnemyEvent())
            {
                hasEventData = true;
                TextAlertManager.newStarmapString("We have been intercepted by an unknown vessel! Minimize the map to engage.");
            }
            else if (tmpEvent.isExplorable())
            {

            }

        }
        else if (EventsManager.hasEvent() && EventsManager.getEvent().isEnemyEvent())
        {

        }
    }

    /// <summary>
    /// Plays a random ambience sound with a -0.1 modifier whenever the countdown runs out. With
    /// ambientOG at 31, a sound plays on the first call and then about every 31 seconds.
    /// </summary>
    void HandleAmbientSFX()
    {
        ambientCooldown -= Time.deltaTime;
        if (ambientCooldown <= 0)
        {
            CRSoundManager.playSoundEffectMOD(PLAYLIST.getRandomAmbienceEffect(), -0.1f);
            ambientCooldown = ambientOG;
        }
    }

    /// <summary>
    /// Rebuilds the starfield the same way Initilize does. Every current entry, including asteroids
    /// and nebulae, is detached and the list emptied; then halfWidth / 2 new stars are placed at
    /// random over the screen and moved to the back at sortZ -1.
    /// </summary>
    public void ResetTheStars()
    {
        foreach (BGStar star in stars)
        {
            star.RemoveAllChildren();
            star.RemoveFromContainer();
        }

        stars.Clear();

        float xPosition = -Futile.screen.halfWidth;
        for (int i = 0; i < Futile.screen.halfWidth / 2; i++)
        {

            BGStar newStar = new BGStar();
            newStar.setupRandomStar();

            stars.Add(newStar);

            newStar.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
            newStar.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

            AddChild(newStar);
            newStar.sortZ = 1;

            if (newStar.sortZ <= 1f)
            {
                newStar.MoveToBack();
                newStar.sortZ = -1;
            }
        }
    }

    /// <summary>
    /// Sets updateAmt back to 1 at the end of each update, so a larger value set elsewhere lasts a
    /// single frame.
    /// </summary>
    public void HandleSpeedCheck()
    {
        
        updateAmt = 1;
    }

    /// <summary>
    /// One logical frame of the scene. Before loading, it advances TutorialManager and AtlasLoader
    /// and calls Initilize once every atlas is in. After loading, it runs, in this order: fades,
    /// shortcut keys, station placement, unpaused game updates, the save menu, landing, deaths,
    /// new-game requests and the tutorial script.
    /// </summary>
    public void UpdateMethod()
    {

        // hack:
        if (handleCodes())
        {
            // A code that fires ends the frame here, so nothing else updates on that frame.
            return;
        }

        // TutorialManager is updated on every frame, including before loading. TutorialUpdates
        // calls it again while the tutorial is running.
        TutorialManager.Update();

        AtlasLoader.Update();

        if (!loaded)
        {
            if (AtlasLoader.LoadedAllAtlases)
            {
                Initilize();
            }
        }
        else
        {
            // testing save game
            if (StatsAndModiferManager.lastSaveUsed != 4)
                if (UnityEngine.Input.GetKeyUp(KeyCode.F8))
                {
                    //save to a spot where it won't be overwritten
                    SaveDataManager.saveGameDataToNewFile(StatsAndModiferManager.lastSaveUsed, SUI);
                }


            FPSlocker.Update();

            // While the loading screen is up, it fades each frame and is hidden when its fade
            // completes. The black and static fades below wait until it is gone.
            if (LoadingScreen.Active())
            {
                LoadingScreen.Fade();

                if (LoadingScreen.FadeDone())
                {
                    LoadingScreen.Hide();
                }
            }
            else
            {


                // An open quest log below full opacity is set to full.
                if (PUquestlog.Active() && PUquestlog.GetAlpha() < 1)
                {
                    PUquestlog.SetAlpha(1);
                }

                // black fades at 0.03 × modspeed per second, so at modspeed 1 it takes about 33
                // seconds to go from 1 to 0. On the frame it reaches zero, statics switches to the
                // static image. On later frames statics fades at 0.08 per second (12.5 seconds at
                // modspeed 1) while the visible ship rattles at 1.5.
                if (black.alpha > 0)
                {
                    black.alpha -= 0.03f * SettingsManager.modspeed * Time.deltaTime;

                    if (black.alpha <= 0)
                    {
                        statics.element = Futile.atlasManager.GetElementWithName("Atlases/1080static");
                    }
                }
                else if (statics.alpha > 0)
                {
                    statics.alpha -= 0.08f * SettingsManager.modspeed * Time.deltaTime;
                    ShipManager.getCurrentlyVisibleShip().setAndRattleShip(1.5f);
                }
            }

            HandleAmbientSFX();

            // Back from a planet with the loading screen gone: ship 0 is shifted below its spot
            // again and set to rise. The flag is cleared, so this runs once.
            if (returningFromPlanet && !LoadingScreen.Active())
            {
                returningFromPlanet = false;
                ShipManager.getShipByIndex(0).rise = true;
                ShipManager.getShipByIndex(0).y -= ShipManager.getShipByIndex(0).height / 2 + Futile.screen.halfHeight;
                ShipManager.getShipByIndex(0).desiredPosition.y = ShipManager.getShipByIndex(0).y;
            }

            if (ResetStars)
            {
                ResetStars = false;
                ResetTheStars();
            }

            // Tutorial intro at levels 997 and above: the UI is hidden except the minimap and the
            // stars crawl. Level 999 waits for black to finish fading out, then becomes 998. Level
            // 998 fades black back in at 0.1 per second (10 seconds at modspeed 1) and, once
            // opaque, sets level -2 with a countdown of 10. TutorialUpdates turns -2 into level 0.
            if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() >= 997)
            {
                SUI.isVisible = false;
                SUI.GetMain().HideAllButMinimap();
                moveStars(0.01f);

                if (TutorialManager.TutorialLevel() == 999 && black.alpha <= 0)
                {
                    TutorialManager.UpdateTutorialLevel(998);
                }
                else if (TutorialManager.TutorialLevel() == 998)
                {
                    black.alpha += 0.1f * SettingsManager.modspeed * Time.deltaTime;
                    SUI.isVisible = false;
                    if (black.alpha >= 1)
                    {
                        TutorialManager.UpdateTutorialLevel(-2);
                        TutorialManager.SetCountDown(10);
                    }
                }
            }

            // sound manager update
            CRSoundManager.getInstance().update();



            // FX manager update
            SpecialFX.updater();

            // Shortcut keys are read only while the ship menu is closed and no landing is in
            // progress. GetKeyUp reports a key once, on release.
            if (!ShipMenu.active() && !SSUI.landing)
            {
                if (UnityEngine.Input.GetKeyUp(KeyCode.I))
                {
                    if (TutorialManager.TutorialComplete() ||
                        TutorialManager.TutorialLevel() >= 7)
                    {
                        if (SUI.inInventory)
                        {
                            if (!SUI.InventoryHoldingItem())
                            {
                                SUI.goToMainScreen();
                            }

                        }
                        else
                        {
                            SUI.goToInventoryScreen();
                        }
                    }
                }


                // L toggles the quest log, and only from the main screen.
                if (SUI.inMain)
                {
                    if (UnityEngine.Input.GetKeyUp(KeyCode.L))
                    {

                        if (!PUquestlog.Active())
                        {
                            PUquestlog.Display(this);
                        }
                        else
                        {
                            PUquestlog.Hide();
                        }
                    }
                }

                // Space toggles tactical pause from the main screen, under the same tutorial gate
                // as the inventory.
                if (SUI.inMain && UnityEngine.Input.GetKeyUp(KeyCode.Space))
                {
                    if (TutorialManager.TutorialComplete() ||
                            TutorialManager.TutorialLevel() >= 7)
                    {
                        if (!PauseManager.tacticalPause)
                        {
                            PauseManager.tacticalPause = true;
                        }
                        else
                        {
                            PauseManager.tacticalPause = false;
                        }
                    }
                }

                // Without a finished tutorial, P leaves the star system screen from level 8 but
                // opens it only above level 8. At level 8 the screen can be closed but not opened.
                if (UnityEngine.Input.GetKeyUp(KeyCode.P))
                {
                    if (SUI.inStarSystemScreen)
                    {
                        if (TutorialManager.TutorialComplete() ||
                            TutorialManager.TutorialLevel() >= 8)
                        {
                            SUI.goToMainScreen();
                        }
                    }
                    else
                    {
                        if (TutorialManager.TutorialComplete() ||
                            TutorialManager.TutorialLevel() > 8)
                        {
                            SUI.goStarSystemScreen();
                        }
                    }

                }

                // M toggles the starmap with no tutorial gate.
                if (UnityEngine.Input.GetKeyUp(KeyCode.M))
                {
                    if (SUI.inStarmap)
                    {
                        SUI.goToMainScreen();
                    }
                    else
                    {
                        SUI.goToStarmapScreen();
                    }

                }

                // C toggles the crew screen from level 8. It is ignored while the crew screen
                // holds an item or SUI reports text being typed.
                if (UnityEngine.Input.GetKeyUp(KeyCode.C) &&
                     !SUI.CrewScreenHoldingItem() &&
                    !SUI.FileIsTyping())
                {
                    if (TutorialManager.TutorialComplete() ||
                        TutorialManager.TutorialLevel() >= 8)
                    {
                        if (SUI.inCrewScreen)
                        {
                            SUI.goToMainScreen();
                        }
                        else
                        {
                            SUI.goCrewScreen();
                        }
                    }
                }

            } // end if shipmenu not open

            // The F check runs unless the ship menu is open with its writer in use. From the main
            // screen at level 8 or later, F requests the menu through pleaseDisplay or hides an
            // open one.
            if (!ShipMenu.active() || !ShipMenu.usingWriter)
            {
                if (TutorialManager.TutorialComplete() ||
                        TutorialManager.TutorialLevel() >= 8)
                {
                    if (SUI.inMain)
                    {
                        if (UnityEngine.Input.GetKeyUp(KeyCode.F))
                        {

                            if (!ShipMenu.active())
                            {
                                ShipMenu.pleaseDisplay = true;
                            }
                            else
                            {
                                ShipMenu.hide();
                            }
                        }
                    }
                }
                
            }

            // handle placing a station or not
            if (SUI.placeAstation)
                placeAStation();

            // pause if inventory is being used, or ship chosen is being used
            // updates because they are moving, so needs to be stopped across the board
            // workshop menu

            if (!PauseManager.pause)
            {
                // pause gates all game simulation here: events, stars, UI, crew, ships, the rift
                // and hover info. placeAStation and the in-game menu both set pause.
                handleEvents();
                // Stars scroll at the UI's current engine speed.
                moveStars(SUI.getCurrentEngineSpeed());

                // After a skip-tutorial restart, this adds the quest item with log index 21 once,
                // against the current instance, then clears the flag.
                if (skippedTheTutorialAddQuestItem)
                {
                    skippedTheTutorialAddQuestItem = false;
                    StatsAndModiferManager.AddQuestItem(new QuestItem { logIndex = 21 }, instance);
                }

                updateUI();
                updateCrew();
                updateShip();

                if (rift != null)
                {
                    rift.update();
                    if (rift.complete)
                    {
                        rift.RemoveAllChildren();
                        rift.RemoveFromContainer();
                        rift = null;
                    }
                }

                HoverInfoManager.update();

            }


            if (!PauseManager.pause)
            {
                // Escape backs out one layer per press. Any other screen returns to main; then an
                // open ship menu with no prompt closes; then an open quest log closes; only on a
                // bare main screen does Escape open the save menu. It is ignored while the
                // inventory or crew screen holds an item.
                if (Input.GetKeyUp(KeyCode.Escape) && !SUI.InventoryHoldingItem() && !SUI.CrewScreenHoldingItem())
                {
                    if (!SUI.inMain)
                    {
                        SUI.goToMainScreen();
                    }
                    else if (ShipMenu.active() && !YesNoPrompt.active())
                    {
                        ShipMenu.hide();
                    }
                    else if (PUquestlog.Active())
                    {
                        PUquestlog.Hide();
                    }
                    else
                    {
                        SUI.goToSave();
                    }



                } // end on escape

                // A save request from the UI opens the in-game menu on top at sortZ 1000 and
                // pauses the game. The request is cleared first, so one menu opens per request.
                if (SUI.pleasesave())
                {
                    SUI.clearPleaseSave();

                    IGmainMenu tmpMenu = new IGmainMenu(this);
                    AddChild(tmpMenu);
                    tmpMenu.sortZ = 1000;
                    PauseManager.pause = true;

                }
            }

            // land clears pleaseLand, so a landing starts once per request.
            if (SSUI.pleaseLand && !SSUI.landing)
            {
                land();
            }

            // handleDeaths is called even while paused, but returns immediately in that case.
            handleDeaths();

            // A new-game request from the save screen clears this game and switches to a fresh
            // SpaceManager built with false. Its Initilize then chooses a branch by the current
            // file number.
            if (SaveFileScreen.pleaseInitializeNewGame)
            {
                SaveFileScreen.pleaseInitializeNewGame = false;
                deallocSpaceManager();
                StatsAndModiferManager.clearDY();
                SpaceManager newManager = new SpaceManager(false);
                SceneManager.switchToNewScene(newManager);
                PauseManager.pause = false;
            }
            
            
            handleCodes();
            // TutorialUpdates runs after all of the frame's game updates. It returns at once when
            // the scene is not loaded or has no crew.
            TutorialUpdates();

            if (flashStatic)
            {
                flashStatic = false;
                statics.alpha = 0.8f;
            }
        }
    }

    /// <summary>
    /// Per-frame listener that calls UpdateMethod updateAmt times. The loop bound reads updateAmt
    /// while a copy counts down, so after n calls the copy is 0, updateAmt becomes 1, and
    /// HandleSpeedCheck sets 1 again. With updateAmt at 3, this frame runs three logical updates
    /// and the next frame runs one.
    /// </summary>
    public void update()
    {
        int tmpUpdates = updateAmt;
        for (int i = 0; i < updateAmt; i++)
        {
            UpdateMethod();
            tmpUpdates--;
        }
        updateAmt = tmpUpdates;
        if (updateAmt <= 0)
        {
            updateAmt = 1;
        }

        HandleSpeedCheck();
    }

    /// <summary>
    /// Scripted tutorial, moved one step per call by TutorialManager level. Within a level,
    /// progress is stored in crewman 0's id (tut1 to tut8), other crewmen's ids, miscCounter,
    /// droneFight and the countdown. Most steps show an ObjectiveWindow message at the left of the
    /// screen and point TutorialArrow objects at what to click. Levels -2 to 4 form one if-else
    /// chain and 5 to 15 a second, so a step that sets level 5 is followed by level 5's code in the
    /// same call.
    /// </summary>
    void TutorialUpdates()
    {

        if (!loaded)
        {
            return;
        }

        // Crew indexes are used throughout, so with no crewmen the script does nothing.
        if (CrewmenManager.getAllCrewmen().Count <= 0)
        {
            return;
        }

        // temp for me until tutorial is over, but toggling on and off won't work

        if (!TutorialManager.TutorialComplete())
        {

            if (tutorialContainer != null)
            {
                if (tutorialContainer.alpha < 1)
                {
                    tutorialContainer.alpha += 0.25f * Time.deltaTime;
                    tutorialContainer.y -= 2.5f * Time.deltaTime;
                    y += 2.5f * Time.deltaTime;
                }
            }

            TutorialManager.Update();

            // Up to level 3, outside combat, stars drift at 0.001.
            if (TutorialManager.TutorialLevel() <= 3 && !CombatManager.inCombat)
            {
                moveStars(0.001f);
            }

            if (TutorialManager.TutorialLevel() == -2)
            {
                // Level -2, set at the end of the intro fade, becomes level 0 and ends the call.
                TutorialManager.UpdateTutorialLevel(0);
                return;
            }
            else if (TutorialManager.TutorialLevel() == -1)
            {
                // Level -1 waits for the countdown to reach zero and the captain to stop talking.
                // The captain then gives the landing order and the level becomes 0.
                if (TutorialManager.GetCountdown() <= 0 &&
                    !CrewmenManager.getCrewmanByIndex(0).IsTalking())
                {
                    CrewmenManager.getCrewmanByIndex(0).newMessage("We travel where adventure lives... within reason! Land us on planet Sakari!");
                    TutorialManager.UpdateTutorialLevel(0);
                }
            }
            else if (TutorialManager.TutorialLevel() == 0 && !SpecialFX.IsObjectTalking(CrewmenManager.getCrewmanByIndex(0)))
            {
                // Level 0 lands on the tutorial planet once the captain's speech has ended. Combat
                // is closed, a temp save goes to slot 4, and the ship plus the captain's items go
                // to PlanetManager. The scene switch is made, this scene's UI removed and the
                // scene deallocated, the initial gear added, and the switch made again.
                CombatManager.endCombat();

                LoadingScreen.Display();
                SaveDataManager.tempSaveGame(SUI);
                SaveDataManager.aSaveFileWasSelected(4);

                PlanetMap landingZone = new Sakari_Home();
                SSUI.pleaseLand = false;
                PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0), landingZone, UIManager.GetInstance().getCaptainsItems());

                SceneManager.switchToNewScene(PlanetManager.getInstance());
                SUI.RemoveAllChildren();
                deallocScene();

                PlanetManager.getInstance().addInitialGear(SUI.getCaptainsItems());
                SceneManager.switchToNewScene(PlanetManager.getInstance());
                return;
            }
            else if (TutorialManager.TutorialLevel() == 1)
            {


                // Level 1 runs only once the opening fade is done and the captain is silent. Its
                // sub-steps are told apart by ids: the second-to-last crewman gets td when the
                // sleep objective starts, and the captain gets tut1 when it ends.
                if (black.alpha <= 0 && !CrewmenManager.getCrewmanByIndex(0).IsTalking())
                {
                    // First pass: countdown 180, the sleep objective, and arrows on the last
                    // crewman and on every sleep station. The last crewman's sleep is set to a
                    // tenth of the second-to-last crewman's maximum; with a maximum of 100 that is
                    // 10.
                    if (CrewmenManager.getCrewmanByIndex(0).id != "tut1" && CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 2).id != "td")
                    {
                        CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 2).id = "td";
                        TutorialManager.SetCountDown(180);
                        TutorialManager.ClearArrows();

                        ObjectiveWindow.show(this);
                        ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                        ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                        ObjectiveWindow.newMessages("Have your crewmen rest by using a 'sleep tube'");

                        CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).SetSleep(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 2).GetMaxSleep() / 10);

                        UIManager.hideUI(1);

                        TutorialArrow outsideArrow = new TutorialArrow(0);
                        CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).AddChild(outsideArrow);
                        outsideArrow.y = -CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).height / 2;
                        outsideArrow.y -= outsideArrow.height / 2;
                        outsideArrow.sortZ = 10;
                        TutorialManager.AddTutorialArrow(outsideArrow);

                        foreach (Stations tmpStation in ShipManager.getShipByIndex(0).getAllStations())
                        {
                            if (tmpStation.isSleep)
                            {
                                TutorialArrow insideArrow = new TutorialArrow(2);
                                tmpStation.AddChild(insideArrow);
                                insideArrow.sortZ = 100;
                                insideArrow.y = tmpStation.height / 2 + outsideArrow.height / 2 + 1;
                                TutorialManager.AddTutorialArrow(insideArrow);

                            }
                        }
                    }
                    else if (CrewmenManager.getCrewmanByIndex(0).id != "tut1" && TutorialManager.GetCountdown() > 0)
                    {
                        // While the countdown runs, it drops 0.1 × modspeed per second, plus 0.5
                        // more while the last crewman is using something. At modspeed 1, 180 lasts
                        // 1800 seconds idle or 300 seconds with the crewman busy. The objective
                        // closes once the crewman is busy.
                        if (!CrewmenManager.getCrewmanByIndex(0).IsTalking())
                        {
                            TutorialManager.SetCountDown(TutorialManager.GetCountdown() - 0.1f * SettingsManager.modspeed * Time.deltaTime);

                            if (CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).inUse)
                            {
                                TutorialManager.SetCountDown(TutorialManager.GetCountdown() - 0.5f * SettingsManager.modspeed * Time.deltaTime);

                                if (ObjectiveWindow.active())
                                    ObjectiveWindow.hide();
                            }
                        }

                    }
                    else if (CrewmenManager.getCrewmanByIndex(0).id != "tut1" && TutorialManager.GetCountdown() <= 0 && !CrewmenManager.getCrewmanByIndex(0).IsTalking())
                    {

                        // Countdown over: the arrow goes back on the last crewman, and the captain
                        // names them in a scolding message. Their station use is cleared, and the
                        // captain is marked tut1.
                        ObjectiveWindow.hide();

                        TutorialManager.ClearArrows();
                        TutorialArrow outsideArrow = new TutorialArrow(0);
                        CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).AddChild(outsideArrow);
                        outsideArrow.y = -CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).height / 2;
                        outsideArrow.y -= outsideArrow.height / 2;
                        outsideArrow.sortZ = 10;
                        TutorialManager.AddTutorialArrow(outsideArrow);

                        int tmpDude = CrewmenManager.getAllCrewmen().Count - 1;
                        string name = CrewmenManager.getCrewmanByIndex(tmpDude).firstName +
                            " " + CrewmenManager.getCrewmanByIndex(tmpDude).lastName;

                        CrewmenManager.getCrewmanByIndex(0).newMessage(name + "! This is a ship of discipline! Use stations wildly until it helps the ship!");
                        UIManager.hideUI(1);
                        CrewmenManager.getCrewmanByIndex(tmpDude).clearUsing();
                        CrewmenManager.getCrewmanByIndex(0).id = "tut1";
                    }
                    else if (!CrewmenManager.getCrewmanByIndex(0).IsTalking())
                    {
                        // Captain already tut1: the critical-station objective is shown if not
                        // already open, and level 2 begins. Arrows go on every station that is
                        // powered, undamaged and free; medical, food, sleep and entertainment
                        // stations are left out. Needs are paused for all crew.
                        if (!ObjectiveWindow.active())
                        {
                            ObjectiveWindow.show(this);
                            ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                            ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                            ObjectiveWindow.newMessages("Have your crewmen use one of the critical ship stations.");
                        }

                        TutorialManager.UpdateTutorialLevel(2);

                        TutorialManager.ClearArrows();
                        int tmpDude = CrewmenManager.getAllCrewmen().Count - 1;

                        foreach (Stations tmpStation in ShipManager.getShipByIndex(0).getAllStations())
                        {

                            if (!tmpStation.isMedical &&
                                !tmpStation.isFood &&
                                !tmpStation.isSleep &&
                                !tmpStation.isEntertainment &&
                                tmpStation.isPowered() &&
                                !tmpStation.isDamaged() &&
                                !tmpStation.inUse)
                            {

                                TutorialArrow insideArrow = new TutorialArrow(2);
                                tmpStation.AddChild(insideArrow);
                                insideArrow.sortZ = 100;
                                insideArrow.y = tmpStation.height / 2 + insideArrow.height / 2 + 1;
                                TutorialManager.AddTutorialArrow(insideArrow);
                            }

                        }

                        foreach (Crewmen tmpDudes in CrewmenManager.getAllCrewmen())
                        {
                            tmpDudes.pauseNeeds = true;
                        }

                    }

                }
                else if (!CrewmenManager.getCrewmanByIndex(0).IsTalking())
                {
                    // While black has not faded out, the captain's opening line is queued whenever
                    // the captain is silent. The second-to-last crewman gets tdzero, which is not
                    // td, so the first pass above still runs after the fade.
                    CrewmenManager.getCrewmanByIndex(0).newMessage("Space... the most attractive frontier");
                    CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 2).id = "tdzero";
                    UIManager.hideUI(1);
                }
            }
            else if (TutorialManager.TutorialLevel() == 2)
            {
                // Level 2 keeps the last crewman's selector pulsing with a left-click hint until
                // that crewman is selected.
                if (!CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).isSelected)
                {
                    CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).showLeftClick = true;
                    CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).GetSelector().animate();
                }
                else
                {
                    CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).GetSelector().ShowSelector();
                }

                // Until the captain is tut2, this level waits for the last crewman to use
                // something. Using a station that is not sleep, medical, food or entertainment
                // sets the crewman's user field to station.
                if (CrewmenManager.getCrewmanByIndex(0).id != "tut2")
                {

                    int tmpDude = CrewmenManager.getAllCrewmen().Count - 1;

                    if (CrewmenManager.getCrewmanByIndex(tmpDude).inUse || CrewmenManager.getCrewmanByIndex(tmpDude).user != string.Empty)
                    {

                        Stations checkThis = ShipManager.getShipByIndex(0).GetStationById(CrewmenManager.getCrewmanByIndex(tmpDude).itemToUse);
                        if (checkThis != null)
                        {
                            if (!checkThis.isSleep &&
                                  !checkThis.isMedical &&
                                  !checkThis.isFood &&
                                  !checkThis.isEntertainment)
                            {
                                CrewmenManager.getCrewmanByIndex(tmpDude).user = "station";
                            }
                        }

                        // Crewman 1's id blam marks that the repair demonstration has started. The
                        // first time, every station on the visible ship is repaired. Then up to
                        // 200 random picks look for a station with no user to damage, with a ship
                        // rattle and a remark from crewman 2. If none of the 200 picks is free, no
                        // station is damaged.
                        if (CrewmenManager.getCrewmanByIndex(1).id != "blam")
                        {

                            UIManager.hideUI(1);
                            ObjectiveWindow.hide();
                            ObjectiveWindow.show(this);

                            ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                            ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                            ObjectiveWindow.newMessages("Repairing your ship is important to survive! Notice how the crew repair the stations.");
                            TutorialManager.SetCountDown(30);

                            // fix all other stations
                            CrewmenManager.getCrewmanByIndex(1).id = "blam";

                            int tmpSt = 0;

                            foreach (Stations tmpStat in ShipManager.getCurrentlyVisibleShip().getAllStations())
                            {
                                tmpStat.repaired();
                            }

                            for (int i = 0; i < 200; i++)
                            {
                                int rand = UnityEngine.Random.Range(0, ShipManager.getCurrentlyVisibleShip().getAllStations().Count);
                                if (ShipManager.getCurrentlyVisibleShip().getAllStations()[rand].user == string.Empty)
                                {
                                    tmpSt = rand;

                                    ShipManager.getCurrentlyVisibleShip().getAllStations()[tmpSt].damageStation();
                                    ShipManager.getCurrentlyVisibleShip().setAndRattleShip(8);
                                    CrewmenManager.getCrewmanByIndex(2).newMessage ("What a bucket of bolts...");
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Once the demonstration has started, the countdown of 30 drops 0.1 ×
                            // modspeed per second (300 seconds at modspeed 1). When it is out and
                            // no station on the visible ship is damaged, the rift spawns just
                            // behind ship 0 (sortZ 0.1 lower) and the captain is marked tut2.
                            // While any station stays damaged, nothing changes.
                            bool tmpExit = true;

                            // exit when the countdown is over or when the damaged station is fixed
                            if (TutorialManager.GetCountdown() <= 0)
                            {

                                foreach (Stations tmpStation in ShipManager.getCurrentlyVisibleShip().getAllStations())
                                {
                                    if (tmpStation.isDamaged())
                                    {
                                        tmpExit = false;
                                        break;
                                    }
                                }

                                if (tmpExit)
                                {


                                    TutorialManager.ClearArrows();

                                    CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).GetSelector().ShowSelector();

                                    rift = new TutorialRift();
                                    AddChild(rift);
                                    rift.sortZ = ShipManager.getShipByIndex(0).sortZ - 0.1f;

                                    CrewmenManager.getCrewmanByIndex(0).newMessage("An anomaly! Run!");
                                    CrewmenManager.getCrewmanByIndex(0).id = "tut2";
                                }
                            }
                            else
                            {
                                TutorialManager.SetCountDown(TutorialManager.GetCountdown() - 0.1f * SettingsManager.modspeed * Time.deltaTime);

                            }


                        }

                    }
                }
                else
                {

                    // Captain tut2: arrows are cleared on each call. Once the captain stops
                    // talking, the starmap objective is shown, arrows go under the star system
                    // named Trenzalore and under the starmap button, and the level becomes 3.
                    if (CrewmenManager.getCrewmanByIndex(0).id == "tut2")
                    {
                        TutorialManager.ClearArrows();
                        if (!SpecialFX.IsObjectTalking(CrewmenManager.getCrewmanByIndex(0)))
                        {
                            CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).GetSelector().ShowSelector();

                            ObjectiveWindow.hide();
                            ObjectiveWindow.show(this);
                            ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                            ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                            ObjectiveWindow.newMessages("the ship travels by using a powerful starmap. Open it, and set course to 'Trenzalore'");

                            foreach (CRStarSystem tmpQuickie in UIManager.GetInstance().getAllStars())
                            {

                                if (tmpQuickie.name == "Trenzalore")
                                {
                                    Debug.Log("found arrow");
                                    TutorialArrow outsideArrow = new TutorialArrow(0);
                                    outsideArrow.sortZ = 5;
                                    tmpQuickie.container.AddChild(outsideArrow);
                                    outsideArrow.sortZ = 100;
                                    // The arrow sits below the star: the star's y, minus half the
                                    // star's height, minus 1, minus half the arrow's height. A
                                    // star at y 40 with height 20 and a 10-high arrow gives 40 -
                                    // 10 - 1 - 5 = 24.
                                    outsideArrow.y = tmpQuickie.y - tmpQuickie.height / 2;
                                    outsideArrow.y -= 1 + outsideArrow.height / 2;
                                    outsideArrow.x = tmpQuickie.x;
                                    TutorialManager.AddTutorialArrow(outsideArrow);
                                    break;
                                }
                            }

                            TutorialArrow outsideArrow2 = new TutorialArrow(0);
                            SUI.GetMain().getButtons().starmapButton.AddChild(outsideArrow2);
                            outsideArrow2.sortZ = 100;
                            outsideArrow2.y = -(SUI.GetMain().getButtons().starmapButton.sprite.height / 2) - outsideArrow2.height / 2 - 1;
                            TutorialManager.AddTutorialArrow(outsideArrow2);

                            UIManager.hideUI(2);
                            TutorialManager.UpdateTutorialLevel(3);
                        }

                    }
                }
            }
            else if (TutorialManager.TutorialLevel() == 3)
            {
                // Level 3 shows the last crewman's selector on every call.
                CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).GetSelector().ShowSelector();
                if (CrewmenManager.getCrewmanByIndex(0).id == "tut2")
                {
                    // Captain tut2 waits until the ship is travelling to Trenzalore while
                    // soft-paused. It then returns to the main screen, marks the captain tut3 and
                    // sets a countdown of 15.
                    if (STUI.isTraveling() && StarmapManager.currentDestination == "Trenzalore" && PauseManager.softPause)
                    {
                        UIManager.GetInstance().goToMainScreen();
                        CrewmenManager.getCrewmanByIndex(0).id = "tut3";
                        TutorialManager.SetCountDown(15);
                    }
                }
                else if (TutorialManager.GetCountdown() > 0)
                {
                    // This countdown drops 0.05 × modspeed per second, so 15 lasts 300 seconds at
                    // modspeed 1 before the probe fight.
                    TutorialManager.SetCountDown(TutorialManager.GetCountdown() - 0.05f * SettingsManager.modspeed * Time.deltaTime);
                }
                else if (!TutorialManager.droneFight)
                {
                    // If enemy 0 is named Probe and has been destroyed, the fight jumps to its
                    // last sub-step, miscCounter 3.
                    if (CombatManager.inCombat && EnemyShipManager.getEnemyByIndex(0).armor <= 0 &&
                        EnemyShipManager.getEnemyByIndex(0).shipName == "Probe" )
                    {
                        TutorialManager.miscCounter = 3;
                    }


                    // Outside combat, the probe encounter starts as an enemy event. All crew stop
                    // using stations and every station on ship 0 is freed, so crew must be
                    // assigned again in the steps below.
                    if (!CombatManager.inCombat)
                    {
                        TutorialManager.ClearArrows();
                        CRevent tmpEvent = new CRevent();

                        string enemyName = "enemy_probe";

                        List<string> tmpToAdd = new List<string>();
                        tmpToAdd.Add(enemyName);

                        tmpEvent.setAsEnemyEvent(tmpToAdd, true);
                        EventsManager.setEvent(tmpEvent);

                        ObjectiveWindow.hide();

                        CrewmenManager.getCrewmanByIndex(0).newMessage("Hostile probe! Take it out!");

                        for (int i = 0; i < CrewmenManager.getAllCrewmen().Count; i++)
                        {
                            CrewmenManager.getCrewmanByIndex(i).clearUsing();
                        }

                        foreach (Stations tmpStation in ShipManager.getShipByIndex(0).getAllStations())
                        {
                            tmpStation.clearUser();
                        }

                        UIManager.hideUI(3);
                    }
                    else
                    {

                        if (!CrewmenManager.getCrewmanByIndex(0).IsTalking())
                        {
                            // miscCounter walks the probe fight. 0 waits for ship 0's
                            // hasNavigation, 1 for player 0's isMoving, 2 for hasScanner plus a
                            // scanned enemy, and 3 for EnemyShipManager.HasVictory. Each sub-step
                            // shows its objective only when none is open, and closes it when
                            // moving on.
                            if (TutorialManager.miscCounter == 0)
                            {
                                if (!ShipManager.getShipByIndex(0).hasNavigation &&
                                    !ObjectiveWindow.active())
                                {
                                    ObjectiveWindow.show(this);
                                    ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                                    ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                                    ObjectiveWindow.newMessages("You can now select any crewmen. Find and assign a crewmen to the navigation station.");
                                    TutorialManager.ClearArrows();

                                    TutorialArrow insideArrow = new TutorialArrow(2);
                                    for (int i = 0; i < ShipManager.getShipByIndex(0).getAllStations().Count; i++)
                                    {
                                        if (ShipManager.getShipByIndex(0).getAllStations()[i].isNavigation)
                                        {
                                            ShipManager.getShipByIndex(0).getAllStations()[i].AddChild(insideArrow);
                                            insideArrow.y += ShipManager.getShipByIndex(0).getAllStations()[i].height / 2;
                                            insideArrow.y += insideArrow.height / 2;
                                            insideArrow.y += 1;
                                        }
                                    }

                                    TutorialManager.AddTutorialArrow(insideArrow);


                                }
                                else if (ShipManager.getShipByIndex(0).hasNavigation)
                                {
                                    TutorialManager.miscCounter = 1;
                                    ObjectiveWindow.hide();
                                }

                            }
                            else if (TutorialManager.miscCounter == 1)
                            {

                                if (CombatManager.GetPlayerByIndex(0).isMoving)
                                {
                                    TutorialManager.miscCounter = 2;
                                    ObjectiveWindow.hide();
                                }
                                else if (!ObjectiveWindow.active())
                                {
                                    TutorialManager.ClearArrows();

                                    ObjectiveWindow.show(this);
                                    ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                                    ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                                    ObjectiveWindow.newMessages("You can move around the combat screen below by right clicking.");
                                }
                            }
                            else if (TutorialManager.miscCounter == 2)
                            {

                                if (ShipManager.getShipByIndex(0).hasScanner)
                                {
                                    foreach (Ship tmpShip in EnemyShipManager.getAllShips())
                                    {

                                        if (tmpShip.isScanned)
                                        {
                                            TutorialManager.miscCounter = 3;
                                            ObjectiveWindow.hide();
                                            break;
                                        }
                                    }
                                }
                                else if (!ObjectiveWindow.active())
                                {
                                    ObjectiveWindow.show(this);
                                    ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                                    ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                                    ObjectiveWindow.newMessages("Sensors are needed! Find and Assign a crewmen to the scanner station, then click the hostile icon");
                                    TutorialManager.ClearArrows();

                                    TutorialArrow insideArrow0 = new TutorialArrow(2);
                                    for (int i = 0; i < ShipManager.getShipByIndex(0).getAllStations().Count; i++)
                                    {
                                        if (ShipManager.getShipByIndex(0).getAllStations()[i].isScanner)
                                        {
                                            ShipManager.getShipByIndex(0).getAllStations()[i].AddChild(insideArrow0);
                                            insideArrow0.y += ShipManager.getShipByIndex(0).getAllStations()[i].height / 2;
                                            insideArrow0.y += insideArrow0.height / 2;
                                            insideArrow0.y += 1;
                                        }
                                    }

                                    TutorialArrow insideArrow1 = new TutorialArrow(2);
                                    CombatManager.GetEnemyByIndex(0).AddChild(insideArrow1);
                                    insideArrow1.y += insideArrow0.height / 2;
                                    insideArrow1.y += 1;
                                    insideArrow1.y += CombatManager.GetEnemyByIndex(0).height / 2;

                                    TutorialManager.AddTutorialArrow(insideArrow0);
                                    TutorialManager.AddTutorialArrow(insideArrow1);
                                }
                            }
                            else if (TutorialManager.miscCounter == 3)
                            {
                                // Victory ends the probe fight: miscCounter returns to 0,
                                // droneFight is set so this branch is not entered again, and the
                                // call ends.
                                if (EnemyShipManager.HasVictory())
                                {
                                    TutorialManager.miscCounter = 0;
                                    TutorialManager.droneFight = true;
                                    ObjectiveWindow.hide();
                                    return;
                                }

                                if (!ObjectiveWindow.active())
                                {
                                    ObjectiveWindow.show(this);
                                    ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                                    ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                                    ObjectiveWindow.newMessages("Find and Assign a crewmen to a tactical station, Then Swap guns below to 'on' to fire.");
                                    UIManager.hideUI(4);

                                    TutorialManager.ClearArrows();

                                    TutorialArrow outsideArrow = new TutorialArrow(2);
                                    SUI.GetMain().GetWeaponMenu().container.AddChild(outsideArrow);
                                    outsideArrow.sortZ = 100;
                                    outsideArrow.x = SUI.GetMain().GetWeaponMenu().x;
                                    outsideArrow.y = SUI.GetMain().GetWeaponMenu().y + SUI.GetMain().GetWeaponMenu().height / 2;
                                    outsideArrow.y += 1 + outsideArrow.height / 2;
                                    TutorialManager.AddTutorialArrow(outsideArrow);

                                    TutorialArrow insideArrow = new TutorialArrow(2);
                                    for (int i = 0; i < ShipManager.getShipByIndex(0).getAllStations().Count; i++)
                                    {
                                        if (ShipManager.getShipByIndex(0).getAllStations()[i].isTactical)
                                        {
                                            ShipManager.getShipByIndex(0).getAllStations()[i].AddChild(insideArrow);
                                            insideArrow.y += ShipManager.getShipByIndex(0).getAllStations()[i].height / 2;
                                            insideArrow.y += insideArrow.height / 2;
                                            insideArrow.y += 1;
                                        }
                                    }
                                    TutorialManager.AddTutorialArrow(insideArrow);
                                }
                            }
                        }

                        // When the first arrow is on the weapon menu's container, the gun step is
                        // active. That arrow is cleared once any gun on ship 0 has autoFire on.
                        if (TutorialManager.GetArrowCount() > 0 && SUI.GetMain().GetWeaponMenu().container == TutorialManager.GetArrows()[0].container)
                        {
                            for (int i = 0; i < ShipManager.getShipByIndex(0).getGuns().Length; i++)
                            {
                                if (ShipManager.getShipByIndex(0).getGuns()[i] != null && ShipManager.getShipByIndex(0).getGuns()[i].autoFire)
                                {
                                    TutorialManager.ClearArrows();
                                }
                            }
                        }
                    }
                }
                else if (!CombatManager.inCombat)
                {
                    // After the probe, outside combat, the countdown runs down and then the pirate
                    // fighter encounter starts. Its setAsEnemyEvent call passes false as the
                    // second argument, unlike the probe and abductor events.
                    if (TutorialManager.GetCountdown() <= 0)
                    {

                        TutorialManager.ClearArrows();
                        CRevent tmpEvent = new CRevent();

                        string enemyName = "enemy_pirate_fighter";

                        List<string> tmpToAdd = new List<string>();
                        tmpToAdd.Add(enemyName);

                        tmpEvent.setAsEnemyEvent(tmpToAdd, false);
                        EventsManager.setEvent(tmpEvent);
                        UIManager.hideUI(3);

                        // begin combat

                    }
                    else
                    {
                        TutorialManager.SetCountDown(TutorialManager.GetCountdown() - 0.1f * SettingsManager.modspeed * Time.deltaTime);
                    }
                }
                else
                {

                    // comm the enemy, then change level
                    // then makes combat begin after quick bit 

                    // also warped in enemy

                    CommData tmpData = new CommData();
                    // In combat with the pirate, the communications screen opens with the pirate
                    // portrait, the diplo_mean music and the tutorialcom dialogue from
                    // commdialogue.xml. Level 4 follows, and a pirate fighter is stored as
                    // CombatManager.warpedInEnemy.
                    tmpData.music = "diplo_mean";
                    tmpData.portrait = new Portrait();
                    tmpData.document = "Assets/Resources/TextFiles/commdialogue.xml";
                    tmpData.path = "//NPCS/talkers/dialogue[@id='";
                    tmpData.portrait.setupAnimations ("portrait_pirate");
                    tmpData.dialoagueForId ("tutorialcom", tmpData.document, tmpData.path);
                    CommunicationsScreen.display(this, tmpData);
                    TutorialManager.UpdateTutorialLevel(4);
                    TutorialManager.ClearArrows();
                    CombatManager.warpedInEnemy = new Enemy_pirate_fighter ();
                } // end if else combat
            }
            else if (TutorialManager.TutorialLevel() == 4)
            {
                // Level 4 does nothing while the communications screen is open. Returns in this
                // level also skip the repair AI call at its end.
                if (CommunicationsScreen.active())
                {
                    return;
                }

                // Captain ids tut3 to tut7 step through the pirate fight: target the enemy, wait
                // for the scan, turn a gun on, dodge until victory, then collect debris.
                if (CrewmenManager.getCrewmanByIndex(0).id == "tut3")
                {
                    CrewmenManager.getCrewmanByIndex(0).id = "tut4";
                    ObjectiveWindow.show(this);
                    ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                    ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                    ObjectiveWindow.newMessages("Click the green enemy below to target it. Scanner is active, so you get a detailed scan right away.");
                    UIManager.hideUI(3);
                    TutorialManager.ClearArrows();

                    TutorialArrow insideArrow = new TutorialArrow(2);
                    CombatManager.GetEnemyByIndex(0).AddChild(insideArrow);
                    insideArrow.sortZ = 100;
                    insideArrow.y = CombatManager.GetEnemyByIndex(0).height / 2 + insideArrow.height / 2 + 1;
                    TutorialManager.AddTutorialArrow(insideArrow);
                }
                else if (CrewmenManager.getCrewmanByIndex(0).id == "tut4")
                {
                    // Once the enemy is scanned, tactical pause goes on for the gun instruction
                    // and the captain becomes tut5. While the scan is still running, tactical
                    // pause is turned off.
                    if (EnemyShipManager.getEnemyByIndex(0).isScanned)
                    {

                        ObjectiveWindow.hide();

                        ObjectiveWindow.show(this);
                        ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                        ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                        ObjectiveWindow.newMessages("Your ship has a tactical station, so guns (below) will fire when toggled to 'on'");
                        PauseManager.tacticalPause = true;
                        UIManager.hideUI(4);

                        CrewmenManager.getCrewmanByIndex(0).id = "tut5";


                        TutorialManager.ClearArrows();

                        TutorialArrow outsideArrow = new TutorialArrow(2);
                        SUI.GetMain().GetWeaponMenu().container.AddChild(outsideArrow);
                        outsideArrow.sortZ = 100;
                        outsideArrow.x = SUI.GetMain().GetWeaponMenu().x;
                        outsideArrow.y = SUI.GetMain().GetWeaponMenu().y + SUI.GetMain().GetWeaponMenu().height / 2;
                        outsideArrow.y += 1 + outsideArrow.height / 2;
                        TutorialManager.AddTutorialArrow(outsideArrow);
                    }
                    else if (EnemyShipManager.getEnemyByIndex(0).beingScanned)
                    {
                        PauseManager.tacticalPause = false;
                    }
                }
                else if (CrewmenManager.getCrewmanByIndex(0).id == "tut5")
                {
                    // cheap hack
                    foreach (ShipGun tmpGun in ShipManager.getShipByIndex(0).getGuns())
                    {
                        if (tmpGun != null)
                        {

                            // Any powered gun with autoFire on moves to tut6. The pause is lifted,
                            // and the navigation objective is shown with an arrow over the field.
                            if (tmpGun.isPowered && tmpGun.autoFire)
                            {


                                ObjectiveWindow.hide();

                                PauseManager.tacticalPause = false;


                                ObjectiveWindow.show(this);
                                ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                                ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                                ObjectiveWindow.newMessages("Your ship has a navigation station, so be sure to dodge bullets by right clicking the minimap below");
                                UIManager.hideUI(4);

                                CrewmenManager.getCrewmanByIndex(0).id = "tut6";
                                TutorialManager.ClearArrows();

                                TutorialArrow outsideArrow = new TutorialArrow(2);
                                SUI.GetMain().GetField().container.AddChild(outsideArrow);
                                outsideArrow.sortZ = 100;
                                outsideArrow.y = SUI.GetMain().GetField().y + SUI.GetMain().GetField().height / 2;
                                outsideArrow.y += 1 + outsideArrow.height / 2;
                                TutorialManager.AddTutorialArrow(outsideArrow);

                                return;
                            }
                        }
                    }
                }
                else if (CrewmenManager.getCrewmanByIndex(0).id == "tut6")
                {
                    // Before victory, the objective closes as soon as player 0 moves. After
                    // victory, with hasNavigation set, the captain becomes tut7 and an arrow goes
                    // on each piece of enemy 0's debris.
                    if (!EnemyShipManager.HasVictory())
                    {
                        if (ObjectiveWindow.active() && CombatManager.GetPlayerByIndex(0).isMoving)
                        {
                            ObjectiveWindow.hide();
                        }
                    }
                    else if (ShipManager.getShipByIndex(0).hasNavigation)
                    {
                        ObjectiveWindow.hide();

                        CrewmenManager.getCrewmanByIndex(0).id = "tut7";
                        UIManager.hideUI(5);
                        ObjectiveWindow.hide();
                        ObjectiveWindow.show(this);

                        ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                        ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                        ObjectiveWindow.newMessages("Debris is salvaged into your inventory by flying over it. Collect all debris");

                        TutorialManager.ClearArrows();

                        foreach (CRDebris tmpDebris in EnemyShipManager.getEnemyByIndex(0).debris)
                        {
                            TutorialArrow outsideArrow = new TutorialArrow(2);
                            tmpDebris.AddChild(outsideArrow);
                            outsideArrow.sortZ = 100;
                            outsideArrow.y = tmpDebris.height / 2 + outsideArrow.height / 2 + 1;
                            TutorialManager.AddTutorialArrow(outsideArrow);
                        }
                    }
                }
                else if (CrewmenManager.getCrewmanByIndex(0).id == "tut7")
                {
                    // tut7 ends when enemy 0 has no debris left or any single piece is marked
                    // done; the level then becomes 5.
                    bool tmpExit = false;

                    if (EnemyShipManager.getEnemyByIndex(0).debris.Count <= 0)
                    {
                        tmpExit = true;
                    }
                    else
                    {
                        foreach (CRDebris tmpBris in EnemyShipManager.getEnemyByIndex(0).debris)
                        {
                            if (tmpBris.done)
                            {
                                tmpExit = true;
                            }
                        }
                    }

                    if (tmpExit)
                    {
                        TutorialManager.ClearArrows();
                        TutorialManager.UpdateTutorialLevel(5);
                        ObjectiveWindow.hide();
                    }

                }

                // Repair AI is allowed again at the end of each level 4 call that did not return
                // early. Level 5 below removes it again.
                CrewmenManager.OnceMoreALlowRepairAI();

            }

            if (TutorialManager.TutorialLevel() == 5)
            {

                // Level 5 runs in the same call in which level 4 finished. Repair AI is removed on
                // every level 5 call and allowed again at level 6.
                CrewmenManager.TempRemoveRepairAI();

                // In combat, the flee objective and an arrow above the flee button are shown once,
                // and miscCounter -999 records that they were.
                if (CombatManager.inCombat)
                {
                    if (!ObjectiveWindow.active())
                    {
                        ObjectiveWindow.show(this);
                        ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                        ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                        ObjectiveWindow.newMessages("Click the yellow X below to leave an encounter");
                        TutorialManager.ClearArrows();

                        TutorialArrow fleeArrow = new TutorialArrow(2);
                        SUI.GetMain().GetOptions().fleeButton.container.AddChild(fleeArrow);
                        fleeArrow.sortZ = 100;
                        fleeArrow.x = SUI.GetMain().GetOptions().fleeButton.x;
                        fleeArrow.y = SUI.GetMain().GetOptions().fleeButton.y + SUI.GetMain().GetOptions().fleeButton.sprite.height / 2 + fleeArrow.height / 2 + 1;
                        TutorialManager.AddTutorialArrow(fleeArrow);
                        TutorialManager.miscCounter = -999;
                    }
                }
                else
                {
                    // Out of combat, any objective other than the fire one (miscCounter 7) is
                    // closed.
                    if (ObjectiveWindow.active() && TutorialManager.miscCounter != 7)
                    {
                        ObjectiveWindow.hide();
                        TutorialManager.ClearArrows();
                    }

                    if (CrewmenManager.getAllCrewmen().Count > 0 && CrewmenManager.getCrewmanByIndex(0).id != "tut8")
                    {
                        // Until the captain is tut8: after the flee step (miscCounter -999), a
                        // fire starts in a random room of ship 0, with an explosion at the first
                        // fire, and a countdown of 10 begins. When it runs out (100 seconds at
                        // modspeed 1), the captain becomes tut8 and an arrow marks the first fire.
                        UIManager.hideUI(5);

                        if (TutorialManager.miscCounter == -999)
                        {
                            TutorialManager.miscCounter = 7;
                            ShipManager.getShipByIndex(0).addFiresToRandomRoom();
                            SpecialFX.generateExplosions(ShipManager.getShipByIndex(0).getFires()[0].GetPosition(), ShipManager.getShipByIndex(0).getFires()[0].container, 1f, 1f);
                            TutorialManager.SetCountDown(10);
                            ObjectiveWindow.hide();

                            ObjectiveWindow.show(this);
                            ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                            ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                            ObjectiveWindow.newMessages("Watch out! Command a crewmen to put out the fire quickly before it spreads");


                            CrewmenManager.getCrewmanByIndex(0).newMessage("Aiee! Put out that fire!");

                        }
                        else if (TutorialManager.GetCountdown() > 0)
                        {
                            TutorialManager.SetCountDown(TutorialManager.GetCountdown() - 0.1f * SettingsManager.modspeed * Time.deltaTime);
                            if (TutorialManager.GetCountdown() <= 0)
                            {

                                CrewmenManager.getCrewmanByIndex(0).id = "tut8";
                                TutorialManager.ClearArrows();
                                TutorialArrow outsideArrow = new TutorialArrow(2);
                                ShipManager.getShipByIndex(0).getFires()[0].AddChild(outsideArrow);
                                outsideArrow.sortZ = 100;
                                outsideArrow.y = ShipManager.getShipByIndex(0).getFires()[0].height / 2 + outsideArrow.height / 2 + 1;
                                TutorialManager.AddTutorialArrow(outsideArrow);

                            }
                        }

                    }
                    else if (ShipManager.getShipByIndex(0).getFires() == null || ShipManager.getShipByIndex(0).getFires().Count <= 0)
                    { 
                        // With the captain at tut8, the level ends once ship 0 has no fires,
                        // whether the list is null or empty.
                        TutorialManager.miscCounter = 0;
                        
                        TutorialManager.UpdateTutorialLevel(6);
                        TutorialManager.ClearArrows();
                        ObjectiveWindow.hide();
                    }
                }

            } // end tutorial 5 if
            else if (TutorialManager.TutorialLevel() == 6)
            {

                // Level 6 waits for arrival at a planet. It then starts the abductor encounter
                // with custom combat music, has the captain name the last crewman as the new
                // captain, and sets level 7.
                CrewmenManager.OnceMoreALlowRepairAI();

                if (StarmapManager.atPlanet)
                {
                    TutorialManager.ClearArrows();
                    CRevent tmpEvent = new CRevent();

                    // custom music
                    tmpEvent.musicString = "combat_tense";

                    string enemyName = "enemy_abductors";

                    List<string> tmpToAdd = new List<string>();
                    tmpToAdd.Add(enemyName);

                    tmpEvent.setAsEnemyEvent(tmpToAdd, true);
                    EventsManager.setEvent(tmpEvent);

                    string name = CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).firstName;
                    CrewmenManager.getCrewmanByIndex(0).newMessage("Oh no... it's them! They're undefeatable! I'm promoting " + name +
                        " to captain, and demoting myself to out of here!");

                    TutorialManager.UpdateTutorialLevel(7);
                }
            }
            else if (TutorialManager.TutorialLevel() == 7)
            {
                // Level 7: the original captain, matched by the first name set in
                // setupATutorialGame, is stopped, hidden and made unclickable once done talking.
                if (CrewmenManager.getCrewmanByIndex(0).isVisible &&
                    CrewmenManager.getCrewmanByIndex(0).firstName == "CPT. Edward" &&
                    !CrewmenManager.getCrewmanByIndex(0).IsTalking())
                {
                    CrewmenManager.getCrewmanByIndex(0).clearUsing();
                    CrewmenManager.getCrewmanByIndex(0).stopAll();
                    CrewmenManager.getCrewmanByIndex(0).isVisible = false;
                    CrewmenManager.getCrewmanByIndex(0).canBeClicked = false;
                    UIManager.hideUI(5);
                }

                if (!SUI.inStarSystemScreen)
                {

                    // Outside the star system screen, ship 0's armor at or below half the visible
                    // ship's original armor ends combat. Every crewman except the last is killed,
                    // unless their race is dronecopter, and the last becomes captain. Requiring
                    // tactical pause to be off, then setting it, stops this from repeating. With
                    // armorOrig 80, armor 40 triggers it.
                    if (ShipManager.getShipByIndex(0).armor <= ShipManager.getCurrentlyVisibleShip().armorOrig / 2 &&
                        !PauseManager.tacticalPause)
                    {
                        PauseManager.tacticalPause = true;
                        SUI.TutorialSetAtTrenzalore();
                        UIManager.hideUI(10);
                        int paticlesIndex = CrewmenManager.getAllCrewmen().Count - 1;
                        CombatManager.endCombat();
                        for (int i = 0; i < CrewmenManager.getAllCrewmen().Count; i++)
                        {
                            if (i != paticlesIndex)
                            {
                                if (CrewmenManager.getCrewmanByIndex(i).race != "dronecopter")
                                {
                                    CrewmenManager.getCrewmanByIndex(i).kill();
                                }
                            }
                        }
                        CrewmenManager.setACrewmanAsCaptain(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1));
                        CrewmenManager.update();
                        return;
                    }
                }
                else
                {

                    // On the star system screen, the landing objective is shown.
                    if (!ObjectiveWindow.active())
                    {
                        ObjectiveWindow.show(this);
                        ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                        ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                        ObjectiveWindow.newMessages("Select a landing site, and then hit land");
                    }
                }

            }
            else if (TutorialManager.TutorialLevel() == 9)
            {

                // check if the first ship is intended to be the tutorial ship
                // 3rd requirement is a debugger for if it somehow has more than 3 

                if (TutorialManager.GetCountdown() <= 0)
                {

                    // Level 9 waits out its countdown, then checks four things: ship 0 is still
                    // the corvette, it has at most three stations, the ship menu is closed, and
                    // the tutorialinstalll event is unused. If all hold, the install event runs
                    // and the ship is stripped for the player to rebuild; otherwise the level
                    // becomes 10.
                    if (ShipManager.getAllShips()[0].shipSaveName == "human_corvette_one" &&
                        !ShipMenu.active() &&
                        ShipManager.getShipByIndex(0).getAllStations().Count <= 3 &&
                        !StatsAndModiferManager.eventAlreadyUsed("tutorialinstalll"))
                    {
                        UIManager.hideUI(6);
                        ObjectiveWindow.hide();
                        TextAlertManager.newSingleStringAlert("Install all stations and guns from the fleet management menu");
                        EventsManager.GenerateAndRunEventByString("tutorialinstalll");


                        List<string> tmpMessages = new List<string>();
                        tmpMessages.Add(string.Empty);
                        TextAlertManager.newShipScreenString("Drag the stations and guns (below) to your ship on the right. Position them wherever you'd like.");

                        foreach (Crewmen tmpCrew in CrewmenManager.getAllCrewmen())
                        {
                            tmpCrew.clearUsing();
                        }

                        // return power to universe and remove all stations

                        if (ShipManager.getCurrentlyVisibleShip().systemEnergy > 0)
                        {
                            ShipManager.getShipByIndex(0).currentEnergy += 1;
                            ShipManager.getShipByIndex(0).systemEnergy = 0;
                        }

                        foreach (Stations tmpStation in ShipManager.getShipByIndex(0).getAllStations())
                        {
                            tmpStation.clearUser();
                            tmpStation.powerDown();
                        }

                        // The inventory is copied into a separate list before removal, so the loop
                        // walks a list the removals do not touch. The starter set for the install
                        // step is then added.
                        List<CRInventoryItem> invPass = new List<CRInventoryItem>();
                        for (int i = 0; i < SUI.getallInveotryItems().Count; i++)
                        {
                            invPass.Add(SUI.getallInveotryItems()[i]);
                        }

                        for (int i = 0; i < invPass.Count; i++)
                        {
                            IUI.removeItemFromTheInventory(invPass[i]);
                        }

                        invPass.Clear();

                        SUI.addItemToInventory(new CRINVprojectile_human_one());
                        SUI.addItemToInventory(new CRINVprojectile_human_one());
                        SUI.addItemToInventory(new CRINVfood_human_one());
                        SUI.addItemToInventory(new CRINVsleep_human_one());
                        SUI.addItemToInventory(new INVhealthPack());


                    }
                    else
                    {
                        TutorialManager.UpdateTutorialLevel(10);
                    }


                }
                else
                {
                    TutorialManager.SetCountDown(TutorialManager.GetCountdown() - 0.1f * SettingsManager.modspeed * Time.deltaTime);
                }

            }
            else if (TutorialManager.TutorialLevel() == 10)
            {
                // Level 10 runs while the ship menu is closed. With a fourth station unpowered on
                // the main screen, the power event runs and an arrow points at the energy display.
                if (!ShipMenu.active())
                {
                    if (ShipManager.getShipByIndex(0).getAllStations().Count > 3 && SUI.inMain &&
                        !ShipManager.getShipByIndex(0).getAllStations()[3].isPowered())
                    {
                        EventsManager.GenerateAndRunEventByString("tutorialpower");
                        TutorialManager.ClearArrows();
                        TutorialArrow outsideArrow = new TutorialArrow(0);
                        SUI.GetMain().GetEnergy().AddChild(outsideArrow);
                        outsideArrow.sortZ = 100;
                        outsideArrow.y = -(SUI.GetMain().GetEnergy().height / 2) - outsideArrow.height / 2 - 1;
                        TutorialManager.AddTutorialArrow(outsideArrow);

                    }


                    if (ShipManager.getShipByIndex(0).getAllStations().Count >= 4 && SUI.inMain && !ShipMenu.active())
                    {
                        // Once station 1 is powered, an open objective closes and a countdown of
                        // 30 starts. When it runs out (300 seconds at modspeed 1), level 11 begins
                        // with the trade communication dialogue and its sound. Otherwise, with no
                        // objective, no event and no running countdown, the power objective and
                        // arrow are shown.
                        if (ShipManager.getShipByIndex(0).getAllStations()[1].isPowered())
                        {



                            if (ObjectiveWindow.active())
                            {
                                ObjectiveWindow.hide();

                                TutorialManager.SetCountDown(30);
                            }

                            if (TutorialManager.GetCountdown() > 0)
                            {
                                TutorialManager.SetCountDown(TutorialManager.GetCountdown() - 0.1f * SettingsManager.modspeed * Time.deltaTime);

                                if (TutorialManager.GetCountdown() <= 0)
                                {

                                    TutorialManager.UpdateTutorialLevel(11);



                                    CommData tmpData = new CommData();
                                    tmpData.portrait = new Portrait();
                                    tmpData.document = "Assets/Resources/TextFiles/commdialogue.xml";
                                    tmpData.path = "//NPCS/talkers/dialogue[@id='";
                                    tmpData.portrait.setupAnimations ("portrait_tradeco");
                                    tmpData.dialoagueForId ("tutorial", tmpData.document, tmpData.path);
                                    CommunicationsScreen.display(this, tmpData);

                                    TutorialManager.ClearArrows();
                                    CRSoundManager.playSoundEffect("event_trade co");
                                }
                            }


                        }
                        else if (!ObjectiveWindow.active() && SUI.inMain && !EventsManager.hasEvent() &&
                            ShipManager.getShipByIndex(0).getAllStations().Count > 3 &&
                            TutorialManager.GetCountdown() <= 0)
                        {
                            ObjectiveWindow.show(this);
                            UIManager.hideUI(7);
                            ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                            ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                            ObjectiveWindow.newMessages("Add and remove power at the top left");
                            TutorialManager.ClearArrows();

                            TutorialArrow outsideArrow = new TutorialArrow(0);
                            SUI.GetMain().GetEnergy().AddChild(outsideArrow);
                            outsideArrow.sortZ = 100;
                            outsideArrow.y = -(SUI.GetMain().GetEnergy().height / 2) - outsideArrow.height / 2 - 1;
                            TutorialManager.AddTutorialArrow(outsideArrow);
                        }


                    }
                }
            }
            else if (TutorialManager.TutorialLevel() == 11)
            {
                // Level 11 waits for the communications screen to close, then moves to 12 with a
                // countdown of 45 as soon as the ship travels. With no course set, the course
                // objective and a starmap button arrow appear; opening the starmap clears the
                // arrow.
                if (!CommunicationsScreen.active())
                {

                    if (STUI.isTraveling())
                    {
                        TutorialManager.UpdateTutorialLevel(12);
                        TutorialManager.SetCountDown(45);
                        ObjectiveWindow.hide();

                    }
                    else if (!StarmapManager.courseSet && !ObjectiveWindow.active())
                    {
                        ObjectiveWindow.hide();
                        ObjectiveWindow.show(this);
                        ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                        ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                        ObjectiveWindow.newMessages("You can set your course from the starmap. Engines will need Energy, and navigation will need to be in use");

                        TutorialArrow outsideArrow = new TutorialArrow(0);
                        SUI.GetMain().getButtons().starmapButton.AddChild(outsideArrow);
                        outsideArrow.sortZ = 100;
                        outsideArrow.y = -(SUI.GetMain().getButtons().starmapButton.sprite.height / 2) - outsideArrow.height / 2 - 1;
                        TutorialManager.AddTutorialArrow(outsideArrow);
                    }
                    else {
                        if (TutorialManager.GetArrowCount() > 0 && SUI.inStarmap)
                        {
                            TutorialManager.ClearArrows();
                        }
                    }
                }
            }
            else if (TutorialManager.TutorialLevel() == 12)
            {

                // An open objective cuts the level 12 countdown to 1, so the next check comes
                // about 10 seconds later at modspeed 1.
                if (ObjectiveWindow.active() && TutorialManager.GetCountdown() > 1)
                {
                    TutorialManager.SetCountDown(1);
                }

                if (STUI.isTraveling())
                {
                    // While travelling, each time the countdown of 45 runs out (450 seconds at
                    // modspeed 1), one check is made and the countdown restarts at 45. An active
                    // event makes the check do nothing.
                    if (TutorialManager.GetCountdown() > 0)
                    {
                        TutorialManager.SetCountDown(TutorialManager.GetCountdown() - 0.1f * SettingsManager.modspeed * Time.deltaTime);

                        if (TutorialManager.GetCountdown() <= 0)
                        {
                            if (!EventsManager.hasEvent())
                            {
                                // After the crew screen has been used: if any gun has a non-empty
                                // inventoryString and the ship has not arrived at a system,
                                // tutorialCom2 runs, and level 13 starts only if that produced an
                                // event. Otherwise tutorialequip runs.
                                if (TutorialManager.usedCrewScreen)
                                {
                                    bool tmpCheck = false;
                                    foreach (ShipGun tmpGun in ShipManager.getShipByIndex(0).getGuns())
                                    {
                                        if (tmpGun != null && tmpGun.inventoryString != null && tmpGun.inventoryString != string.Empty)
                                        {
                                            tmpCheck = true;
                                            break;
                                        }
                                    }

                                    if (tmpCheck && !SUI.ArrivedAtSystem())
                                    {
                                        EventsManager.GenerateAndRunEventByString("tutorialCom2");
                                        if (EventsManager.hasEvent())
                                        {
                                            TutorialManager.UpdateTutorialLevel(13);
                                            UIManager.hideUI(11);
                                        }
                                    }
                                    else
                                    {
                                        EventsManager.GenerateAndRunEventByString("tutorialequip");
                                    }
                                }
                                else
                                {


                                    // Before the crew screen has been used: the crew objective is
                                    // shown. Crewman 2 (crewman 0 when there are two or fewer
                                    // crew) loses a quarter of their original health, and an arrow
                                    // marks the crew button. With 100 original HP, health is set
                                    // to 75. Being on the crew screen at a later check sets
                                    // usedCrewScreen.
                                    if (!ObjectiveWindow.active())
                                    {
                                        ObjectiveWindow.hide();
                                        ObjectiveWindow.show(this);
                                        ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                                        ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                                        ObjectiveWindow.newMessages("Manage crew from the crew menu. You can equip armor, guns, use healthpacks, or rename your crew!");

                                        if (CrewmenManager.getAllCrewmen().Count > 2)
                                        {
                                            CrewmenManager.getCrewmanByIndex(2).setHealth(CrewmenManager.getCrewmanByIndex(2).GetHpOriginal() - CrewmenManager.getCrewmanByIndex(2).GetHpOriginal() / 4);
                                        }
                                        else
                                        {
                                            CrewmenManager.getCrewmanByIndex(0).setHealth(CrewmenManager.getCrewmanByIndex(0).GetHpOriginal() - CrewmenManager.getCrewmanByIndex(0).GetHpOriginal() / 4);
                                        }




                                        List<string> tmpStrings = new List<string>();
                                        tmpStrings.Add("A crewman is hurt. You can toggle profiles at the left, and toggle through inventory items below. Drag a healthpack to a portrait to use.");
                                        TextAlertManager.newInventoryStringAlert(tmpStrings);

                                        TutorialManager.ClearArrows();

                                        TutorialArrow outsideArrow = new TutorialArrow(0);
                                        SUI.GetMain().getButtons().crewButton.AddChild(outsideArrow);
                                        outsideArrow.sortZ = 100;
                                        outsideArrow.y = -(SUI.GetMain().getButtons().crewButton.sprite.height / 2) - outsideArrow.height / 2 - 1;
                                        TutorialManager.AddTutorialArrow(outsideArrow);
                                    }
                                    else if (SUI.inCrewScreen)
                                    {
                                        TutorialManager.ClearArrows();
                                        ObjectiveWindow.hide();
                                        TutorialManager.usedCrewScreen = true;
                                    }
                                }
                            }



                            TutorialManager.SetCountDown(45);
                        }
                    }


                }
            }
            else if (TutorialManager.TutorialLevel() == 13)
            {

                // Level 13 covers the second fight and ends on victory (countdown 30) or on
                // leaving combat. Here the countdown works as a marker: -97, -9999 and -998 record
                // which message was last shown, so each message appears once per change.
                if (CombatManager.inCombat)
                {
                    if (EnemyShipManager.HasVictory())
                    {
                        TutorialManager.UpdateTutorialLevel(14);
                        UIManager.hideUI(11);
                        TutorialManager.SetCountDown(30);
                        return;
                    }

                    bool tmpCheck = false;

                    // A selected target index other than 999 counts as targeted. It moves the
                    // marker to -97 unless one of the three markers is already set.
                    if (CombatManager.GetPlayerByIndex(0).selectedTargetIndex != 999)
                    {
                        if (TutorialManager.GetCountdown() != -97 && TutorialManager.GetCountdown() != -9999 && TutorialManager.GetCountdown() != -998)
                        {
                            TutorialManager.SetCountDown(-97);
                        }
                        tmpCheck = true;
                    }

                    // No target: the pause-and-target objective. Targeted under tactical pause
                    // with marker -97: the tactical pause objective, then marker -9999. Unpaused:
                    // a reminder (marker -998) until any gun is powered, engaged and auto-firing;
                    // then the objective closes.
                    if (!tmpCheck)
                    {
                        if (!ObjectiveWindow.active())
                        {
                            ObjectiveWindow.hide();
                            ObjectiveWindow.show(this);
                            ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                            ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                            ObjectiveWindow.newMessages("Paused! Click an enemy below to fire on. We get a limited view without a scanner manned");
                            TutorialManager.SetCountDown(-97);
                        }
                    }
                    else if (PauseManager.tacticalPause)
                    {
                        if (TutorialManager.GetCountdown() == -97)
                        {
                            ObjectiveWindow.hide();
                            ObjectiveWindow.show(this);
                            ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                            ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                            ObjectiveWindow.newMessages("Tactical pause allows you to issue orders during high stress. Disable it on the right. You can use it any time");
                            TutorialManager.SetCountDown(-9999);
                        }
                    }
                    else
                    {
                        bool handledTutNav = false;
                        foreach (ShipGun tmpGun in ShipManager.getShipByIndex(0).getGuns())
                        {
                            if (tmpGun != null && tmpGun.isPowered && tmpGun.isEngaged && tmpGun.autoFire)
                            {
                                handledTutNav = true;
                            }
                        }

                        if (!handledTutNav)
                        {
                            if (TutorialManager.GetCountdown() != -998)
                            {
                                ObjectiveWindow.hide();
                                ObjectiveWindow.show(this);
                                ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                                ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2);
                                ObjectiveWindow.newMessages("REMINDER: To fire guns add power your guns, send a crewmen to tactical, and turn the gun on.");
                                TutorialManager.SetCountDown(-998);
                            }

                        }
                        else
                        {
                            if (ObjectiveWindow.active())
                            {
                                ObjectiveWindow.hide();
                            }
                        }


                    }

                }
                else
                {

                    UIManager.hideUI(11);
                    TutorialManager.UpdateTutorialLevel(14);
                }

            }
            else if (TutorialManager.TutorialLevel() == 14)
            {
                // Level 14 only runs its countdown down here.
                if (TutorialManager.GetCountdown() > 0)
                {
                    TutorialManager.SetCountDown(TutorialManager.GetCountdown() - 0.1f * SettingsManager.modspeed * Time.deltaTime);
                }

            }
            else if (TutorialManager.TutorialLevel() == 15)
            {
                // Level 15 marks the tutorial complete, which stops TutorialUpdates on later
                // frames, and sends the achievement and analytics events.
                UIManager.hideUI(11);
                TutorialManager.SetTutorialComplete();
                StatsAndModiferManager.tutorialComplete = true;

                SteamConnector.SetAchievements("achievement_04");
                GA.API.Design.NewEvent("tutorial Complete", 1);
            }


            // Before level 15, arriving at the planet named in this check with no arrows shows
            // cargo transfer help, with arrows at the system alert and the cargo button. The
            // objective sits 16 units lower than usual. The arrows it adds stop it from repeating.
            if (TutorialManager.TutorialLevel() < 15 && StarmapManager.atPlanet && StarmapManager.currentPlanet == "Trade Co" && TutorialManager.GetArrowCount() <= 0)
            {
                TutorialArrow outsideArrow = new TutorialArrow(3);
                SUI.GetMain().GetSSAlert().AddChild(outsideArrow);
                outsideArrow.x = outsideArrow.width / 2 + 1 + SUI.GetMain().GetSSAlert().width / 2;
                TutorialManager.AddTutorialArrow(outsideArrow);

                ObjectiveWindow.hide();
                ObjectiveWindow.show(this);
                ObjectiveWindow.getInstance().x = -(Futile.screen.width / 2) + ObjectiveWindow.getInstance().width / 2;
                ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height / 2) - 16;
                ObjectiveWindow.newMessages("If you have any items in your cargo, transfer it to your 'away mission cargo' so you can sell it at this planet.");

                TutorialManager.SetCountDown(-998);

                List<string> tmpStrings = new List<string>();
                tmpStrings.Add("You can only access your 'away mission cargo' when visting worlds. Your fleet can only access the 'fleet cargo.' You can swap between them by dragging items.");
                TextAlertManager.newInventoryStringAlert(tmpStrings);

                TutorialArrow outsideArrow2 = new TutorialArrow(0);
                SUI.GetMain().getButtons().cargoButton.AddChild(outsideArrow2);
                outsideArrow2.sortZ = 100;
                outsideArrow2.y = -(SUI.GetMain().getButtons().cargoButton.sprite.height / 2) - outsideArrow.height / 2 - 1;
                TutorialManager.AddTutorialArrow(outsideArrow2);
            }
        }

    }

    /// <summary>
    /// Checks for C, O, L and D held together. The first time, it records event kss as used so it
    /// cannot fire again, shows an alert and returns true, which makes UpdateMethod end that frame.
    /// </summary>
    bool handleCodes()
    {
        // CODE - KIND OF SCIENCE DUDES
        if (Input.GetKey(KeyCode.C) &&
            Input.GetKey(KeyCode.O) &&
            Input.GetKey(KeyCode.L) &&
            Input.GetKey(KeyCode.D) &&
            StatsAndModiferManager.eventAlreadyUsed("kss") == false)
        {
            StatsAndModiferManager.addEventComplete("kss");
            TextAlertManager.newSingleStringAlert("Trade Co. has been permitted to sell Frigate class freighters.");
            return true;
        }

        return false;
    }


    /// <summary>
    /// Game over check, skipped while paused. The game is lost when there are no ships, no crew, or
    /// no ship with armor or base alpha above zero. Only the empty-list cases send an analytics
    /// event. After that, a left mouse release with no save pending dismantles the game and
    /// switches to the game over screen.
    /// </summary>
    public void handleDeaths()
    {

        if (PauseManager.pause)
            return;

        if (dead == false)
        {

            if (ShipManager.getAllShips().Count <= 0 || CrewmenManager.getAllCrewmen().Count <= 0)
            {


                if (CrewmenManager.getAllCrewmen().Count <= 0)
                {
                    TextAlertManager.newSingleStringAlert("All crewmen in this fleet have been killed");
                    GA.API.Design.NewEvent("dead - space - all crew dead", (float?)1);
                }
                else
                {
                    TextAlertManager.newSingleStringAlert("All vessels in this fleet have been destroyed");
                    GA.API.Design.NewEvent("dead - space - ships dead", (float?)1);
                }

                dead = true;
            }
            else
            {
                bool isOver = true;

                foreach (Ship tmpShip in ShipManager.getAllShips())
                {
                    // A ship still counts while its armor or its base alpha is above zero, so a
                    // ship at 0 armor with base alpha above zero keeps the game going.
                    if (tmpShip.armor > 0 || tmpShip.getBaseAlpha() > 0)
                    {
                        isOver = false;
                        break;
                    }
                }

                if (isOver)
                {
                    TextAlertManager.newSingleStringAlert("All vessels in this fleet have been destroyed");
                    dead = true;
                }
            }
        }
        else if (dead && !SUI.pleasesave() && Input.GetMouseButtonUp(0))
        {
            SUI.RemoveAllChildren();
            CrewmenManager.clearAll();
            ShipManager.clearCurrentGame();
            deallocSpaceManager();
            GameOverScreen godef = new GameOverScreen(true, false);
            SceneManager.switchToNewScene(godef);
        }
    }

    /// <summary>
    /// Leaves space for a planet. Bullets and nearby events are cleared, the loading screen shown
    /// and a temp save written into slot 4 before SUI.land starts the landing and the scene is
    /// deallocated. The captain's items then go to the planet manager as initial gear.
    /// </summary>
    void land()
    {

        ShipManager.ClearBullets();

        EventsManager.ClearSurroundingEvents();
        LoadingScreen.Display();
        SaveDataManager.tempSaveGame(SUI);
        SaveDataManager.aSaveFileWasSelected(4);
        SSUI.pleaseLand = false;
        SUI.land();
        deallocScene();

        PlanetManager.getInstance().addInitialGear(SUI.getCaptainsItems());
    }

    /// <summary>
    /// clean up methods
    /// </summary>
    void unloadAllAtlases()
    {
        // Clears the stage renderer, unloads every atlas named in atlasesLoaded and empties the
        // list, so a second call unloads nothing.
        Futile.stage.renderer.Clear();
        foreach (string curSt in atlasesLoaded)
        {
            Futile.atlasManager.UnloadAtlas(curSt);
        }
        atlasesLoaded.Clear();
    }




    /// <summary>
    /// Called each frame while SUI.placeAstation is set. The first call takes the UI's station,
    /// adds it to the visible ship's map at sortZ 3, hides the UI and pauses the game. Later calls
    /// move the station to the mouse, snap it to tiles and check for walls. A left release on a
    /// free spot installs it; a right release or Escape cancels. Both unpause and clear state, and
    /// their returns keep that call from picking up another station.
    /// </summary>
    void placeAStation()
    {


        if (pleasePlaceAStation == true)
        {



            Vector2 mouseShipPosition = ShipManager.getCurrentlyVisibleShip().map.GetLocalMousePosition();

            stationToPlace[0].x = mouseShipPosition.x;
            stationToPlace[0].y = mouseShipPosition.y;

            ShipManager.getCurrentlyVisibleShip().alignStationToTilesandCheckintersect(stationToPlace[0]);

            if (Input.GetMouseButtonUp(0) && !stationToPlace[0].intersectsWall && stationToPlace[0].foundSpot)
            {

                MouseManager.registerLeftUsed();

                // Installed stations start powered down.
                stationToPlace[0].powerDown();



                PauseManager.pause = false;


                CRSoundManager.playSoundEffect("install");
                List<string> strings = new List<string>();
                strings.Add("Installed " + stationToPlace[0].name);
                TextAlertManager.newInventoryStringAlert(strings);


                SUI.showAllafterPlacingStations();
                ShipManager.getCurrentlyVisibleShip().addStationToShip(stationToPlace[0]);
                stationToPlace.Clear();
                SUI.clearStationToAdd(true);
                pleasePlaceAStation = false;
                return;

            }
            else if (Input.GetMouseButtonUp(1) || Input.GetKeyUp(KeyCode.Escape))
            {
                PauseManager.pause = false;
                SUI.showAllafterPlacingStations();
                stationToPlace.Clear();
                SUI.clearStationToAdd(false);
                pleasePlaceAStation = false;
                return;
            }

        }

        if (pleasePlaceAStation == false)
        {
            pleasePlaceAStation = true;
            stationToPlace.Clear();
            stationToPlace.Add(SUI.getStationToPlace());

            ShipManager.getCurrentlyVisibleShip().map.AddChild(stationToPlace[0]);
            stationToPlace[0].sortZ = 3;

            SUI.hideAllForPlacingStations();

            PauseManager.pause = true;
        }

    }


    /// <summary>
    /// Scrolls the starfield right by speed × the star's multiplayerSpeed × modspeed × deltaTime.
    /// Outside combat, stars past the right edge are replaced at the left, by an asteroid or nebula
    /// when EventsManager asks for one. In combat they wrap around instead, at a speed taken from
    /// the visible ship.
    /// </summary>
    void moveStars(float speed)
    {
        // Negative speeds become 0. Outside combat, 0 is then raised to 0.0001 so the stars keep a
        // small drift.
        if (speed < 0)
            speed = 0;

        if (!CombatManager.inCombat)
        {
            float newSpeed = speed;
            if (speed <= 0)
            {
                newSpeed = .0001f;
            }

            int toClear = 0;
            List<BGStar> clear = null;
            for (int i = 0; i < stars.Count; i++)
            {
                // Speeding up takes effect at once, but slowing down is eased. The new speed is
                // prevSpeed minus a fifth of the target, and a target of 0.002 or less is first
                // replaced by a third of prevSpeed. From prevSpeed 0.3 and target 0.001: 0.3 / 3 =
                // 0.1, then 0.3 - 0.1 / 5 = 0.28. newSpeed is shared across the loop, so the eased
                // value carries into the comparison for the next star.
                if (newSpeed < stars[i].prevSpeed)
                {
                    if (newSpeed <= .002f)
                    {
                        newSpeed = stars[i].prevSpeed / 3;
                    }

                    newSpeed = stars[i].prevSpeed - newSpeed / 5;
                    stars[i].prevSpeed = newSpeed;
                }
                else if (stars[i].prevSpeed != newSpeed)
                {
                    stars[i].prevSpeed = newSpeed;
                }

                stars[i].x += newSpeed * stars[i].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime;

                // Stars fully past the right edge are collected, and one replacement is made for
                // each.
                if (stars[i].x > Futile.screen.halfWidth + stars[i].width / 2)
                {
                    if (clear == null)
                    {
                        clear = new List<BGStar>();
                    }

                    clear.Add(stars[i]);
                    toClear++;
                }
            }

            if (toClear > 0)
            {
                for (int i = 0; i < toClear; i++)
                {



                    // With asteroids requested, each replacement has a 1 in 100 chance (27 out of
                    // 0 to 99) to launch an asteroid bullet of damage 5. It starts at the origin
                    // with velocity (-4, y), y an int from -2 to 1, and the method returns at
                    // once, before off-screen stars are removed. Otherwise the request is cleared
                    // and one asteroid background object is added at sortZ 4.
                    if (EventsManager.generateAsteroids)
                    {
                        int rand = UnityEngine.Random.Range(0, 100);
                        if (rand == 27)
                        {

                            ShipGun exampleGun = new ShipGun();
                            exampleGun.isPowered = true;
                            exampleGun.hasCondition = false;
                            exampleGun.attackpower = 5f;
                            FXObject tmpEffect = new FXObject();
                            tmpEffect.callmetalxplodeSPACE();
                            exampleGun.effect = tmpEffect;

                            TactBullet tactB = new TactBullet("stars_asteroid4");
                            tactB.damage = 5;
                            tactB.gun = exampleGun;

                            Spacebullet asteroid0 = new Spacebullet();
                            asteroid0.setupByString("asteroid");
                            asteroid0.bullet = tactB;
                            asteroid0.damage = 5f;

                            int obstacleAlign = UnityEngine.Random.Range(0, ShipManager.getAllShips().Count);

                            ShipManager.addBulletToGame(Vector2.zero, new Vector2(-4, UnityEngine.Random.Range(-2, 2)), asteroid0);
                            return;

                        }
                        else
                        {

                            EventsManager.generateAsteroids = false;

                            BGStar newStar = new BGStar();
                            newStar.generateRandomAsteroid();

                            newStar.sortZ = 4;

                            stars.Add(newStar);

                            // Replacements start off the left edge, between two widths and half a
                            // width beyond it, at a random height, and are moved to the back. With
                            // halfWidth 960 and a 20-wide star, x falls between -1000 and -970.
                            newStar.x = UnityEngine.Random.Range(-Futile.screen.halfWidth - newStar.width * 2, -Futile.screen.halfWidth - newStar.width / 2);
                            newStar.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

                            AddChild(newStar);
                            newStar.MoveToBack();
                        }
                    }
                    else if (EventsManager.generatateNebula)
                    {

                        // A nebula request is cleared on use, so one request adds at most one
                        // nebula.
                        EventsManager.generatateNebula = false;

                        BGStar newStar = new BGStar();
                        newStar.GenerateRandomNebula();

                        newStar.sortZ = 4;

                        stars.Add(newStar);

                        newStar.x = UnityEngine.Random.Range(-Futile.screen.halfWidth - newStar.width * 2, -Futile.screen.halfWidth - newStar.width / 2);
                        newStar.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

                        AddChild(newStar);
                        newStar.MoveToBack();
                    }
                    else
                    {

                        BGStar newStar = new BGStar();
                        newStar.setupRandomStar();

                        stars.Add(newStar);

                        newStar.x = UnityEngine.Random.Range(-Futile.screen.halfWidth - newStar.width * 2, -Futile.screen.halfWidth - newStar.width / 2);
                        newStar.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

                        AddChild(newStar);
                        newStar.MoveToBack();
                    }



                }


            }


            // Collected stars are removed after the loop, so the list is not changed while it is
            // being indexed.
            if (clear != null)
            {
                foreach (BGStar tmpClear in clear)
                {
                    tmpClear.RemoveAllChildren();
                    tmpClear.RemoveFromContainer();
                    stars.Remove(tmpClear);
                }

                clear.Clear();
            }

        }
        else
        { // in combat

            // In combat the base speed is 1% of the visible ship's travel speed. It falls back to
            // 0.003 when that is zero or less, when the player ship's engine speed is zero or
            // less, when it has no goals, or when it exceeds 100. While fleeing, the raw value is
            // used whenever it is above 0.0001.
            float newSpeed = ShipManager.getCurrentlyVisibleShip().GetTravelSpeed() * .01f;
            float realSpeed = newSpeed;
            float tmpNewSpeed = newSpeed;

            if (newSpeed <= 0 || CombatManager.GetPlayerByIndex(ShipManager.getCurrentIndex()).engineSpeed <= 0
                || CombatManager.GetPlayerByIndex(ShipManager.getCurrentIndex()).goalCount() <= 0)
            {
                realSpeed = .003f;
            }

            if (realSpeed > 100)
            {
                realSpeed = .003f;
            }

            if (CombatManager.pleaseFlee)
            {

                if (tmpNewSpeed > .0001f)
                {
                    realSpeed = tmpNewSpeed;
                }

            }

            if (realSpeed < 0)
                realSpeed = 0;

            // The same eased slowdown as outside combat applies, and realSpeed also carries from
            // one star to the next.
            for (int i = 0; i < stars.Count; i++)
            {
                if (realSpeed < stars[i].prevSpeed)
                {
                    if (realSpeed <= .002f)
                    {
                        realSpeed = stars[i].prevSpeed / 3;
                    }

                    realSpeed = stars[i].prevSpeed - realSpeed / 5;
                    stars[i].prevSpeed = realSpeed;
                }
                else if (stars[i].prevSpeed != realSpeed)
                {
                    stars[i].prevSpeed = realSpeed;
                }

                stars[i].x += realSpeed * stars[i].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime;

                // Stars past the right edge wrap to the left instead of being replaced, up to a
                // further quarter screen width out at random, so the combat starfield keeps the
                // same stars.
                if (stars[i].x > Futile.screen.halfWidth + stars[i].width / 2)
                {
                    stars[i].x = -Futile.screen.halfWidth - stars[i].width / 2 - UnityEngine.Random.Range(0, Futile.screen.halfWidth / 2);
                }
            }
        }

    }

    void updateUI()
    {
        SUI.update(this);
    }


    void updateCrew()
    {
        CrewmenManager.update();
    }

    void updateShip()
    {
        ShipManager.update();
    }

    /// <summary>
    /// Final teardown: the pending event is completed, recorded atlases unloaded, the UI detached,
    /// ships and crew cleared, the landing request and bonuses reset, and the base scene
    /// deallocated. It does not remove the update listener itself.
    /// </summary>
    public void deallocSpaceManager()
    {

        EventsManager.registerEventcomplete();
        unloadAllAtlases();
        SUI.RemoveAllChildren();
        SUI.RemoveFromContainer();
        ShipManager.clearCurrentGame();
        CrewmenManager.clearAll();
        SSUI.pleaseLand = false;
        StatsAndModiferManager.clearAllBonuses();
        deallocScene();
    }

    /// <summary>
    /// Clears bonuses and DY and switches to a new SpaceManager built with false. That constructor
    /// tears this instance down, and the new Initilize takes the non-skip path.
    /// </summary>
    void restart()
    {
        StatsAndModiferManager.clearAllBonuses();
        StatsAndModiferManager.clearDY();
        SpaceManager ts = new SpaceManager(false);
        SceneManager.switchToNewScene(ts);
    }


}
