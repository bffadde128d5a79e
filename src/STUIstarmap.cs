/*
 * Runs the star-map screen: a pannable grid holding the ship marker, star systems, territory
 * overlays, waypoint dots, a goal marker and a sensor ring. The constructor builds everything with
 * the grid hidden behind a loading overlay, and initialMapPos places the ship from save data.
 * update runs the full per-frame pass, while minimizedUpdate keeps flight, arrivals and music
 * going without input, panning or territory display. Clicks fill the course list and the dots, the
 * per-frame step hands course points to the ship marker one at a time, and arrival at a targeted
 * star runs story popups. currentMapPos is the shared view centre: panning moves it and every
 * culling pass reads it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class STUIstarmap : CRobject {
    /// <summary>
    /// Last speed handed to update or minimizedUpdate; the ship marker receives speed directly, so
    /// this copy is only stored.
    /// </summary>
    private float engineSpeed;
    public Vector2 startPos = Vector2.zero;
	/// <summary>
	/// While above zero, the culling passes in updateStars and updateMapPositions hide each visible
	/// object on a roll of 21–99 out of 0–99, about 79% of calls, so the map flickers. Both
	/// per-frame methods drain it by 0.1 × modspeed per second. It is static, so every instance
	/// shares it, and the constructor resets it to 0.
	/// </summary>
	public static float scrambleCooldown = 0;
	public bool noWelcome;
    /// <summary>
    /// Countdown to the next SpawnOBstacles call. UpdateObstacles drains it by 0.1 × modspeed per
    /// second and refills it from objectcooldownOG, so at modspeed 1 a refill of 180 lasts 1800
    /// seconds of frame time.
    /// </summary>
    private float objectCooldown = 180;
    private float objectcooldownOG = 180;
    /// <summary>
    /// Not reassigned anywhere here, so shift-click route building stays enabled.
    /// </summary>
    private bool canSetMultipleCoursePoints = true;
    /// <summary>
    /// Latched true on the first frame the ship marker reports travelling; until then updateMusic
    /// skips territory detection and uses its plain ambient branch.
    /// </summary>
    private bool firstMove;
    /// <summary>
    /// Drained in rollForAlienEncounter; at zero it triggers a combat roll and resetCooldown
    /// refills it. eventCooldown paces the non-combat event roll and drains only while this
    /// countdown is still above zero.
    /// </summary>
    private float combatEventCooldown = 40;
    private float eventCooldown = 60;
    /// <summary>
    /// Grid container that parents everything placed in map coordinates; panning moves this
    /// container by the negated view centre instead of moving its children.
    /// </summary>
    private STUIGrid map;
    private FSprite goalSprite;
    /// <summary>
    /// Atlas element put on the last dot when a shift-built route is confirmed, matching the
    /// single-click "waypointdone" dot.
    /// </summary>
    private FAtlasElement doneElement;
    private List<Territory> territories;
    private List<CRStarSystem> stars;
    /// <summary>
    /// Waypoint markers in route order. passADot tests only dots[0], so they are consumed front to
    /// back, and dotGarbage holds reached dots until cleanupdotgarbage removes them outside the
    /// enumeration.
    /// </summary>
    private List<CRInfoObject> dots;
    private List<CRobject> dotGarbage;
    private FLabel spinward, coreward, rimward, trailwards;
    STUIshipMarker shipmarker;
    /// <summary>
    /// True when the current target landed on a star through PlanetClick; it gates the goal sprite
    /// and the arrival check that fires handlePlanetEventPopups.
    /// </summary>
    private bool courseSetForSystem;
    /// <summary>
    /// Latch set on arrival at the targeted star, from save data, or by SetCurrentSystem, so popups
    /// run once per arrival; setcourse and setcourseMultiplePoints clear it.
    /// </summary>
    private bool arrivedAtSysem;
    /// <summary>
    /// Index into stars of the targeted or current system. 9999 marks "no star", which PlanetClick
    /// sets before scanning; it starts at 0 until a click or save data changes it.
    /// </summary>
    private int systemIndex;
    /// <summary>
    /// True once a route is laid and handed to the ship; each new click clears it.
    /// </summary>
    private bool courseSet;
    /// <summary>
    /// Pending waypoints in map coordinates. course[0] is the point the ship marker is heading for,
    /// and it is removed when the marker reports arrival.
    /// </summary>
    private List<Vector2> course;
    /// <summary>
    /// True between the first shift-click of a route and the Shift release that confirms it.
    /// </summary>
    private bool isSettingMultiplePoints;
    public bool addedStarsTOMap;
    public FContainer sunContainer;
    private STUImainView mainView;
    private STUIsensorradius radius;
    private FContainer load;
    /// <summary>
    /// False while the loading overlay and grid fade-in run; territory display, radius updates and
    /// edge labels wait for it.
    /// </summary>
    private bool bootUP;
    /// <summary>
    /// View centre in map coordinates. handleMapControl moves it, updateMapPositions clamps it and
    /// offsets map by its negation, and every culling check compares objects against it;
    /// minimizedUpdate overwrites it with the ship position.
    /// </summary>
    private Vector2 currentMapPos = Vector2.zero;
    /// <summary>
    /// Hold time, drained at 0.1 × modspeed per second, before the loading overlay starts to fade.
    /// </summary>
    private float delay = 3;

    /// <summary>
    /// Builds the children with sortZ sorting on: grid, goal sprite at z 5 (hidden), ship marker at
    /// z 4, stars and territories through the setup calls, sensor ring, loading overlay and four
    /// edge labels. The grid and labels start at alpha 0, so only the loading overlay shows until
    /// update's boot sequence and panning raise them.
    /// </summary>
    public STUIstarmap() {
        scrambleCooldown = 0;
        bootUP = false;
        map = new STUIGrid();
        AddChild(map);

        dots = new List<CRInfoObject>();
        dotGarbage = new List<CRobject>();
        shouldSortByZ = true;

        setSprite("starmap_screen");
        territories = new List<Territory>();

        goalSprite = new FSprite("targetSystem");
        map.AddChild(goalSprite);
        goalSprite.sortZ = 5;
        goalSprite.isVisible = false;
        shipmarker = new STUIshipMarker();
        map.AddChild(shipmarker);
        shipmarker.sortZ = 4;

        // 999 is the code updateMusic writes while comms or an event are up. The territory index,
        // 900 or 500 computed later differs from it, so the first real check picks music.
        shipmarker.currentTerritory = 999;
        setupTempStars();
        setupTerritories();
        course = new List<Vector2>();

        // Centres the grid on the ship by offsetting it by the ship's negated position, floored to
        // whole units. For example, a ship at (14.6, -21.2) puts map at (-15, 21).
        float x = shipmarker.x * -1;
        float y = shipmarker.y * -1;
        map.x = Mathf.Floor(x);
        map.y = Mathf.Floor(y);
        map.update();
        // Looked up once here and reused when a shift-built route is confirmed in
        // handleCourseClicks.
        doneElement = Futile.atlasManager.GetElementWithName("waypointdone");
        mainView = new STUImainView();
        mainView.SetupMarker(shipmarker);
        radius = new STUIsensorradius();

        map.AddChild(radius);
        map.alpha = 0;

        load = new FContainer();
        FSprite logo = new FSprite("compasslogo");
        load.AddChild(logo);

        // The loading text sits just under the logo. Its centre is placed half the logo's height
        // plus half its own height below the logo's centre, so the two touch without overlapping.
        FLabel text = new FLabel("emulogic32", "Interstellaria\n-LOADING STARS-");
        text.scale = .5f;
        text.y = logo.y - logo.height / 2 - text.textRect.height / 2;
        load.AddChild(text);
        AddChild(load);

        // Edge labels sit just inside the grid's edges, the side ones rotated to read along the
        // edge, and start transparent; handleMapControl raises and fades them while panning.
        coreward = new FLabel("emulogic", "Coreward");
        coreward.scale = .5f;
        coreward.rotation = 90;
        coreward.y = 0;
        coreward.x = map.width / 2 - 20;
        AddChild(coreward);
        coreward.alpha = 0;

        rimward = new FLabel("emulogic", "rimward");
        rimward.scale = .5f;
        rimward.rotation = -90;
        rimward.y = 0;
        rimward.x = -(map.width / 2) + 18;
        AddChild(rimward);
        rimward.alpha = 0;

        spinward = new FLabel("emulogic", "spinward");
        spinward.scale = .5f;
        spinward.y = map.height / 2 - 14;
        spinward.x = 0;
        AddChild(spinward);
        spinward.alpha = 0;

        trailwards = new FLabel("emulogic", "trailward");
        trailwards.scale = .5f;
        trailwards.y = -(map.height / 2) + 16;
        trailwards.x = 0;
        AddChild(trailwards);
        trailwards.alpha = 0;
    }

    /// <summary>
    /// The int overload of Random.Range excludes the top value, so the refill is a whole number
    /// from 50 to 89.
    /// </summary>
    private void resetCooldown() {
        combatEventCooldown = UnityEngine.Random.Range(50, 90);
    }

    /// <summary>
    /// Teleports the ship marker. The course, dots and marker destination are dropped first, so the
    /// marker does not resume flying toward an old target from its new spot.
    /// </summary>
    public void SetStarmapPosion(Vector2 v) {
        clearDestination();
        clearDots();
        shipmarker.clearDestination();
        shipmarker.x = v.x;
        shipmarker.y = v.y;
    }

    /// <summary>
    /// Resets all route state. With courseSetForSystem false, the next update detaches the goal
    /// sprite.
    /// </summary>
    public void clearDestination() {
        shipmarker.clearDestination();
        clearDots();
        course.Clear();
        courseSetForSystem = false;
        courseSet = false;
    }

    public STUImainView GetMainView() {
        return mainView;
    }

    /// <summary>
    /// Setting 99 guarantees updateMusic sees a territory change and picks music on load. The ship
    /// is placed from the current save (the temp save too), whether or not a save slot holds data.
    /// </summary>
    public void initialMapPos() {
		shipmarker.currentTerritory = 99;
		setupInitialMapPos ();
    }

    /// <summary>
    /// Picks background music from the ship's location. currentTerritory codes: a territory index
    /// while inside one, 900 when outside every territory, 500 for the ship ambient track before
    /// the first move, 999 while comms or an event are up, and 99 set by initialMapPos. Music
    /// changes only when the computed code differs from the stored one, so a track starts once per
    /// transition instead of restarting each frame.
    /// </summary>
    public void updateMusic() {
        if (!CommunicationsScreen.active() && !EventsManager.hasEvent()) {
            if (!CombatManager.inCombat && firstMove) {
                //We could be inside a territory
                int closest = 900;
                // Later matches overwrite earlier ones, so where territories overlap, the one
                // added last in setupTerritories wins.
                for (int i = 0; i < territories.Count; i++) {
                    if (territories[i].isVectorWithinDistance(shipmarker.GetPosition())) {
                        closest = i;
                    }
                }
                if (shipmarker.currentTerritory != closest) {
					shipmarker.currentTerritory = closest;

					// Index 0 is the first territory built in setupTerritories. Entering it with
					// that zone at level 0 and quest item 10 equal to 1 runs the event and records
					// it in one step.
					if (!CombatManager.inCombat && closest == 0 && StatsAndModiferManager.getPlanetZoneLevel("New Terra") == 0 && StatsAndModiferManager.GetQuestItems () [10] == 1) {
						EventsManager.GenerateAndRunEventByString ("abductdam");
						StatsAndModiferManager.addEventComplete ("abductdam");
					}

                    // Any code under 500 is a real list index; 900 falls through to null, so
                    // encounter rolls use the default chance.
                    if (closest < 500) {
                        StarmapManager.currentTerritory = territories[closest];
                    }
                    else {
                        StarmapManager.currentTerritory = null;
                    }

                    // A territory with an empty playlist gets an exploration theme like open
                    // space; the last territory built adds no track of its own. Until the tutorial
                    // is done, territories play the ship ambient track instead of their own.
                    if (closest < 500 && territories[closest].playlist.Count > 0) {
                        int track = UnityEngine.Random.Range(0, territories[closest].playlist.Count);
                        if (TutorialManager.TutorialComplete())
                            CRSoundManager.playMusics(territories[closest].playlist[track]);
                        else
                            CRSoundManager.playMusics("ambient_humanship");
                    }
                    else {
                        //Back in boring old space
                        CRSoundManager.playMusics(PLAYLIST.getRandomExplorationTheme());
                    }
                }
            }
            else {
                // Reached before the first move or during combat. Outside combat it settles on
                // code 500 and the ship ambient track; during combat the music is left alone.
                if (shipmarker.currentTerritory != 500 && !CombatManager.inCombat) {
                    //back in boring old space
                    shipmarker.currentTerritory = 500;
                    CRSoundManager.playMusics("ambient_humanship");
                }
            }
        }
        else {
            // Marking 999 forces a fresh pick once the window or event closes, because the next
            // computed code will differ.
            shipmarker.currentTerritory = 999;
        }
    }

    /// <summary>
    /// Positions territory overlays for the current view once boot is done. A territory whose level
    /// exceeds the map level is removed from the list and the pass ends for this frame, so at most
    /// one is dropped per call. The others are repositioned for the view, then either faded out and
    /// flagged minimized when outside it, or shown through display().
    /// </summary>
    public void updateTerritories() {
        if (!bootUP) {
            return;
        }
        Vector2 adjustedMospost = new Vector2(currentMapPos.x, currentMapPos.y);
        if (!showingTerritories) {
            showingTerritories = true;
        }
        for (int i = 0; i < territories.Count; i++) {
            if (territories[i].mapLevel > StatsAndModiferManager.getMapLevel()) {
                territories.RemoveAt(i);
                return;
            }
            territories[i].updateTerritoryByVector(adjustedMospost, map);
            // Each edge allows half the overlay's size minus 1. With a 300-wide grid centred at x
            // 0 and a 100-wide overlay, the right-hand test fires once the overlay centre passes 0
            // + 150 + 50 - 1 = 199, when the overlay is off the right side.
            if (!territories[i].minimized && territories[i].x > adjustedMospost.x + map.width / 2 + territories[i].width / 2 - 1 ||
                territories[i].x < adjustedMospost.x - map.width / 2 - territories[i].width / 2 + 1 ||
                territories[i].y > adjustedMospost.y + map.height / 2 - 1 + territories[i].height / 2 ||
                territories[i].y < adjustedMospost.y - map.height / 2 - territories[i].height / 2 + 1) {

                territories[i].alpha = 0;
                territories[i].minimized = true;
            }
            else {
                territories[i].display();
            }
        }
    }

    public bool territoriesActive() {
        return showingTerritories;
    }

    /// <summary>
    /// Hides every overlay and clears the flag; updateTerritories, called in each full update once
    /// booted, sets the flag again and redisplays them.
    /// </summary>
    public void hideTerritories() {
        showingTerritories = false;
        for (int i = 0; i < territories.Count; i++) {
            territories[i].hide();
        }
    }

    bool showingTerritories;
    /// <summary>
    /// Builds the territories in a fixed list order: human, anoa, kursha, kaidun, suna, bashien,
    /// then one with no race. Each gets an encounter chance in percent for rollForAlienEncounter, a
    /// map level that updateTerritories compares with the current one, a sprite and grid position,
    /// a playlist and five tiers of fleets, each fleet a list of ship ids. Fleet lists are shared
    /// by reference across tiers, so changing one list changes every tier that holds it.
    /// </summary>
    public void setupTerritories() {
        Territory t = new Territory();
        t.race = "human";
        t.encounterChance = 75;
        t.isHuman = true;
        t.mapLevel = 1;
        t.setSprite("humanTerritory");
        t.x = 14;
        t.y = -21;
        map.AddChild(t);
        territories.Add(t);
        t.hide();
        t.sortZ = 4;

        t.playlist.Add("ambient_human");
        // This first territory creates its own tier lists; the later ones call InitilizeLIsts
        // before fleets are added.
        t.levelOneEnemies = new List<List<string>>();
        List<string> small = new List<string>();
        small.Add("enemy_human_fighter1");
        t.levelOneEnemies.Add(small);
        List<string> smallMed = new List<string>();
        smallMed.Add("enemy_human_fighter1");
        smallMed.Add("enemy_human_fighter2");
        t.levelOneEnemies.Add(smallMed);
        List<string> medium = new List<string>();
        medium.Add("enemy_human_fighter1");
        medium.Add("enemy_human_fighter1");
        medium.Add("enemy_human_fighter2");
        t.levelOneEnemies.Add(medium);
        List<string> medlarge = new List<string>();
        medlarge.Add("enemy_human_corvette2");
        t.levelOneEnemies.Add(medlarge);
        List<string> large = new List<string>();
        large.Add("enemy_human_corvette2");
        large.Add("enemy_human_fighter1");
        t.levelOneEnemies.Add(large);



        t.levelTwoEnemies = new List<List<string>>();
        List<string> powerfull = new List<string>();
        powerfull.Add("enemy_human_fighter1");
        powerfull.Add("enemy_human_fighter1");
        powerfull.Add("enemy_human_fighter1");

        t.levelTwoEnemies.Add(powerfull);
        List<string> powerfull2 = new List<string>();
        powerfull2.Add("enemy_human_corvette2");
        powerfull2.Add("enemy_human_fighter1");
        powerfull2.Add("enemy_human_fighter2");
        t.levelTwoEnemies.Add(powerfull2);
        List<string> powerfull3 = new List<string>();
        powerfull3.Add("enemy_human_corvette2");
        powerfull3.Add("enemy_human_corvette2");
        t.levelTwoEnemies.Add(powerfull3);

        // Level two also reuses the level-one fleets; these entries are the same list objects, not
        // copies.
        t.levelTwoEnemies.Add(small);
        t.levelTwoEnemies.Add(smallMed);
        t.levelTwoEnemies.Add(medlarge);
        t.levelTwoEnemies.Add(large);

        t.levelThreeEnemies = new List<List<string>>();
        t.levelThreeEnemies.Add(smallMed);
        t.levelThreeEnemies.Add(large);
        t.levelThreeEnemies.Add(powerfull2);
        t.levelThreeEnemies.Add(powerfull3);
        List<string> powerfull4 = new List<string>();
        powerfull4.Add("enemy_human_corvette2");
        powerfull4.Add("enemy_human_corvette2");
        powerfull4.Add("enemy_human_fighter2");

        t.levelThreeEnemies.Add(powerfull4);

        List<string> powerfull5 = new List<string>();
        powerfull5.Add("enemy_human_frigate2");
        t.levelThreeEnemies.Add(powerfull5);
        // powerfull5 is also appended to tiers one and two, after those tiers were built.
        t.levelOneEnemies.Add(powerfull5);
        t.levelTwoEnemies.Add(powerfull5);
        List<string> powerfull6 = new List<string>();
        powerfull6.Add("enemy_human_frigate2");
        powerfull6.Add("enemy_human_fighter1");
        t.levelThreeEnemies.Add(powerfull6);


        t.levelFourEnemies = new List<List<string>>();
        t.levelFourEnemies.Add(powerfull);
        t.levelFourEnemies.Add(large);
        t.levelFourEnemies.Add(powerfull3);
        t.levelFourEnemies.Add(powerfull5);
        t.levelFourEnemies.Add(powerfull6);
        List<string> powerfull7 = new List<string>();
        powerfull7.Add("enemy_human_fighter1");
        powerfull7.Add("enemy_human_fighter1");
        powerfull7.Add("enemy_human_fighter1");
        powerfull7.Add("enemy_human_fighter2");
        t.levelFourEnemies.Add(powerfull7);

        List<string> powerfull8 = new List<string>();
        powerfull8.Add("enemy_human_frigate2");
        powerfull8.Add("enemy_human_frigate2");
        t.levelFourEnemies.Add(powerfull8);

        List<string> powerfull9 = new List<string>();
        powerfull9.Add("enemy_human_frigate2");
        powerfull9.Add("enemy_human_corvette2");
        t.levelFourEnemies.Add(powerfull9);

        List<string> powerful10 = new List<string>();
        powerful10.Add("enemy_human_frigate2");
        powerful10.Add("enemy_human_corvette2");
        t.levelFourEnemies.Add(powerful10);

        List<string> powerful11 = new List<string>();
        powerful11.Add("enemy_human_frigate2");
        powerful11.Add("enemy_human_corvette2");
        powerful11.Add("enemy_human_corvette2");
        t.levelFourEnemies.Add(powerful11);

        List<string> powerful12 = new List<string>();
        powerful12.Add("enemy_human_cruiser");
        t.levelFourEnemies.Add(powerful12);


        t.levelFiveEnemies = new List<List<string>>();
        t.levelFiveEnemies.Add(powerful12);
        t.levelFiveEnemies.Add(powerful11);
        t.levelFiveEnemies.Add(powerfull7);

        t.levelFiveEnemies.Add(powerfull8);
        t.levelFiveEnemies.Add(powerfull9);
        t.levelFiveEnemies.Add(powerful10);
        t.levelFiveEnemies.Add(powerfull);
        t.levelFiveEnemies.Add(large);
        t.levelFiveEnemies.Add(powerfull3);

        t.levelFiveEnemies.Add(powerfull5);
        t.levelFiveEnemies.Add(powerfull6);
        List<string> dam = new List<string>();

        dam.Add("enemy_human_cruiser");
        dam.Add("enemy_human_cruiser");
        t.levelFiveEnemies.Add(dam);





        // Placed from its own size. y = -(height/2) - 67 puts its top edge at y -67, and x =
        // width/2 + 15 puts its left edge at x 15, whatever the sprite's size; setSprite comes
        // first so the size is known.
        Territory ter = new Territory();
        ter.race = "anoa";
        ter.encounterChance = 60;
        ter.mapLevel = 2;
        ter.isAnoa = true;
        ter.setSprite("anoaTerritory");
        ter.y = -(ter.height / 2) - 67;
        ter.x = ter.width / 2 + 15;
        territories.Add(ter);
        map.AddChild(ter);
        ter.hide();
        ter.sortZ = 4;

        ter.playlist.Add("ambient_anoa");
        ter.InitilizeLIsts();

        List<string> small1 = new List<string>();
        small1.Add("enemy_anoa_fighter");

        List<string> smallMed1 = new List<string>();
        smallMed1.Add("enemy_anoa_fighter");
        smallMed1.Add("enemy_anoa_fighter");

        List<string> medium1 = new List<string>();
        medium1.Add("enemy_anoa_fighter");
        medium1.Add("enemy_anoa_fighter");
        medium1.Add("enemy_anoa_fighter");

        List<string> medium2 = new List<string>();
        medium2.Add("enemy_anoa_fighter");
        medium2.Add("enemy_anoa_fighter");
        medium2.Add("enemy_anoa_fighter");
        medium2.Add("enemy_anoa_fighter");

        List<string> medlarge1 = new List<string>();
        medlarge1.Add("enemy_anoa_corvette");

        List<string> medlarge2 = new List<string>();
        medlarge2.Add("enemy_anoa_corvette");
        medlarge2.Add("enemy_anoa_corvette");

        List<string> medlarge3 = new List<string>();
        medlarge3.Add("enemy_anoa_corvette");
        medlarge3.Add("enemy_anoa_corvette");
        medlarge3.Add("enemy_anoa_corvette");

        List<string> medlarge4 = new List<string>();
        medlarge4.Add("enemy_anoa_corvette");
        medlarge4.Add("enemy_anoa_corvette");
        medlarge4.Add("enemy_anoa_corvette");
        medlarge4.Add("enemy_anoa_fighter");

        List<string> large1 = new List<string>();
        large1.Add("enemy_anoa_corvette");
        large1.Add("enemy_anoa_corvette");
        large1.Add("enemy_anoa_fighter");
        large1.Add("enemy_anoa_fighter");

        List<string> large2 = new List<string>();
        large2.Add("enemy_anoa_corvette");
        large2.Add("enemy_anoa_fighter");
        large2.Add("enemy_anoa_fighter");
        large2.Add("enemy_anoa_fighter");

        List<string> large3 = new List<string>();
        large3.Add("enemy_anoa_corvette");
        large3.Add("enemy_anoa_fighter");
        large3.Add("enemy_anoa_fighter");


        List<string> large4 = new List<string>();
        large4.Add("enemy_anoa_corvette");
        large4.Add("enemy_anoa_fighter");

        ter.levelOneEnemies.Add(small1);
        ter.levelOneEnemies.Add(smallMed1);
        ter.levelOneEnemies.Add(medlarge1);
        ter.levelOneEnemies.Add(large4);

        ter.levelTwoEnemies.Add(small1);
        ter.levelTwoEnemies.Add(smallMed1);
        ter.levelTwoEnemies.Add(medium1);
        ter.levelTwoEnemies.Add(medlarge1);
        ter.levelTwoEnemies.Add(medlarge2);
        ter.levelTwoEnemies.Add(large3);
        ter.levelTwoEnemies.Add(large4);

        ter.levelThreeEnemies.Add(smallMed1);
        ter.levelThreeEnemies.Add(medium1);
        ter.levelThreeEnemies.Add(medlarge1);
        ter.levelThreeEnemies.Add(medlarge2);
        ter.levelThreeEnemies.Add(medlarge3);
        ter.levelThreeEnemies.Add(large1);
        ter.levelThreeEnemies.Add(large3);
        ter.levelThreeEnemies.Add(large4);

        ter.levelFourEnemies.Add(medlarge4);
        ter.levelFourEnemies.Add(large1);
        ter.levelFourEnemies.Add(large2);
        ter.levelFourEnemies.Add(large3);
        ter.levelFourEnemies.Add(large4);

        ter.levelFiveEnemies.Add(medlarge4);
        ter.levelFiveEnemies.Add(medlarge3);
        ter.levelFiveEnemies.Add(medium2);


        // At 80 percent this has the highest encounter chance of the territories built here.
        Territory ter2 = new Territory();
        ter2.mapLevel = 2;
        ter2.race = "kursha";
        ter2.encounterChance = 80;
        ter2.setSprite("kurshaTerritory");
        ter2.playlist.Add("ambient_kursha");
        ter2.y = 12;
        ter2.x = 274;
        ter2.isKursha = true;
        territories.Add(ter2);
        map.AddChild(ter2);
        ter2.hide();
        ter2.sortZ = 4;
        ter2.InitilizeLIsts();


        List<string> small21 = new List<string>();
        small21.Add("enemy_kursha_fighter");
        small21.Add("enemy_kursha_fighter");

        List<string> smallMed21 = new List<string>();
        smallMed21.Add("enemy_kursha_corvette");

        List<string> smallMed22 = new List<string>();
        smallMed22.Add("enemy_kursha_corvette");
        smallMed22.Add("enemy_kursha_fighter");

        List<string> medium21 = new List<string>();
        medium21.Add("enemy_kursha_corvette");
        medium21.Add("enemy_kursha_fighter");
        medium21.Add("enemy_kursha_fighter");

        List<string> medium22 = new List<string>();
        medium22.Add("enemy_kursha_corvette");
        medium22.Add("enemy_kursha_corvette");
        medium22.Add("enemy_kursha_fighter");

        List<string> medLarge21 = new List<string>();
        medLarge21.Add("enemy_kursha_frigate");

        List<string> medLarge22 = new List<string>();
        medLarge22.Add("enemy_kursha_frigate");
        medLarge22.Add("enemy_kursha_frigate");

        List<string> medLarge23 = new List<string>();
        medLarge23.Add("enemy_kursha_frigate");
        medLarge23.Add("enemy_kursha_corvette");

        List<string> large21 = new List<string>();
        large21.Add("enemy_kursha_frigate");
        large21.Add("enemy_kursha_corvette");
        large21.Add("enemy_kursha_corvette");

        List<string> large22 = new List<string>();
        large22.Add("enemy_kursha_frigate");
        large22.Add("enemy_kursha_corvette");
        large22.Add("enemy_kursha_fighter");
        large22.Add("enemy_kursha_fighter");

        List<string> large23 = new List<string>();
        large23.Add("enemy_kursha_cruiser");

        List<string> large24 = new List<string>();
        large24.Add("enemy_kursha_cruiser");
        large24.Add("enemy_kursha_frigate");
        large24.Add("enemy_kursha_frigate");

        ter2.levelOneEnemies.Add(small21);
        ter2.levelOneEnemies.Add(smallMed21);
        ter2.levelOneEnemies.Add(smallMed22);
        ter2.levelOneEnemies.Add(medLarge21);

        ter2.levelTwoEnemies.Add(smallMed21);
        ter2.levelTwoEnemies.Add(smallMed22);
        ter2.levelTwoEnemies.Add(medium21);
        ter2.levelTwoEnemies.Add(medium22);
        ter2.levelTwoEnemies.Add(medLarge21);
        ter2.levelTwoEnemies.Add(medLarge23);

        ter2.levelThreeEnemies.Add(smallMed22);
        ter2.levelThreeEnemies.Add(medium21);
        ter2.levelThreeEnemies.Add(medLarge21);
        ter2.levelThreeEnemies.Add(medLarge22);
        ter2.levelThreeEnemies.Add(medLarge23);
        ter2.levelThreeEnemies.Add(large21);

        ter2.levelFourEnemies.Add(medium22);
        ter2.levelFourEnemies.Add(medium22);
        ter2.levelFourEnemies.Add(medLarge22);
        ter2.levelFourEnemies.Add(large21);
        ter2.levelFourEnemies.Add(large22);
        ter2.levelFourEnemies.Add(large23);

        ter2.levelFiveEnemies.Add(large23);
        ter2.levelFiveEnemies.Add(large24);
        ter2.levelFiveEnemies.Add(large22);
        ter2.levelFiveEnemies.Add(large21);
        ter2.levelFiveEnemies.Add(medLarge22);


        Territory ter3 = new Territory();
        ter3.mapLevel = 2;
        ter3.race = "kaidun";
        ter3.isKaidun = true;
        ter3.encounterChance = 65;
        ter3.setSprite("kaidunTerritory");
        ter3.y = 182;
        ter3.x = 368;
        territories.Add(ter3);
        map.AddChild(ter3);
        ter3.hide();
        ter3.sortZ = 4;

        ter3.playlist.Add("ambient_kaidun");
        ter3.InitilizeLIsts();


        List<string> smallMed31 = new List<string>();
        smallMed31.Add("enemy_kaidun_corvette");

        List<string> smallMed32 = new List<string>();
        smallMed32.Add("enemy_kaidun_corvette");
        smallMed32.Add("enemy_kaidun_corvette");

        List<string> small31 = new List<string>();
        small31.Add("enemy_kaidun_fighter");

        List<string> small32 = new List<string>();
        small32.Add("enemy_kaidun_fighter");
        small32.Add("enemy_kaidun_fighter");


        List<string> medium31 = new List<string>();
        medium31.Add("enemy_kaidun_corvette");
        medium31.Add("enemy_kaidun_fighter");
        medium31.Add("enemy_kaidun_fighter");



        List<string> medLarge31 = new List<string>();
        medLarge31.Add("enemy_kaidun_frigate");


        List<string> medLarge32 = new List<string>();
        medLarge32.Add("enemy_kaidun_frigate");
        medLarge32.Add("enemy_kaidun_fighter");
        medLarge32.Add("enemy_kaidun_fighter");

        List<string> medLarge33 = new List<string>();
        medLarge33.Add("enemy_kaidun_frigate");
        medLarge33.Add("enemy_kaidun_corvette");

        List<string> medLarge34 = new List<string>();
        medLarge34.Add("enemy_kaidun_frigate");
        medLarge34.Add("enemy_kaidun_corvette");
        medLarge34.Add("enemy_kaidun_corvette");

        List<string> medLarge35 = new List<string>();
        medLarge35.Add("enemy_kaidun_frigate");
        medLarge35.Add("enemy_kaidun_frigate");

        List<string> large31 = new List<string>();
        large31.Add("enemy_kaidun_cruiser");



        List<string> large32 = new List<string>();
        large32.Add("enemy_kaidun_cruiser");
        large32.Add("enemy_kaidun_frigate");


        ter3.levelOneEnemies.Add(smallMed31);
        ter3.levelOneEnemies.Add(smallMed32);
        ter3.levelOneEnemies.Add(small31);

        ter3.levelTwoEnemies.Add(smallMed31);
        ter3.levelTwoEnemies.Add(smallMed32);
        ter3.levelTwoEnemies.Add(small32);
        ter3.levelTwoEnemies.Add(medium31);
        ter3.levelTwoEnemies.Add(medLarge31);

        ter3.levelThreeEnemies.Add(medium31);
        ter3.levelThreeEnemies.Add(smallMed32);
        ter3.levelThreeEnemies.Add(medLarge31);
        ter3.levelThreeEnemies.Add(medLarge32);
        ter3.levelThreeEnemies.Add(medLarge33);

        ter3.levelFourEnemies.Add(medLarge31);
        ter3.levelFourEnemies.Add(medLarge32);
        ter3.levelFourEnemies.Add(medLarge33);
        ter3.levelFourEnemies.Add(medLarge34);
        ter3.levelFourEnemies.Add(medLarge35);
        ter3.levelFourEnemies.Add(large31);

        ter3.levelFiveEnemies.Add(large31);
        ter3.levelFiveEnemies.Add(large32);
        ter3.levelFiveEnemies.Add(medLarge35);
        ter3.levelFiveEnemies.Add(medLarge34);


        Territory ter4 = new Territory();
        ter4.race = "suna";
        ter4.mapLevel = 2;
        ter4.isSuna = true;
        ter4.encounterChance = 50;

        ter4.setSprite("sunaTerritory");
        ter4.y = -152;
        ter4.x = 372;

        territories.Add(ter4);
        map.AddChild(ter4);
        ter4.hide();
        ter4.sortZ = 4;


        ter4.playlist.Add("ambient_suna");
        ter4.InitilizeLIsts();

        List<string> small41 = new List<string>();
        small41.Add("enemy_suna_fighter");

        List<string> small42 = new List<string>();
        small42.Add("enemy_suna_fighter");
        small42.Add("enemy_suna_fighter");

        List<string> smallMed41 = new List<string>();

        smallMed41.Add("enemy_suna_fighter");
        smallMed41.Add("enemy_suna_fighter");
        smallMed41.Add("enemy_suna_fighter");


        List<string> smallMed42 = new List<string>();

        smallMed42.Add("enemy_suna_fighter");
        smallMed42.Add("enemy_suna_fighter");
        smallMed42.Add("enemy_suna_fighter");
        smallMed42.Add("enemy_suna_fighter");

        List<string> medLarge41 = new List<string>();

        medLarge41.Add("enemy_suna_fighter");
        medLarge41.Add("enemy_suna_fighter");
        medLarge41.Add("enemy_suna_fighter");
        medLarge41.Add("enemy_suna_fighter");
        medLarge41.Add("enemy_suna_fighter");

        List<string> medLarge42 = new List<string>();
        medLarge42.Add("enemy_suna_corvette");

        List<string> medLarge43 = new List<string>();
        medLarge43.Add("enemy_suna_corvette");
        medLarge43.Add("enemy_suna_fighter");

        List<string> medLarge44 = new List<string>();
        medLarge44.Add("enemy_suna_frigate");

        List<string> large41 = new List<string>();
        large41.Add("enemy_suna_frigate");
        large41.Add("enemy_suna_fighter");
        large41.Add("enemy_suna_fighter");

        List<string> large42 = new List<string>();
        large42.Add("enemy_suna_cruiser");

        List<string> large43 = new List<string>();
        large43.Add("enemy_suna_cruiser");
        large43.Add("enemy_suna_fighter");
        large43.Add("enemy_suna_fighter");
        large43.Add("enemy_suna_fighter");


        //Lvl1
        ter4.levelOneEnemies.Add(small41);
        ter4.levelOneEnemies.Add(small42);

        //Lvl2
        ter4.levelTwoEnemies.Add(small42);
        ter4.levelTwoEnemies.Add(smallMed41);
        ter4.levelTwoEnemies.Add(smallMed42);

        //Lvl3
        ter4.levelThreeEnemies.Add(smallMed41);
        ter4.levelThreeEnemies.Add(smallMed42);
        ter4.levelThreeEnemies.Add(medLarge41);

        //Lvl4
        ter4.levelFourEnemies.Add(smallMed42);
        ter4.levelFourEnemies.Add(medLarge41);

        //Lvl5
        ter4.levelFiveEnemies.Add(medLarge41);

        //lvl1
        ter4.levelOneEnemies.Add(medLarge42);
        //lvl3
        ter4.levelThreeEnemies.Add(medLarge42);
        ter4.levelTwoEnemies.Add(medLarge42);
        ter4.levelTwoEnemies.Add(medLarge43);
        ter4.levelThreeEnemies.Add(medLarge43);
        ter4.levelThreeEnemies.Add(medLarge44);
        ter4.levelFourEnemies.Add(medLarge44);

        ter4.levelThreeEnemies.Add(large41);
        ter4.levelFourEnemies.Add(large41);
        ter4.levelFiveEnemies.Add(large41);
        //4
        ter4.levelFourEnemies.Add(large42);
        //5
        ter4.levelFiveEnemies.Add(large42);
        ter4.levelFiveEnemies.Add(large43);

        // Positioned against the suna overlay: its centre sits on that overlay's top edge, and x =
        // ter4.x + ter4.width/2 - ter5.width/2 lines up the two right edges. For example, widths
        // 200 and 80 give x = 372 + 100 - 40 = 432, with both right edges at 472.
        Territory ter5 = new Territory();
        ter5.race = "bashien";
        ter5.mapLevel = 2;
        ter5.encounterChance = 50;
        ter5.isSuna = true;
        ter5.setSprite("bashienTerritory");
        ter5.y = ter4.y + ter4.height / 2;
        ter5.x = ter4.x + ter4.width / 2 - ter5.width / 2;
        map.AddChild(ter5);
        territories.Add(ter5);
        ter5.sortZ = 4;
        ter5.hide();
        ter5.InitilizeLIsts();


        List<string> smallMed51 = new List<string>();
        smallMed51.Add("enemy_bashien_corvette");

        List<string> smallMed52 = new List<string>();
        smallMed52.Add("enemy_bashien_corvette");
        smallMed52.Add("enemy_bashien_corvette");

        List<string> Med51 = new List<string>();
        Med51.Add("enemy_bashien_corvette");
        Med51.Add("enemy_bashien_corvette");
        Med51.Add("enemy_bashien_corvette");

        List<string> medLarge51 = new List<string>();
        medLarge51.Add("enemy_bashien_corvette");
        medLarge51.Add("enemy_bashien_corvette");
        medLarge51.Add("enemy_bashien_corvette");
        medLarge51.Add("enemy_bashien_corvette");

        List<string> large51 = new List<string>();
        large51.Add("enemy_bashien_corvette");
        large51.Add("enemy_bashien_corvette");
        large51.Add("enemy_bashien_corvette");
        large51.Add("enemy_bashien_corvette");


        ter5.levelOneEnemies.Add(smallMed51);
        ter5.levelOneEnemies.Add(smallMed52);
        ter5.levelOneEnemies.Add(Med51);

        ter5.levelTwoEnemies.Add(smallMed51);
        ter5.levelTwoEnemies.Add(smallMed52);
        ter5.levelTwoEnemies.Add(Med51);
        ter5.levelTwoEnemies.Add(medLarge51);

        ter5.levelThreeEnemies.Add(smallMed51);
        ter5.levelThreeEnemies.Add(smallMed52);
        ter5.levelThreeEnemies.Add(Med51);
        ter5.levelThreeEnemies.Add(medLarge51);
        ter5.levelThreeEnemies.Add(large51);

        ter5.levelFourEnemies.Add(smallMed51);
        ter5.levelFourEnemies.Add(smallMed52);
        ter5.levelFourEnemies.Add(Med51);
        ter5.levelFourEnemies.Add(medLarge51);
        ter5.levelFourEnemies.Add(large51);

        ter5.levelFiveEnemies.Add(smallMed51);
        ter5.levelFiveEnemies.Add(smallMed52);
        ter5.levelFiveEnemies.Add(Med51);
        ter5.levelFiveEnemies.Add(medLarge51);
        ter5.levelFiveEnemies.Add(large51);

        // Has no race, no race flag and no playlist entry, and sorts at z 5, above the other
        // overlays at z 4.
        Territory ter6 = new Territory();
        ter6.mapLevel = 3;
        ter6.setSprite("terranTerritory");
        ter6.x = -155;
        ter6.y = -160;
        map.AddChild(ter6);
        ter6.encounterChance = 75;
        territories.Add(ter6);
        ter6.sortZ = 5;
        ter6.hide();


        /////TERRANS
        //3.1
        List<string> lvl5a = new List<string>();
        lvl5a.Add("enemy_terran_corvette");

        //3.2
        List<string> lvl5a2 = new List<string>();
        lvl5a2.Add("enemy_terran_corvette");
        lvl5a2.Add("enemy_terran_corvette");

        //3.3
        List<string> lvl5a3 = new List<string>();
        lvl5a3.Add("enemy_terran_corvette");
        lvl5a3.Add("enemy_terran_corvette");
        lvl5a3.Add("enemy_terran_corvette");

        //3.4
        List<string> lvl5a4 = new List<string>();
        lvl5a4.Add("enemy_terran_corvette");
        lvl5a4.Add("enemy_terran_corvette");
        lvl5a4.Add("enemy_terran_corvette");
        lvl5a4.Add("enemy_terran_corvette");

        //3.5
        List<string> lvl5a5 = new List<string>();
        lvl5a5.Add("enemy_terran_corvette");
        lvl5a5.Add("enemy_terran_corvette");
        lvl5a5.Add("enemy_terran_corvette");
        lvl5a5.Add("enemy_terran_corvette");
        lvl5a5.Add("enemy_terran_corvette");

        //3.6
        List<string> lvl5a6 = new List<string>();
        lvl5a6.Add("enemy_terran_corvette");
        lvl5a6.Add("enemy_terran_corvette");
        lvl5a6.Add("enemy_terran_corvette");
        lvl5a6.Add("enemy_terran_corvette");
        lvl5a6.Add("enemy_terran_corvette");
        lvl5a6.Add("enemy_terran_corvette");


        ter6.InitilizeLIsts();

        ter6.levelOneEnemies.Add(lvl5a);
        ter6.levelOneEnemies.Add(lvl5a2);

        ter6.levelTwoEnemies.Add(lvl5a);
        ter6.levelTwoEnemies.Add(lvl5a2);
        ter6.levelTwoEnemies.Add(lvl5a3);

        ter6.levelThreeEnemies.Add(lvl5a2);
        ter6.levelThreeEnemies.Add(lvl5a3);
        ter6.levelThreeEnemies.Add(lvl5a4);

        ter6.levelFourEnemies.Add(lvl5a3);
        ter6.levelFourEnemies.Add(lvl5a4);
        ter6.levelFourEnemies.Add(lvl5a5);

        ter6.levelFiveEnemies.Add(lvl5a4);
        ter6.levelFiveEnemies.Add(lvl5a5);
        ter6.levelFiveEnemies.Add(lvl5a6);
    }

    /// <summary>
    /// Rolls random encounters while flying, skipped during either pause and before the tutorial
    /// ends. checkPlayerAtEvent runs first on every call with the ship position. Above map level 1,
    /// mod is 0.01 × map level, so at level 3 the combat countdown drains at 0.11 instead of 0.08.
    /// </summary>
    public void rollForAlienEncounter() {
        if (PauseManager.tacticalPause || PauseManager.pause) {
            return;
        }

        if (!TutorialManager.TutorialComplete()) {
            return;
        }
        EventsManager.checkPlayerAtEvent(getStarmapPos());
        float chanceMod = 0;
        if (StatsAndModiferManager.getMapLevel() > 1) {
            chanceMod = .01f * StatsAndModiferManager.getMapLevel();
        }
        // The drain happens before the pending-event test, so the countdown keeps running while an
        // event is up, but the roll waits until none is.
        combatEventCooldown -= (0.08f + chanceMod) * SettingsManager.modspeed * Time.deltaTime;
        if (!EventsManager.hasEvent()) {
            // The chance is the current territory's percentage, or 35 outside territories.
            // Random.Range(0, 100) yields 0–99, so a chance of 75 succeeds on 75 of the 100
            // values; a null marker means nothing was spawned.
            if (combatEventCooldown <= 0) {
                resetCooldown();
                int percentChance = 35;
                if (StarmapManager.currentTerritory != null) {
                    percentChance = StarmapManager.currentTerritory.encounterChance;
                }
                int roll = UnityEngine.Random.Range(0, 100);
                if (roll < percentChance) {
                    EventMarker m = EventsManager.getNewCombatEvent(shipmarker, 50);
                    if (m != null) {
                        map.AddChild(m);
                        // Brings the ship marker forward so it draws above the new combat marker.
                        shipmarker.MoveToFront();
                    }
                }
            }
            else {
                // On expiry this countdown refills to a whole number from 40 to 79. A marker is
                // requested only for roll 51–99 and then roll2 21–99, about 49% × 79% ≈ 39% of
                // expiries, and is placed at sensor range from the ship.
                eventCooldown -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
                if (eventCooldown <= 0) {
                    eventCooldown = UnityEngine.Random.Range(40, 80);
                    int roll = UnityEngine.Random.Range(0, 100);
                    if (roll > 50) {
                        int roll2 = UnityEngine.Random.Range(0, 100);
                        if (roll2 > 20)//failsafe to kill 20% of events in overworld
                        {
                            EventMarker m = EventsManager.getRandomEvent(shipmarker, StatsAndModiferManager.sensorRange());
                            if (m != null) {
                                map.AddChild(m);
                                // Nebula and asteroid markers get their effect first. The marker
                                // and then the ship are moved to the front, so the ship stays on
                                // top.
                                if (m.needsNebula) {
                                    m.SetNebulaEffect();
                                }
                                else if (m.needsAsteroid) {
                                    m.SetAsteroidEffect();
                                }
                                m.MoveToFront();
                                shipmarker.MoveToFront();
                            }
                        }
                    }
                }
            }
        }
    }

    public bool isCOurseSetForSystem() {
        return courseSetForSystem;
    }

    /// <summary>
    /// Returns a new Vector2; being a struct, changing it does not move the marker.
    /// </summary>
    public Vector2 getStarmapPos() {
        return new Vector2(shipmarker.x, shipmarker.y);
    }

    public bool isCourseSet() {
        return courseSet;
    }

    public bool isTraveling() {
        return shipmarker.isTraveling();
    }

    /// <summary>
    /// Spawns obstacles when the countdown reaches zero, then refills it; the countdown is frozen
    /// during either pause.
    /// </summary>
    public void UpdateObstacles() {
        if (PauseManager.tacticalPause || PauseManager.pause) {
            return;
        }
        if (objectCooldown <= 0) {
            SpawnOBstacles();
            objectCooldown = objectcooldownOG;
        }
        else {
            objectCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
        }
    }

    public void update(float speed) {
        if (!firstMove && isTraveling())
            firstMove = true;
		// Scramble countdown drains here and in minimizedUpdate at the same rate.
		if (scrambleCooldown > 0) {
			scrambleCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		}
        // Boot sequence. The loading overlay holds until delay (3) drains at 0.1 × modspeed, about
        // 30 s at modspeed 1, then fades at 0.2 per second, about 5 s. The grid then fades in at
        // 0.02 per second while map.Loadup runs, and bootUP latches once the grid is opaque and
        // map.loaded is true.
        if (!bootUP) {
            if (load.alpha > 0) {
                delay -= .1f * SettingsManager.modspeed * Time.deltaTime;
                if (delay <= 0)
                    load.alpha -= .2f * SettingsManager.modspeed * Time.deltaTime;
            }
            else {
                map.alpha += .02f * SettingsManager.modspeed * Time.deltaTime;
                map.Loadup();
                if (map.alpha >= 1 && map.loaded) {
                    bootUP = true;
                }
            }
        }
        // Keeps the goal sprite attached only while the course targets a star.
        if (goalSprite.container == null && courseSetForSystem) {
            map.AddChild(goalSprite);
        }
        else if (goalSprite.container != null && !courseSetForSystem) {
            goalSprite.RemoveFromContainer();
        }
        updateInMainView(shipmarker, Color.blue);
        // Arrival needs a star target, the marker at its destination, a clear latch and the
        // marker's box overlapping the star's. The latch keeps the popups from repeating every
        // frame while the ship is parked.
        if (courseSetForSystem && shipmarker.isAtDestination() && !arrivedAtSysem && shipmarker.boundingBox().CheckIntersect(stars[systemIndex].boundingBox())) {
            arrivedAtSysem = true;
            handlePlanetEventPopups();
        }

        //move starmap
        radius.x = shipmarker.x;
        // The ring follows the ship every frame, even before boot; UpdateRadius waits for boot.
        radius.y = shipmarker.y;
        if (bootUP) {
            UpdateRadius();
        }
        UpdateObstacles();
        if (engineSpeed != speed)
            engineSpeed = speed;

        // Clicks are handled before the waypoint step, so a route laid this frame is already in
        // course when the step checks it.
        handleCourseClicks();

        // On reaching course[0], that point is dropped and the next one, if any, becomes the
        // destination. A single-click course holds one point, so arrival empties it, and the path
        // line is then removed below.
        if (shipmarker.isAtDestination()) {
            if (course.Count > 0)
                course.RemoveAt(0);
            if (course.Count > 0) {
                shipmarker.setDestination(course[0]);
                shipmarker.goTowardsGoal();
            }
        }

        shipmarker.update(speed);
        if (shipmarker.pathsprite != null) {
            if (course.Count > 0) {
                if (!shipmarker.pathsprite.isVisible)
                    shipmarker.pathsprite.isVisible = true;

                // The path is rebuilt every frame, from the ship through each course point.
                shipmarker.pathsprite.Clear();
                shipmarker.pathsprite.SetLineColor(HexToColor(DBcyan()));

                Vector2 pos = shipmarker.GetPosition();
                // Points are clamped 3 units inside the view, so the line stops at the grid's
                // edge. With the view centred at x 0 on a 300-wide grid, a point at x 400 is drawn
                // at 147.
                if (pos.x > currentMapPos.x + map.width / 2 - 3) {
                    pos.x = currentMapPos.x + map.width / 2 - 3;
                }
                else if (pos.x < currentMapPos.x - map.width / 2 + 3) {
                    pos.x = currentMapPos.x - map.width / 2 + 3;
                }
                if (pos.y > currentMapPos.y + map.height / 2 - 3) {
                    pos.y = currentMapPos.y + map.height / 2 - 3;
                }
                else if (pos.y < currentMapPos.y - map.height / 2 + 3) {
                    pos.y = currentMapPos.y - map.height / 2 + 3;
                }

                shipmarker.pathsprite.MoveTo(pos.x, pos.y); // add line to players current pos
                for (int i = 0; i < course.Count; i++) {
                    Vector2 p = course[i];
                    if (p.x > currentMapPos.x + map.width / 2 - 3) {
                        p.x = currentMapPos.x + map.width / 2 - 3;
                    }
                    else if (p.x < currentMapPos.x - map.width / 2 + 3) {
                        p.x = currentMapPos.x - map.width / 2 + 3;
                    }
                    if (p.y > currentMapPos.y + map.height / 2 - 3) {
                        p.y = currentMapPos.y + map.height / 2 - 3;
                    }
                    else if (p.y < currentMapPos.y - map.height / 2 + 3) {
                        p.y = currentMapPos.y - map.height / 2 + 3;
                    }
                    shipmarker.pathsprite.LineTo(p.x, p.y);
                }
                shipmarker.pathsprite.SetLineColor(HexToColor(DBcyan()));
                shipmarker.pathsprite.Flush();
            }
            else {
                // Once the course is empty, the line is detached and dropped; the next route
                // creates a new one.
                shipmarker.pathsprite.RemoveFromContainer();
                shipmarker.pathsprite.Clear();
                shipmarker.pathsprite = null;
            }
        }

        // StarmapManager.courseSet mirrors whether any waypoint dots remain.
        if (dots.Count > 0) {
            if (!StarmapManager.courseSet)
                StarmapManager.courseSet = true;
            passADot();
        }
        else {
            if (StarmapManager.courseSet)
                StarmapManager.courseSet = false;
        }
        // Reached dots are removed only while the marker is travelling.
        if (shipmarker.isTraveling())
            cleanupdotgarbage();

        // Panning runs first, then clamping and culling against the new centre, then territory
        // overlays and music, so everything drawn this frame uses the same view centre.
        handleMapControl();
        updateMapPositions();
        updateTerritories();
        updateMusic();
    }

    /// <summary>
    /// Runs at arrival at stars[systemIndex] and checks the star's name against story conditions.
    /// The first checks are independent; the finale returns early and skips the rest; the gun sale
    /// rolls next; and the last chain runs at most one branch. Events go through
    /// EventsManager.setEvent or open a comms window directly.
    /// </summary>
    private void handlePlanetEventPopups() {
        // add dialogue if necessary
        if (stars[systemIndex].name == "Earth" && !StatsAndModiferManager.eventAlreadyUsed("shuttle") && StatsAndModiferManager.getPlanetZoneLevel("Xiwang") >= 3 && !StatsAndModiferManager.isPlanetComplete("Cylus") && StatsAndModiferManager.getMapLevel() < 3) {
            EventsManager.GenerateAndRunEventByString("earth");
        }

        // Two variants by fleet size, each with its own save name: under 5 ships the event adds
        // the ship; otherwise it tells the player to come back. The adding variant checks only its
        // own name, "bhs".
        if (stars[systemIndex].name == "Yomin" && StatsAndModiferManager.getPlanetZoneLevel("bountyhunter") >= 3 && !StatsAndModiferManager.eventAlreadyUsed("bhs") && ShipManager.getAllShips().Count < 5) {
            CRevent shuttle = new CRevent();
            shuttle.isTextEvent = true;
            shuttle.eventTitle = "Abandoned ship";
            shuttle.numberOfOptions = 1;
            shuttle.eventAnimation = "bhs";
            shuttle.addsShip = true;
            shuttle.addSHipOption = 1;
            shuttle.GoodSound();
            shuttle.thingToGenerate = "ship_bountyhunter";
            shuttle.eventText = "We've found the bounty hunters ship. It seems to be of human design, but very advanced. We've add it to our fleet.";
            shuttle.option1 = "Amazing!";
            shuttle.eventSaveName = "bhs";
            EventsManager.setEvent(shuttle);
        }
        else if (stars[systemIndex].name == "Yomin" && StatsAndModiferManager.getPlanetZoneLevel("bountyhunter") >= 3 && !StatsAndModiferManager.eventAlreadyUsed("bhsn") && ShipManager.getAllShips().Count >= 5) {
            CRevent shuttle = new CRevent();
            shuttle.isTextEvent = true;
            shuttle.eventTitle = "Abandoned ship";
            shuttle.numberOfOptions = 1;
            shuttle.eventAnimation = "bhs";
            shuttle.isNOthing = true;
            shuttle.nothingOption = 1;
            shuttle.GoodSound();
            shuttle.thingToGenerate = "ship_bountyhunter";
            shuttle.eventText = "We've found the bounty hunters ship. It seems to be of human design, but very advanced. Our fleet is full - we will have to come back we have less than 5 ships";
            shuttle.option1 = "Amazing!";
            shuttle.eventSaveName = "bhsn";
            EventsManager.setEvent(shuttle);
        }

        // The finale needs map level 4 or higher. It is recorded and the method returns, so no
        // other popup or gun sale competes with it.
        if (StatsAndModiferManager.getMapLevel() >= 4 && stars[systemIndex].name == "The Zoo" && !StatsAndModiferManager.eventAlreadyUsed("finale")) {
            EventsManager.GenerateAndRunEventByString("finale");
            StatsAndModiferManager.addEventComplete("finale");
            return;
        }

        // Each crewman who runs guns draws 0–999 until one matches, and the first match names the
        // seller. The last name is appended unless it is empty or a single space.
        bool soldGuns = false;
        string sellerName = string.Empty;
        foreach (Crewmen crewman in CrewmenManager.getAllCrewmen()) {
            if (!soldGuns && crewman.RunsGuns()) {
                int roll = UnityEngine.Random.Range(0, 1000);
                if (roll == 1234 || roll == 7) {
                    soldGuns = true;
                    sellerName = crewman.firstName;
                    if (crewman.lastName != string.Empty && crewman.lastName != " ") {
                        sellerName = sellerName + " " + crewman.lastName;
                    }
                }
            }
        }
        if (soldGuns && sellerName != string.Empty) {
            // The payout is a whole number from 100 to 9999, with the top value excluded;
            // noWelcome is raised for other code that reads it.
            int earnings = UnityEngine.Random.Range(100, 10000);
            StatsAndModiferManager.addDy(earnings);
            TextAlertManager.newSingleStringAlert(sellerName + " has sold guns, giving you $" + earnings + "dy");
            noWelcome = true;
        }

        // From here only one branch runs. This one wraps a comms dialogue in an event; path holds
        // an XPath prefix ending in an open quote, and it is passed with the id and the document
        // to dialoagueForId.
        if (stars[systemIndex].name == "Anoa" && !StatsAndModiferManager.eventAlreadyUsed("preoloke")) {
            CRevent anoa = new CRevent();
            anoa.eventSaveName = "preoloke";
            CommData hate = new CommData();
            hate.portrait = new Portrait();
            hate.portrait.setupAnimations("portrait_anoa");
            hate.document = "Assets/Resources/TextFiles/commdialogue.xml";
            hate.path = "//NPCS/talkers/dialogue[@id='";
            hate.dialoagueForId("olokehate", hate.document, hate.path);
            hate.name = "???";
            anoa.hasComms = true;
            anoa.comms = hate;
            hate.music = "diplo_mean";

            Debug.Log("loaded anoa dialogue");
            EventsManager.setEvent(anoa);
        }
        else if (stars[systemIndex].name == "Trade Co" && StatsAndModiferManager.isPlanetComplete("Xiwang") && !StatsAndModiferManager.eventAlreadyUsed("postxiwang")) {
            CRevent tradeco = new CRevent();
            tradeco.eventSaveName = "postxiwang";
            tradeco.eventTitle = "Trade Co Transmission";
            tradeco.numberOfOptions = 2;
            tradeco.eventText = "It would appear someone from Trade Co has sent out a message un-encrypted. The message details incredibly private data from hundreds of ships, including ship position! It could be used for malicious purposes. We could sell the data ourselves, or scramble the message and prevent it from reaching its mysterious buyer.";
            tradeco.option1 = "Sell the Data";
            tradeco.option2 = "Scramble it";
            tradeco.NemesisSound();
            tradeco.eventAnimation = "tradeco_idle";
            tradeco.isLeave = true;
            tradeco.leaveOPtion = 2;
            tradeco.isGetMoney = true;
            tradeco.moneyOption = 1;
            tradeco.BadSound();
            tradeco.amountToDamage = 8000;
            tradeco.afterText1 = "We've received $8000dy back from message's destination. Let's just pray this has nothing to do with abducted ships";
            tradeco.afterText2 = "The signal has been scrambled and will never be legible. Someone is doing something very wrong inside trade co";

            EventsManager.setEvent(tradeco);
        }
        else if (stars[systemIndex].name == "Gadaad" && !CommunicationsScreen.active()) {
            // DOpen Gadaad Planetary defense comms window
            CommData fate = new CommData();
            // This branch has no once-only check, so the comms window opens on every arrival at
            // this star while no other comms window is showing.
            fate.portrait = new Portrait();
            fate.portrait.setupAnimations("portrait_kursha");
            fate.document = "Assets/Resources/TextFiles/commdialogue.xml";
            fate.path = "//NPCS/talkers/dialogue[@id='";
            fate.dialoagueForId("gadaad", fate.document, fate.path);
            fate.name = "Gadaad Clan";
            fate.music = "diplo_mean";

            Debug.Log("loaded gadaad dialogue");
            CommunicationsScreen.display(UIManager.GetInstance(), fate);
        }
        else if (stars[systemIndex].name == "Aibit" && !CommunicationsScreen.active() && !StatsAndModiferManager.eventAlreadyUsed("moff")) {
            // "moff" is recorded before the window opens, so this window shows once.
            StatsAndModiferManager.addEventComplete("moff");
            CommData joanne = new CommData();
            joanne.portrait = new Portrait();
            joanne.portrait.setupAnimations("portrait_moff");
            joanne.document = "Assets/Resources/TextFiles/commdialogue.xml";
            joanne.path = "//NPCS/talkers/dialogue[@id='";
            joanne.dialoagueForId("moff", joanne.document, joanne.path);
            joanne.name = "United Human Col.";
            joanne.music = "diplo_human";
            CommunicationsScreen.display(UIManager.GetInstance(), joanne);
        }
    }

    /// <summary>
    /// Pans the view while the mouse is over this screen. A mouse within 25 units of a grid edge
    /// pans that way at 1 × modspeed per second, and arrow or WASD keys pan when no edge has set
    /// hasMoved. Directions are collected so the edge labels can react.
    /// </summary>
    private void handleMapControl() {
        bool left = false;
        bool right = false;
        bool down = false;
        bool up = false;
        Vector2 mPos = GetLocalMousePosition();
        //Drag from a certain distance of the screen edge
        if (boundingBox().Contains(container.GetLocalMousePosition())) {
            // The enclosing test compares the parent's mouse position with boundingBox, while the
            // edge checks below use this screen's local mouse position.
            bool hasMoved = false;
            if (mPos.x > map.width / 2 - 25) {
                currentMapPos.x += 1 * SettingsManager.modspeed * Time.deltaTime;
                right = true;
            }
            if (mPos.x < -(map.width / 2) + 25) {
                currentMapPos.x -= 1 * SettingsManager.modspeed * Time.deltaTime;
                hasMoved = true;
                left = true;
            }
            if (mPos.y > map.height / 2 - 25) {
                currentMapPos.y += 1 * SettingsManager.modspeed * Time.deltaTime;
                hasMoved = true;
                up = true;
            }
            if (mPos.y < -(map.height / 2) + 25) {
                currentMapPos.y -= 1 * SettingsManager.modspeed * Time.deltaTime;
                hasMoved = true;
                down = true;
            }
            if (!hasMoved) {
                if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)) {
                    currentMapPos.x += 1 * SettingsManager.modspeed * Time.deltaTime;
                    hasMoved = true;
                    right = true;
                }
                if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)) {
                    currentMapPos.x -= 1 * SettingsManager.modspeed * Time.deltaTime;
                    hasMoved = true;
                    left = true;
                }
                if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) {
                    currentMapPos.y += 1 * SettingsManager.modspeed * Time.deltaTime;
                    hasMoved = true;
                    up = true;
                }
                if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)) {
                    currentMapPos.y -= 1 * SettingsManager.modspeed * Time.deltaTime;
                    hasMoved = true;
                    down = true;
                }
            }
        }
        // Once booted, labels jump to full alpha in frames spent panning toward their side and
        // otherwise fade at 0.05 × modspeed per second, about 20 s at modspeed 1.
        if (bootUP) {
            if (up && trailwards.alpha < 1) {
                spinward.alpha = 1;
            }
            else if (!up && spinward.alpha > 0) {
                spinward.alpha -= .05f * SettingsManager.modspeed * Time.deltaTime;
            }
            if (down && trailwards.alpha < 1) {
                trailwards.alpha = 1;
            }
            else if (!down && trailwards.alpha > 0) {
                trailwards.alpha -= .05f * SettingsManager.modspeed * Time.deltaTime;
            }
            if (right && coreward.alpha < 1) {
                coreward.alpha = 1;
            }
            else if (!right && coreward.alpha > 0) {
                coreward.alpha -= .05f * SettingsManager.modspeed * Time.deltaTime;
            }
            if (left && rimward.alpha < 1) {
                rimward.alpha = 1;
            }
            else if (!left && rimward.alpha > 0) {
                rimward.alpha -= .05f * SettingsManager.modspeed * Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Reduced pass while the map is hidden. Flight, arrival popups, dot consumption, obstacles,
    /// waypoint advance and music continue; click handling, panning, territory display and path
    /// drawing do not. The path line is hidden rather than removed.
    /// </summary>
    public void minimizedUpdate(float speed) {
        if (!firstMove && isTraveling())
            firstMove = true;
		if (scrambleCooldown > 0) {
			scrambleCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		}
        if (goalSprite.container != null) {
            goalSprite.RemoveFromContainer();
        }
        updateInMainView(shipmarker, Color.blue);
        if (courseSetForSystem && shipmarker.isAtDestination() && !arrivedAtSysem && shipmarker.boundingBox().CheckIntersect(stars[systemIndex].boundingBox())) {
            arrivedAtSysem = true;
            handlePlanetEventPopups();
        }


        if (engineSpeed != speed)
            engineSpeed = speed;
        if (shipmarker.pathsprite != null) {
            if (shipmarker.pathsprite.isVisible)
                shipmarker.pathsprite.isVisible = false;
        }
        if (dots.Count > 0) {
            if (!StarmapManager.courseSet)
                StarmapManager.courseSet = true;
            passADot();
        }
        else {
            if (StarmapManager.courseSet)
                StarmapManager.courseSet = false;
        }
        // Grid and star culling refresh only while the marker travels.
        if (shipmarker.isTraveling()) {
            map.update();
            updateStars();
            cleanupdotgarbage();
        }
        UpdateObstacles();
        shipmarker.minimizedUpdate(speed);
        // Pinning the view centre to the ship means the full view reopens centred on it.
        currentMapPos = shipmarker.GetPosition();
        // Hides this screen once its bottom edge is above the top of the screen, meaning y exceeds
        // half the screen height plus half this sprite's height.
        if (isVisible && y > Futile.screen.height / 2 + height / 2) {
            isVisible = false;
        }
        // Here the waypoint advance runs after the marker's own update, the reverse of the order
        // in update.
        if (shipmarker.isAtDestination()) {
            if (course.Count > 0)
                course.RemoveAt(0);
            if (course.Count > 0) {
                shipmarker.setDestination(course[0]);
                shipmarker.goTowardsGoal();
            }
        }
        updateMusic();
    }

    /// <summary>
    /// Clamps the view centre to x -50..325 and y -185..200, offsets the grid by its negation,
    /// refreshes stars, then culls the ship marker. For example, a centre of (400, 0) clamps to
    /// (325, 0) and puts map at (-325, 0), so map point (325, 0) lands at this screen's centre.
    /// </summary>
    public void updateMapPositions() {
        if (currentMapPos.x < -50) {
            currentMapPos.x = -50;
        }
        else if (currentMapPos.x > 325 - 0) {
            currentMapPos.x = 325 - 0;
        }

        if (currentMapPos.y < -185 + 0) {
            currentMapPos.y = -185;
        }
        else if (currentMapPos.y > 200 - 0) {
            currentMapPos.y = 200;
        }

        Vector2 adjustedMospost = new Vector2(currentMapPos.x, currentMapPos.y);
        float x = adjustedMospost.x * -1;
        float y = adjustedMospost.y * -1;
        map.x = x;
        map.y = y;
        map.update();
        updateStars();

        float currentMapPosX = currentMapPos.x;
        // Margins are half the grid minus half the marker, so the marker is hidden once part of it
        // would cross an edge.
        float pixleBumpSpaceX = map.width / 2 - shipmarker.width / 2;
        float currentMapPosY = currentMapPos.y;
        float pixleBumpSpaceY = map.height / 2 - shipmarker.height / 2;

        if (shipmarker.isVisible && shipmarker.x > currentMapPosX + pixleBumpSpaceX || shipmarker.x < currentMapPosX - pixleBumpSpaceX) {
            shipmarker.isVisible = false;
            shipmarker.RemoveFromContainer();
        }
        if (shipmarker.isVisible && shipmarker.y > currentMapPosY + pixleBumpSpaceY || shipmarker.y < currentMapPosY - pixleBumpSpaceY) {
            shipmarker.isVisible = false;
            shipmarker.RemoveFromContainer();
        }

        if (!shipmarker.isVisible && shipmarker.x < currentMapPosX + pixleBumpSpaceX && shipmarker.x > currentMapPosX - pixleBumpSpaceX && shipmarker.y < currentMapPosY + pixleBumpSpaceY && shipmarker.y > currentMapPosY - pixleBumpSpaceY) {
            shipmarker.isVisible = true;
            map.AddChild(shipmarker);
        }
		// Scramble flicker for the ship marker, using the same 21–99 roll as updateStars.
		if (scrambleCooldown > 0) {
			if (shipmarker.isVisible) {
				int s = UnityEngine.Random.Range (0, 100);
				if (s > 20) {
					shipmarker.isVisible = false;
				}
			}
		}
        // UpdateRadius sets the grid position again, floored, so the final offset on each call is
        // in whole units.
        UpdateRadius();
    }


    /// <summary>
    /// Floors the grid offset, then hides the sensor ring whenever the ring centre ± its width
    /// crosses any view edge, using width as the extent on both axes. With view centre (0, 0), a
    /// 300×200 grid and a 60-wide ring at (0, 50): 50 + 60 = 110 &gt; 100, so the ring is hidden.
    /// </summary>
    public void UpdateRadius() {

        Vector2 adjustedMospost = new Vector2(currentMapPos.x, currentMapPos.y);
        float x = adjustedMospost.x * -1;
        float y = adjustedMospost.y * -1;

        map.x = Mathf.Floor(x);
        map.y = Mathf.Floor(y);

        float currentMapPosX = currentMapPos.x;
        float pixleBumpSpaceX = map.width / 2 - shipmarker.width / 2;
        float currentMapPosY = currentMapPos.y;
        float pixleBumpSpaceY = map.height / 2 - shipmarker.height / 2;

        if (radius.x - radius.width < currentMapPosX - map.width / 2 || radius.x + radius.width > currentMapPosX + map.width / 2 || radius.y - radius.width < currentMapPosY - map.height / 2 || radius.y + radius.width > currentMapPosY + map.height / 2) {
            radius.isVisible = false;
        }
        else {
            radius.isVisible = true;
        }
        radius.update();
    }

    /// <summary>
    /// Scatters random nebula and asteroid markers; skipped during the tutorial and combat. Of 25
    /// rolls over 0–99, a roll of 90–99 (10%) makes a nebula within ±120 of the ship, and 60–89
    /// (30%) makes an asteroid field anywhere in the box. The rest make nothing, averaging about
    /// 2.5 nebulae and 7.5 fields per call.
    /// </summary>
    private void SpawnOBstacles() {
		if (!TutorialManager.TutorialComplete()) {
			return;
		}

		if (CombatManager.inCombat) {
			return;
		}

        bool needToAddStars = false;
        // Fixed spawn box in map units: x -220..490, y -270..390.
        float rightScreen = 480 + 10;
        float leftScreen = -210 - 10;
        float upScreen = 380 + 10;
        float downScreen = -260 - 10;
        for (int i = 0; i < 25; i++) {
            int rand = UnityEngine.Random.Range(0, 100);
            if (rand >= 90) {
                EventMarker e = new EventMarker();
                e = new EventMarker();
                e.hoverInfo = "Nebula";
                CRevent evnt = new CRevent();

                e.needsNebula = true;
                e.hoverInfo = "nebula";
                e.setUnknownEvent(evnt);
                // Registered with EventsManager, where updateStars later reads the markers back
                // for culling.
                EventsManager.addSurroundingEvent(e);
                needToAddStars = true;
                e.x = shipmarker.x + UnityEngine.Random.Range(-120, 120);
                e.y = shipmarker.y + UnityEngine.Random.Range(-120, 120);
                // Nebula positions are clamped to the box, so ones rolled past an edge end up on
                // it. A ship at x 450 rolling +100 gives 550, stored as 490.
                if (e.x > rightScreen) {
                    e.x = rightScreen;
                }
                else if (e.x < leftScreen) {
                    e.x = leftScreen;
                }
                if (e.y > upScreen) {
                    e.y = upScreen;
                }
                else if (e.y < downScreen) {
                    e.y = downScreen;
                }
                map.AddChild(e);
                e.MoveToFront();
                e.cooldown = 360;
                e.SetNebulaEffect();
                e.hoverInfo = "Nebula";
                e.cooldown = 180;
                e.setBaseAlpha(0);
            }
            else {
                if (rand >= 60 && rand < 90) {
                    EventMarker e = new EventMarker();
                    e = new EventMarker();
                    CRevent evnt = new CRevent();
                    e.needsAsteroid = true;
                    e.hoverInfo = "asteroid field";
                    needToAddStars = true;
                    e.setUnknownEvent(evnt);
                    EventsManager.addSurroundingEvent(e);
                    // Asteroid coordinates use int Random.Range, so they are whole numbers and
                    // never reach the top bound.
                    e.x = UnityEngine.Random.Range((int)leftScreen, (int)rightScreen);
                    e.y = UnityEngine.Random.Range((int)downScreen, (int)upScreen);
                    map.AddChild(e);
                    e.cooldown = 360;
                    e.cooldown = 180;
                    e.SetAsteroidEffect();
                    e.hoverInfo = "asteroid field";
                    e.setBaseAlpha(0);
                }
            }
        }
        // Culls the new markers against the view in the same call.
        if (needToAddStars) {
            updateStars();
        }
    }

    /// <summary>
    /// Places the ship from save data: obstacles first, then the saved position, then a snap onto
    /// the saved system's star. A second scan marks arrival there and may queue one story event,
    /// then returns early, so updateMusic at the end runs only when no saved system matched.
    /// </summary>
    private void setupInitialMapPos() {
        SpawnOBstacles();
        Vector2 v = SaveDataManager.getCurrentShipStarmapPosition();


        shipmarker.x = v.x;
        shipmarker.y = v.y;

        string system = SaveDataManager.getCurrentSolarSystem();
        if (system != string.Empty) {
            for (int q = 0; q < stars.Count; q++) {
                if (stars[q].name == system) {
                    // Snaps only when the saved position differs from the star's; the first name
                    // match ends the scan.
                    if (shipmarker.x != stars[q].x || shipmarker.y != stars[q].y) {
                        shipmarker.SetPosition(stars[q].GetPosition());
                    }
                    break;
                }
            }
        }

        string s = SaveDataManager.getCurrentSolarSystem();
        if (s != string.Empty) {
            // Arrival is set without handlePlanetEventPopups; only the post-completion events
            // below are checked on load.
            for (int i = 0; i < stars.Count; i++) {
                if (stars[i].name == s) {
                    arrivedAtSysem = true;
                    // The checks below form one chain, so at most one story event is queued per
                    // load, and each is recorded as used at once.
                    systemIndex = i;
                    // add dialogue if necessary
                    if (stars[systemIndex].name == "Cylus" && StatsAndModiferManager.isPlanetComplete("Cylus") && !StatsAndModiferManager.eventAlreadyUsed("postcylus")) {
                        CRevent nemesis = new CRevent();
                        nemesis.eventSaveName = "postcylus";
                        CommData trade = new CommData();
                        trade.portrait = new Portrait();
                        trade.portrait.setupAnimations("portrait_static");
                        trade.document = "Assets/Resources/TextFiles/commdialogue.xml";
                        trade.path = "//NPCS/talkers/dialogue[@id='";
                        nemesis.soundString = "event_nemesis";
                        trade.dialoagueForId("cylusstatic", trade.document, trade.path);
                        trade.name = "???";

                        nemesis.hasComms = true;
                        nemesis.comms = trade;
                        trade.music = String.Empty;

                        Debug.Log("loaded cylus dialogue");
                        EventsManager.setEvent(nemesis);
						CRSoundManager.playSoundEffect("event_nemesis");
                        StatsAndModiferManager.addEventComplete("postcylus");
                    }
                    else if (stars[systemIndex].name == "Oloke" && !StatsAndModiferManager.eventAlreadyUsed("olokee") && StatsAndModiferManager.isPlanetComplete("Oloke")) {
                        CRevent fate = new CRevent();
                        fate.isTextEvent = true;
                        fate.eventTitle = "powerful signal";
                        fate.numberOfOptions = 1;
                        fate.eventSaveName = "olokee";
                        fate.eventAnimation = "static_idle";
                        fate.soundString = "event_nemesis";
                        fate.scrambleOption = 1;
                        fate.eventText = "A strange transmission seems to have erupted both from and to Trade Co. We could only get one word, 'Why?,' from the message. The strength of this signal passing through our ship seems to have scrambled our starmap.";
                        fate.option1 = "Understood";
                        fate.scrambles = true;
                        // The save name set above is replaced with "scramble" plus a digit from 0
                        // to 9, while completion is recorded separately under "olokee".
                        fate.eventSaveName = "scramble" + UnityEngine.Random.Range(0, 10);
                        EventsManager.setEvent(fate);
                        StatsAndModiferManager.addEventComplete("olokee");
                    }

                    else if (stars[systemIndex].name == "Station Horizon" && !StatsAndModiferManager.eventAlreadyUsed("postfate") && StatsAndModiferManager.isPlanetComplete("Horizon")) {
                        CommData fate = new CommData();
                        fate.portrait = new Portrait();
                        fate.portrait.setupAnimations("portrait_tradeco");
                        fate.document = "Assets/Resources/TextFiles/commdialogue.xml";
                        fate.path = "//NPCS/talkers/dialogue[@id='";
                        fate.dialoagueForId("postfate", fate.document, fate.path);
                        fate.name = "Trade Co";
                        fate.music = String.Empty;

                        Debug.Log("loaded post fate  dialogue");

                        CRevent motherfucker = new CRevent();
                        motherfucker.eventSaveName = "postfate";
                        motherfucker.comms = fate;
                        motherfucker.hasComms = true;
						CRSoundManager.playSoundEffect("event_trade co");
                        EventsManager.setEvent(motherfucker);

                        StatsAndModiferManager.addEventComplete("postfate");

                    }
                    else if (stars[systemIndex].name == "Xiwang" && !StatsAndModiferManager.eventAlreadyUsed("postxiwang") && StatsAndModiferManager.isPlanetComplete("Xiwang")) {
                        CommData fate = new CommData();
                        fate.portrait = new Portrait();
                        fate.portrait.setupAnimations("portrait_tradeco");
                        fate.document = "Assets/Resources/TextFiles/commdialogue.xml";
                        fate.path = "//NPCS/talkers/dialogue[@id='";
                        fate.dialoagueForId("postxiwang", fate.document, fate.path);
                        fate.name = "Trade Co";
                        fate.music = String.Empty;

                        Debug.Log("loaded post xiwang");

                        CRevent motherfucker = new CRevent();
                        motherfucker.eventSaveName = "postxiwang";
                        motherfucker.comms = fate;
                        motherfucker.hasComms = true;
                        EventsManager.setEvent(motherfucker);
						CRSoundManager.playSoundEffect("event_trade co");
                        StatsAndModiferManager.addEventComplete("postxiwang");
                    }



                    return;
                }
            }
        }
        updateMusic();
    }

    /// <summary>
    /// Lets SaveDataManager check each star in turn for restock and shop data.
    /// </summary>
    public void setRestockAndShopDataFromSave() {
        for (int i = 0; i < stars.Count; i++) {
            SaveDataManager.checkIfPlanetNeedsRestockData(stars[i]);
        }
    }

    public List<CRStarSystem> getAllStars() {
        return stars;
    }

    /// <summary>
    /// Linear scan by sid. It returns the first match, or null when no star has that id.
    /// </summary>
    public CRStarSystem getASystemByID(int id) {
        for (int i = 0; i < stars.Count; i++) {
            if (stars[i].sid == id) {
                return stars[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Turns map clicks into a route; ignored while comms or a popup is up. mospos is in grid
    /// coordinates for targets, and moposInverted is in this screen's coordinates for the hit test.
    /// A plain click replaces the course; holding Left Shift builds a multi-point route that is
    /// confirmed on release.
    /// </summary>
    private void handleCourseClicks() {
        if (CommunicationsScreen.active() || PUevent.IsActive()) {
            return;
        }
        Vector2 mospos = map.GetLocalMousePosition();
        Vector2 moposInverted = GetLocalMousePosition();
        if (adjustedboundingBox().Contains(moposInverted)) {
            MouseManager.targetCrossHair();
        }
        if (MouseManager.useLeft()) {
            if (adjustedboundingBox().Contains(moposInverted)) {
                // Plain click: course keeps the raw click point, while the marker's destination
                // comes from the goal sprite, which PlanetClick may have moved to a star's centre.
                if (!canSetMultipleCoursePoints || !Input.GetKey(KeyCode.LeftShift)) {
                    course.Clear();
                    goalSprite.x = mospos.x;
                    goalSprite.y = mospos.y;
                    MouseManager.registerLeftUsed();
                    courseSet = false;
                    PlanetClick(mospos);
                    course.Add(mospos);
                    setcourse(goalSprite.GetPosition());
                    if (!courseSetForSystem) {
                        if (goalSprite.isVisible) {
                            goalSprite.isVisible = false;
                        }
                    }
                    CRSoundManager.playSoundEffect("courseset");
                }
                else if (canSetMultipleCoursePoints && Input.GetKey(KeyCode.LeftShift)) {
                    MouseManager.registerLeftUsed();
                    // The first shift-click of a route clears the old one and seeds course and
                    // startPos with the ship's position, so the line starts at the ship.
                    if (!isSettingMultiplePoints) {
                        clearDots();
                        shipmarker.clearDestination();
                        course.Clear();
                        isSettingMultiplePoints = true;
                        course.Add(shipmarker.GetPosition());
                        startPos = shipmarker.GetPosition();
                    }
					CRSoundManager.playSoundEffect("laycourse");
                    goalSprite.x = mospos.x;
                    goalSprite.y = mospos.y;

                    courseSet = false;
                    PlanetClick(mospos);
                    setcourseMultiplePoints(goalSprite.GetPosition());
                    if (!courseSetForSystem) {
                        if (goalSprite.isVisible) {
                            goalSprite.isVisible = false;
                        }
                    }

                    if (shipmarker.pathsprite != null) {
                        shipmarker.pathsprite.RemoveFromContainer();
                        shipmarker.pathsprite.Clear();
                        shipmarker.pathsprite = null;
                    }
                    // The line is rebuilt after setcourseMultiplePoints appended the new point, so
                    // it passes through every point laid so far.
                    FDrawingSprite l = new FDrawingSprite();
                    l = new FDrawingSprite("16x16white");
                    l.SetLineThickness(1);
                    l.SetLineColor(HexToColor(DBcyan()));
                    l.SetLineCapStyle(FTDrawingCapStyle.ROUND);
                    l.MoveTo(shipmarker.x, shipmarker.y);
                    l.MoveToBack();
                    if (course.Count > 0) {
                        foreach (Vector2 p in course) {
                            l.LineTo(p.x, p.y);
                        }
                    }
                    map.AddChild(l);
                    shipmarker.pathsprite = l;
                }
            }
        }
        // Releasing Shift with dots placed confirms the route. The seed point is dropped when it
        // is still first and not the only point, the marker aims at course[0], and the last dot
        // takes the done element and is tweened back down from 20 units above its spot.
        if (Input.GetKeyUp(KeyCode.LeftShift) && canSetMultipleCoursePoints && isSettingMultiplePoints && dots.Count > 0) {
			CRSoundManager.playSoundEffect ("courseset");
            MouseManager.registerLeftUsed();
            courseSet = true;
            isSettingMultiplePoints = false;
            if (course.Count > 1 && course[0] == startPos) {
                course.RemoveAt(0);
            }
            shipmarker.setDestination(course[0]);
            Vector2 v = dots[dots.Count - 1].GetPosition();
            dots[dots.Count - 1].setElement(doneElement);
            dots[dots.Count - 1].y += 20;
            SpecialFX.TweenMovement(dots[dots.Count - 1], v, 2);
            startPos = Vector2.zero;
        }
        else if (Input.GetKey(KeyCode.LeftShift) && canSetMultipleCoursePoints && isSettingMultiplePoints) {
            // While Shift is held, the ship already steers toward course[1], the first point after
            // the seed.
            if (course.Count > 1)
                shipmarker.goTowardsVector2(course[1]);
        }
    }

    public float getDistanceFromShipToGoal() {
        return shipmarker.getDistanceFromMarkerToGoal();
    }

    /// <summary>
    /// Runs outside passADot's foreach over dots, because removing from a List while enumerating it
    /// throws InvalidOperationException.
    /// </summary>
    private void cleanupdotgarbage() {
        foreach (CRInfoObject d in dotGarbage) {
            dots.Remove(d);
            d.RemoveFromContainer();
        }
        dotGarbage.Clear();
    }

    /// <summary>
    /// Click area inset from this screen's bounds: 13 units in from the left and right, top edge 38
    /// below the sprite's top, bottom edge 13.5 below the sprite's bottom. For a 400×300 sprite at
    /// (0, 0) that is x -187..187 and y -163.5..112.
    /// </summary>
    private Rect adjustedboundingBox() {
        Rect r = new Rect(x - width / 2 + 13, y - height / 2 + 2.5f - 16, width - 26, height - 24.5f);
        return r;
    }

    /// <summary>
    /// Resets systemIndex to 9999, then scans every star whose box contains the point; if boxes
    /// overlap, the last match wins. A hit shows the star's detail text, snaps the goal sprite to
    /// the star's centre and plays a targeting effect parented to the star.
    /// </summary>
    private void PlanetClick(Vector2 v) {
        if (systemIndex != 9999) {
            systemIndex = 9999;
        }
        for (int i = 0; i < stars.Count; i++) {
            if (stars[i].boundingBox().Contains(v)) {
                TextAlertManager.newStarmapString(stars[i].detailString);
                systemIndex = i;
                goalSprite.x = stars[i].x; ;
                goalSprite.y = stars[i].y; ;
                FXObject ff = new FXObject();
                ff.CallPlanetTarget();
                stars[i].AddChild(ff);
                SpecialFX.runSpecialEffect(ff);
            }
        }
    }

    /// <summary>
    /// Snaps a point to the ship's centre when it falls on the marker, then to any star containing
    /// it (the last match wins), reporting hover for each star hit.
    /// </summary>
    private Vector2 AdjustOrsnapTargetSprite(Vector2 v) {
        if (shipmarker.boundingBox().Contains(v)) {
            v.x = shipmarker.x;
            v.y = shipmarker.y;
        }
        for (int i = 0; i < stars.Count; i++) {
            if (stars[i].boundingBox().Contains(v)) {
                v.x = stars[i].x;
                v.y = stars[i].y;
                HoverInfoManager.checkIfHovering(stars[i]);
            }
        }
        return v;
    }

    public bool inSolarSystem() {
        return arrivedAtSysem;
    }

    /// <summary>
    /// Needs a valid systemIndex: with 9999 (no target) or -1 from SetCurrentSystem, the list
    /// indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public CRStarSystem getCurrentStarsystem() {
        CRStarSystem s = stars[systemIndex];
        return s;
    }

    /// <summary>
    /// Adds one point to a shift-built route. It clears arrival, sets the destination name when the
    /// click landed on a star, places a dot, then appends the point to course.
    /// </summary>
    private void setcourseMultiplePoints(Vector2 mospos) {
        isSettingMultiplePoints = true;
        arrivedAtSysem = false;
		CRSoundManager.playSoundEffect("click");
        StarmapManager.currentDestination = string.Empty;
        if (systemIndex != 9999) {
            courseSetForSystem = true;
            goalSprite.isVisible = true;
            StarmapManager.currentDestination = stars[systemIndex].name;
        }
        else {
            courseSetForSystem = false;
        }
        layoutMultiplePointRoute(mospos);
        course.Add(mospos);
    }

    /// <summary>
    /// Replaces the path line with one drawn from the ship through the points already in course,
    /// and drops a "waypaint" dot at v on the ship's sort layer. Dots stay in click order, which
    /// passADot relies on.
    /// </summary>
    private void layoutMultiplePointRoute(Vector2 v) {
        if (shipmarker.pathsprite != null) {
            shipmarker.pathsprite.RemoveFromContainer();
            shipmarker.pathsprite.Clear();
            shipmarker.pathsprite = null;
        }
        FDrawingSprite l = new FDrawingSprite();
        l = new FDrawingSprite("16x16white");
        l.SetLineThickness(1);
        l.SetLineColor(HexToColor(DBcyan()));
        l.SetLineCapStyle(FTDrawingCapStyle.ROUND);
        l.MoveTo(shipmarker.x, shipmarker.y);
        l.MoveToBack();
        if (course.Count > 0) {
            foreach (Vector2 p in course) {
                l.LineTo(p.x, p.y);
            }
        }
        map.AddChild(l);
        shipmarker.pathsprite = l;

        int length = course.Count - 1;
        float a = course[length].x;
        float b = course[length].y;
        float cx = v.x;
        float cy = v.y;
        float dt = Mathf.Sqrt(((cx - a) * (cx - a)) + ((cy - b) * (cy - b)));
        dt = dt / 20;
        int steps = (int)dt;
        float addx = 0;
        float addy = 0;
        addx = ((a - cx) / steps) * -1; //change in x with each step
        addy = ((b - cy) / steps) * -1; // change in y with each step
        CRInfoObject ob = new CRInfoObject();

        ob.setSprite("waypaint");
        ob.x = v.x;
        ob.y = v.y;
        dots.Add(ob);
        map.AddChild(ob);
        ob.sortZ = shipmarker.sortZ;

        // During combat the route is still laid, with a notice that the ship must leave the
        // encounter first.
        if (CombatManager.inCombat) {
			TextAlertManager.newStarmapString("You must leave the current encounter to travel");
        }
    }

    /// <summary>
    /// Ignores a target exactly at the ship's position. Otherwise it clears arrival, gives the
    /// marker its destination and records the star name when a star is targeted.
    /// </summary>
    private void setcourse(Vector2 mospos) {
        if (mospos != shipmarker.GetPosition()) {
            arrivedAtSysem = false;
            StarmapManager.currentDestination = string.Empty;
            shipmarker.setDestination(mospos);
            if (systemIndex != 9999) {
                courseSetForSystem = true;
                goalSprite.isVisible = true;
                StarmapManager.currentDestination = stars[systemIndex].name;
            }
            else {
                courseSetForSystem = false;
            }

            layoutRoute(mospos);
        }
    }

    /// <summary>
    /// Lays a single-leg route: old dots are cleared, courseSet is raised and the line is redrawn
    /// from the ship through course. Outside shift mode, one "waypointdone" dot drops in from 20
    /// units above the target.
    /// </summary>
    private void layoutRoute(Vector2 v) {
        clearDots();
        courseSet = true;
        float a = shipmarker.x;
        float b = shipmarker.y;
        float cx = v.x;
        float cy = v.y;

        if (shipmarker.pathsprite != null) {
            shipmarker.pathsprite.RemoveFromContainer();
            shipmarker.pathsprite.Clear();
            shipmarker.pathsprite = null;
        }
        FDrawingSprite l = new FDrawingSprite();
        l = new FDrawingSprite("16x16white");
        l.SetLineThickness(1);
        l.SetLineColor(HexToColor(DBcyan()));
        l.SetLineCapStyle(FTDrawingCapStyle.ROUND);
        l.MoveTo(shipmarker.x, shipmarker.y);
        l.MoveToBack();
        if (course.Count > 0) {
            foreach (Vector2 p in course) {
                l.LineTo(p.x, p.y);
            }
        }
        if (!isSettingMultiplePoints) {
            CRInfoObject ob = new CRInfoObject();
            ob.setSprite("waypointdone");
            ob.x = v.x;
            ob.y = v.y;
            dots.Add(ob);
            map.AddChild(ob);
            ob.sortZ = shipmarker.sortZ;
            ob.y += 20;
            SpecialFX.TweenMovement(ob, v, 2);
            if (CombatManager.inCombat) {
				TextAlertManager.newStarmapString("You must leave the current encounter to travel");
            }
        }
        map.AddChild(l);
        shipmarker.pathsprite = l;
    }

    /// <summary>
    /// Culls each dot against the view with half-size margins and reports nearby dots to the main
    /// view. Only dots[0] is tested for arrival: within 1 unit of the ship it is queued in
    /// dotGarbage, because removing it here would break the foreach.
    /// </summary>
    private void passADot() {
        foreach (CRInfoObject d in dots) {
            float currentMapPosX = currentMapPos.x;
            float pixleBumpSpaceX = map.width / 2 - d.width / 2;
            float currentMapPosY = currentMapPos.y;
            float pixleBumpSpaceY = map.height / 2 - d.height / 2;
            updateInMainView(d, Color.white);
            if (d.isVisible && d.x > currentMapPosX + pixleBumpSpaceX || d.x < currentMapPosX - pixleBumpSpaceX) {
                d.isVisible = false;
                d.RemoveFromContainer();
            }
            if (d.isVisible && d.y > currentMapPosY + pixleBumpSpaceY || d.y < currentMapPosY - pixleBumpSpaceY) {
                d.isVisible = false;
                d.RemoveFromContainer();
            }

            if (!d.isVisible && d.x < currentMapPosX + pixleBumpSpaceX && d.x > currentMapPosX - pixleBumpSpaceX && d.y < currentMapPosY + pixleBumpSpaceY && d.y > currentMapPosY - pixleBumpSpaceY) {
                d.isVisible = true;
                map.AddChild(d);
            }

            if (d == dots[0]) {
                float distance = Vector2.Distance(shipmarker.GetPosition(), d.GetPosition());
                if (distance < 1) {
                    dotGarbage.Add(d);
                }
            }
        }
    }

    /// <summary>
    /// Detaches every dot from the grid and empties the list.
    /// </summary>
    private void clearDots() {
        foreach (CRInfoObject d in dots) {
            d.RemoveAllChildren();
            map.RemoveChild(d);
        }
        dots.Clear();
    }

    /// <summary>
    /// Chooses which stars exist for this save. While the tutorial is unfinished below level 7, or
    /// at level 7 with map level 0, the loaded systems are replaced by a single Trenzelore star. At
    /// map level 0 otherwise, only the first star with the starting name is kept. In all other
    /// cases every loaded star stays in the list, but only those at or below the map level are put
    /// on the grid.
    /// </summary>
    public void setupTempStars() {
        stars = UIManager.starmapManager.loadSystemsFromStarmap();
        if (!SaveDataManager.getFinishedTutorial() && SaveDataManager.GetTutorialLevel() < 7) {
            //load first system from starmap
            CRStarSystem end = new Trenzelore();
            stars.Clear();
            stars.Add(end);
            end.setSprite(end.getSpriteString());
            map.AddChild(end);
            // Position is set after AddChild: (-20, 10) here and (-20, 20) in the level-7 case.
            end.x = -20;
            end.y = 10;
        }
        else if (SaveDataManager.getMapLevel() == 0) {
            if (SaveDataManager.GetTutorialLevel() == 7) {
                stars.Clear();
                CRStarSystem end = new Trenzelore();
                stars.Add(end);
                end.setSprite(end.getSpriteString());
                map.AddChild(end);
                end.x = -20;
                end.y = 20;
            }
            else {
                // Only the star named in the test is kept; if none matches, stars ends up empty.
                List<CRStarSystem> copy = new List<CRStarSystem>();
                for (int i = 0; i < stars.Count; i++) {
                    if (stars[i].name == "Trade Co") {
                        stars[i].sortZ = 3;
                        map.AddChild(stars[i]);
                        stars[i].setSprite(stars[i].getSpriteString());
                        copy.Add(stars[i]);
                        break;
                    }
                }
                stars.Clear();
                stars = copy;

            }
        }
        else {
            // Stars above the map level stay in stars, so updateStars and PlanetClick still
            // iterate over them.
            int mapLevel = SaveDataManager.getMapLevel();
            for (int i = 0; i < stars.Count; i++) {
                if (stars[i].mapLevel <= mapLevel) {
                    stars[i].sortZ = 3;
                    map.AddChild(stars[i]);
                    stars[i].setSprite(stars[i].getSpriteString());
                }
            }
        }
    }

    /// <summary>
    /// Turns sunContainer toward the route while a course with dots exists. getAngle(dot, ship)
    /// gives the direction from the next dot to the ship, and rotation moves halfway from its
    /// current value toward -angle, switching to angle when that midpoint minus angle is under 1.
    /// For example, rotation 0 and angle -40 give midpoint 20 and 20 + 40 = 60, so rotation becomes
    /// 20, then 30 on the next call.
    /// </summary>
    public void rotateSunContainer() {
        if (courseSet && sunContainer != null && dots.Count > 0) {
            Vector2 v1 = shipmarker.GetPosition();
            Vector2 v2 = dots[0].GetPosition();

            float angle = getAngle(v2, v1);


            if (sunContainer.rotation != -angle) {
                float newAngle = (sunContainer.rotation + -angle) / 2;
                float newangle2 = (newAngle - angle);
                if (newangle2 < 1) {
                    newAngle = angle;
                }
                sunContainer.rotation = newAngle;
            }
            // Flips vertically when the next dot is above the ship.
            if (v2.y > v1.y) {
                sunContainer.scaleY = -1;
            }
            else {
                sunContainer.scaleY = 1;
            }
        }
    }


    /// <summary>
    /// atan2 of target minus origin gives radians; multiplying by -57.2957795 converts to degrees
    /// with the sign flipped. For example, origin (0, 0) and target (0, 10) give π/2, and so -90.
    /// </summary>
    protected float getAngle(Vector2 origin, Vector2 target) {
        float angle = 0;
        float rot = Mathf.Atan2(target.y - origin.y, target.x - origin.x);
        angle = (rot * -57.2957795F);
        return angle;
    }

    /// <summary>
    /// stars.IndexOf returns -1 for a system not in the list, and that value is stored as given.
    /// </summary>
    public void SetCurrentSystem(CRStarSystem system) {
        arrivedAtSysem = true;
        systemIndex = stars.IndexOf(system);
    }

    /// <summary>
    /// Passes an object and its colour to the main view only while the view is visible and the ship
    /// travels, and only when the object lies within 100 units of the ship.
    /// </summary>
    private void updateInMainView(CRInfoObject oobject, Color color) {
        if (mainView.isVisible && isTraveling()) {
            if (Vector2.Distance(oobject.GetPosition(), shipmarker.GetPosition()) < 100) {
                mainView.UpdateObject(oobject, color);
            }
        }
    }

    /// <summary>
    /// Inserting shifts every later star up by one, so a stored systemIndex at or after i now
    /// points at a different star.
    /// </summary>
    public void AddStarAtIndex(int i, CRStarSystem system) {
        stars.Insert(i, system);
        system.setSprite(system.getSpriteString());
        map.AddChild(system);
    }

    /// <summary>
    /// Per-frame culling and hover pass over the sensor ring, goal sprite, stars, and surrounding
    /// event markers with their sub-objects. Objects are detached when past the view edge by their
    /// half-size margin and reattached when back inside, and during a scramble visible ones are
    /// hidden on a 21–99 roll. Main-view colours: stars cyan, ships red, asteroids gray, other
    /// events yellow, sub-objects white.
    /// </summary>
    public void updateStars() {
        rotateSunContainer();
        if (radius != null) {
            float currentMapPosX = currentMapPos.x;
            float pixleBumpSpaceX = map.width / 2 - radius.width / 2;
            float currentMapPosY = currentMapPos.y;
            float pixleBumpSpaceY = map.height / 2 - radius.height / 2;
            if (radius.isVisible && radius.x > currentMapPosX + pixleBumpSpaceX || radius.x < currentMapPosX - pixleBumpSpaceX) {
                radius.isVisible = false;
                radius.RemoveFromContainer();
            }
            if (radius.isVisible && radius.y > currentMapPosY + pixleBumpSpaceY || radius.y < currentMapPosY - pixleBumpSpaceY) {
                radius.isVisible = false;
                radius.RemoveFromContainer();
            }

            if (!radius.isVisible && radius.x < currentMapPosX + pixleBumpSpaceX && radius.x > currentMapPosX - pixleBumpSpaceX && radius.y < currentMapPosY + pixleBumpSpaceY && radius.y > currentMapPosY - pixleBumpSpaceY) {
                radius.isVisible = true;
                map.AddChild(radius);
            }

			if (scrambleCooldown > 0) {
				if (radius.isVisible) {
					int s = UnityEngine.Random.Range (0, 100);
					if (s > 20) {
						radius.isVisible = false;
					}
				}
			}
        }
        float currentMapPosX2 = currentMapPos.x;
        float pixleBumpSpaceX2 = map.width / 2 - goalSprite.width / 2;
        float currentMapPosY2 = currentMapPos.y;
        float pixleBumpSpaceY2 = map.height / 2 - goalSprite.height / 2;
        if (goalSprite.isVisible && goalSprite.x > currentMapPosX2 + pixleBumpSpaceX2 || goalSprite.x < currentMapPosX2 - pixleBumpSpaceX2) {
            goalSprite.isVisible = false;
            goalSprite.RemoveFromContainer();
        }
        if (goalSprite.isVisible && goalSprite.y > currentMapPosY2 + pixleBumpSpaceY2 || goalSprite.y < currentMapPosY2 - pixleBumpSpaceY2) {
            goalSprite.isVisible = false;
            goalSprite.RemoveFromContainer();
        }

        if (!goalSprite.isVisible && goalSprite.x < currentMapPosX2 + pixleBumpSpaceX2 && goalSprite.x > currentMapPosX2 - pixleBumpSpaceX2 && goalSprite.y < currentMapPosY2 + pixleBumpSpaceY2 && goalSprite.y > currentMapPosY2 - pixleBumpSpaceY2) {
            goalSprite.isVisible = true;
            map.AddChild(goalSprite);
        }
        for (int i = 0; i < stars.Count; i++) {
            updateInMainView(stars[i], Color.cyan);
            // Releasing the right button over a star during a soft pause shows its detail text and
            // marks the right button as used.
            if (PauseManager.softPause && Input.GetMouseButtonUp(1)) {
                if (stars[i].boundingBox().Contains(map.GetLocalMousePosition())) {
                    MouseManager.registerRightUsed();
                    TextAlertManager.newStarmapString(stars[i].detailString);
                }
            }
            // Background stars are updated with both the ship's position and their star's
            // position.
            if (stars[i].bgstar != null) {
                stars[i].bgstar.follow(shipmarker.GetPosition(), stars[i].GetPosition());
            }

            float currentMapPosX = currentMapPos.x;
            float pixleBumpSpaceX = map.width / 2 - stars[i].width / 2; //map.width makes up for map being pegged at 0
            float currentMapPosY = currentMapPos.y;
            float pixleBumpSpaceY = map.height / 2 - stars[i].height / 2;

            // Overlay toggling applies only to visible, attached stars, with the hit test done in
            // the star's parent coordinates.
            if (stars[i].isVisible && stars[i].container != null) {
                HoverInfoManager.checkIfHovering(stars[i]);
                if (stars[i].boundingBox().Contains(stars[i].container.GetLocalMousePosition())) {
                    stars[i].showOverlay();
                }
                else {
                    stars[i].hideOverlay();
                }
            }

            if (stars[i].isVisible && stars[i].x > currentMapPosX + pixleBumpSpaceX || stars[i].x < currentMapPosX - pixleBumpSpaceX) {
                stars[i].isVisible = false;
                stars[i].RemoveFromContainer();
            }

            if (stars[i].isVisible && stars[i].y > currentMapPosY + pixleBumpSpaceY || stars[i].y < currentMapPosY - pixleBumpSpaceY) {
                stars[i].isVisible = false;
                stars[i].RemoveFromContainer();
            }

            if (!stars[i].isVisible && stars[i].x < currentMapPosX + pixleBumpSpaceX && stars[i].x > currentMapPosX - pixleBumpSpaceX && stars[i].y < currentMapPosY + pixleBumpSpaceY && stars[i].y > currentMapPosY - pixleBumpSpaceY) {
                stars[i].isVisible = true;
                map.AddChild(stars[i]);
            }
			if (scrambleCooldown > 0) {
				if (stars [i].isVisible) {
					int s = UnityEngine.Random.Range (0, 100);
					if (s > 20) {
						stars [i].isVisible = false;
					}
				}
			}
        }
        List<EventMarker> all = EventsManager.getAllSurroundingEvents();
        // With no surrounding-event list, nothing remains to cull.
        if (all == null) { 
            return;
        }
        for (int i = 0; i < all.Count; i++) {
            if (all[i].isShip) {
                updateInMainView(all[i], Color.red);
            }
            else {
                if (all[i].isAsteroid) {
                    updateInMainView(all[i], Color.gray);
                }
                else {
                    updateInMainView(all[i], Color.yellow);
                }

            }



            // Sub-objects of a marker get the same culling and scramble flicker as the marker
            // itself.
            if (all[i].additional != null) {
                foreach (CRInfoObject sub in all[i].additional) {
                    updateInMainView(sub, Color.white);

                    float currentMapPosX1 = currentMapPos.x;
                    float pixleBumpSpaceX1 = map.width / 2 - sub.width / 2;
                    float currentMapPosY1 = currentMapPos.y;
                    float pixleBumpSpaceY1 = map.height / 2 - sub.height / 2;

                    if (sub.isVisible && sub.x > currentMapPosX1 + pixleBumpSpaceX1 || sub.x < currentMapPosX1 - pixleBumpSpaceX1) {
                        sub.isVisible = false;
                        sub.RemoveFromContainer();
                    }
                    if (sub.isVisible && sub.y > currentMapPosY1 + pixleBumpSpaceY1 || sub.y < currentMapPosY1 - pixleBumpSpaceY1) {
                        sub.isVisible = false;
                        sub.RemoveFromContainer();
                    }

                    if (!sub.isVisible && sub.x < currentMapPosX1 + pixleBumpSpaceX1 && sub.x > currentMapPosX1 - pixleBumpSpaceX1 && sub.y < currentMapPosY1 + pixleBumpSpaceY1 && sub.y > currentMapPosY1 - pixleBumpSpaceY1) {
                        sub.isVisible = true;
                        map.AddChild(sub);
                    }

					if (scrambleCooldown > 0) {
						if (sub.isVisible) {
							int s = UnityEngine.Random.Range (0, 100);
							if (s > 20) {
								sub.isVisible = false;
							}
						}
					}
                }
            }
            float currentMapPosX = currentMapPos.x;
            float pixleBumpSpaceX = map.width / 2 - all[i].width / 2;
            float currentMapPosY = currentMapPos.y;
            float pixleBumpSpaceY = map.height / 2 - all[i].height / 2;

            if (all[i].isVisible && all[i].container != null) {
                HoverInfoManager.checkIfHovering(all[i]);
            }

            if (all[i].isVisible && all[i].x > currentMapPosX + pixleBumpSpaceX || all[i].x < currentMapPosX - pixleBumpSpaceX) {
                all[i].isVisible = false;
                all[i].RemoveFromContainer();
            }
            if (all[i].isVisible && all[i].y > currentMapPosY + pixleBumpSpaceY || all[i].y < currentMapPosY - pixleBumpSpaceY) {
                all[i].isVisible = false;
                all[i].RemoveFromContainer();
            }

            if (!all[i].isVisible && all[i].x < currentMapPosX + pixleBumpSpaceX && all[i].x > currentMapPosX - pixleBumpSpaceX && all[i].y < currentMapPosY + pixleBumpSpaceY && all[i].y > currentMapPosY - pixleBumpSpaceY) {
                all[i].isVisible = true;
                map.AddChild(all[i]);
            }

			if (scrambleCooldown > 0) {
				if (all [i].isVisible) {
					int s = UnityEngine.Random.Range (0, 100);
					if (s > 20) {
						all [i].isVisible = false;
					}
				}
			}
        }
    }
}
