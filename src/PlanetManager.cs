/*
 * Runs the planet-surface phase of the game. The static landOnPlanet tears down any earlier planet
 * scene, loads atlases and creates one PlanetManager. Its per-frame update waits for atlases,
 * builds the level once, then drives landing, crew, camera, events, tutorial steps and takeoff.
 * The current instance and level live in static fields so other code can reach them through the
 * static accessors. Landing and takeoff share one speed field. Takeoff ends by setting
 * loadSpacePhase; on the next tick returnToSpace saves the planet results, builds the space scene
 * and reconciles ship damage, crew and cargo with the reloaded save.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlanetManager : FContainer
{
	
	/// <summary>
	/// The landed ship. Initilize copies it from shipp, handleLandings and handleTakeoff move it,
	/// and the static getship returns it.
	/// </summary>
	private Ship ship;
	/// <summary>
	/// Static so getLevel, getResourceByID and shakeScreenFiringGun can reach the level without an
	/// instance. It stays null until the first Initilize and is replaced on each new planet.
	/// </summary>
	private static PlanetLevel level;
	/// <summary>
	/// The single live manager. landOnPlanet replaces it on every landing after clearing the old
	/// one's children; isTakingOff tolerates null, TakingOff and getship do not.
	/// </summary>
	private static PlanetManager instance;
	
	/// <summary>
	/// Set by handleDeaths once no crewman is assigned to ship index 0. After that, the next left
	/// mouse release ends the game.
	/// </summary>
	private bool dead;
	/// <summary>
	/// Set at touchdown in handleLandings and never cleared here. It gates takeoff, camera
	/// tracking, F8 saving and fast forward.
	/// </summary>
	public bool landed;
	/// <summary>
	/// Set when PlanetUI reports a takeoff request. It is cleared again if the player answers no to
	/// the crew-not-aboard prompt in UpdateMethod.
	/// </summary>
	public bool takeOff;
	/// <summary>
	/// Becomes true once every ship-0 crewman is aboard, or the prompt is answered yes. Until then
	/// UpdateMethod returns early each tick while takeOff is set.
	/// </summary>
	private bool confirmedTakeoff;
	/// <summary>
	/// Makes the landing-gear sound play at most once per descent. The tutorial paths set it early,
	/// so no sound plays there.
	/// </summary>
	private bool landingSound;
	
	/// <summary>
	/// Full-screen cover at sortZ 60000 with alpha 1. After the loading screen is gone it fades
	/// 0.03 per scaled tick. When it reaches zero, statics is switched to the static image.
	/// </summary>
	private FSprite black;
	
	private PUevent eventGUI;
	
	private bool stoppedMusic;
	
	/// <summary>
	/// Limits the left-behind check and the temporary save in returnToSpace to one run.
	/// </summary>
	private bool tempSaved;
	
	/// <summary>
	/// How many times update runs UpdateMethod in a frame: 1 normally, 2 under fast forward.
	/// HandleSpeedCheck recomputes it at the end of every frame.
	/// </summary>
	public int updateAmt = 1;
	
	/// <summary>
	/// Shared vertical speed. The descent starts at 3, loses 0.007 per tick and is floored at 0.5.
	/// Takeoff resets it to 0 and then increases it. LandExternalShip steps this same field.
	/// </summary>
	private float landspeed = 3f; //landings	
	
	/// <summary>
	/// Read by other code as the camera easing factor. UpdateMethod sets it to 0.75 while a
	/// selected crewman is on the planet map and 0.95 otherwise.
	/// </summary>
	public static float cameraMoveSpeed = 0.85f;
	/// <summary>
	/// Crewman index the camera should follow. 9999 means none, and the camera then eases toward
	/// level.prevCameraPos.
	/// </summary>
	public static int currentSelections = 9999;
	
	private FLabel pauseLabel;
	
	public List<TMXobject> loadedObjects;
	
	public bool manualLoad;
	
	/// <summary>
	/// When non-zero, Initilize uses it as the first camera target instead of the drop point, then
	/// resets it to zero. The level-0 tutorial sets it.
	/// </summary>
	public Vector2 mapStart;
	
	private FSprite statics;
	private FDrawingSprite t;
	private FDrawingSprite b;
	
	/// <summary>
	/// Crewman ids that returnToSpace hides and zeroes after the space scene is rebuilt. Initilize
	/// creates it empty.
	/// </summary>
	public List<string> deadIds;
	
	/// <summary>
	/// False until Initilize has run. UpdateMethod calls Initilize only while this is false and all
	/// atlases are loaded.
	/// </summary>
	public bool loaded;
	/// <summary>
	/// Turned on by holding all four arrow keys. It then lets playerControls steer a single
	/// selected crewman.
	/// </summary>
	public bool manualControl;
	/// <summary>
	/// Set when takeoff has faded out or the last level is finished. The next UpdateMethod tick
	/// then calls returnToSpace instead of the normal loop.
	/// </summary>
	public bool loadSpacePhase;
	
	/// <summary>
	/// The constructor's ship and map, held only until Initilize uses them and then set to null.
	/// </summary>
	private Ship shipp;
	private PlanetMap mapp;
	
	public string clearFog = string.Empty;
	/// <summary>
	/// Starts at 100. In the level-0 tutorial the first landed tick hides crewman 0 and sets this
	/// to 0, so that step runs once.
	/// </summary>
	private int mover = 100;
	
	/// <summary>
	/// Stores the ship and map, loads the map's atlases and registers update for every frame. Level
	/// building is left to Initilize, which runs once atlases are ready.
	/// </summary>
	public PlanetManager(Ship shippp, PlanetMap mappp)
	{
		// At tutorial level 7 the passed ship is discarded and the game's fleet is cleared. A new
		// corvette becomes the only fleet ship, with one extra system energy and three powered
		// stations.
		if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 7)
		{
            shippp.RemoveAllChildren();
            shippp.RemoveFromContainer();
            ShipManager.clearCurrentGame();

            shippp = new Ship_human_corvette_one();
            shippp.actuallyGenerateTheShip();

            ShipManager.addAShipToFleet(shippp);

            shippp.systemEnergy += 1;

            // The stations sit side by side at y 40, with every step taken from the navigation
            // station's width. With a width of 32, they land at x 24, 56 and 88.
            STATIONnavigation1_human navstation = new STATIONnavigation1_human();
            navstation.x = 24;
            navstation.y = 40;
            navstation.powerUp();
            shippp.addStationToShip(navstation);

            STATIONtactical1_human tac = new STATIONtactical1_human();
            tac.x = navstation.x + navstation.width;
            tac.y = 40;
            tac.powerUp();
            shippp.addStationToShip(tac);

            STATIONscanner1_human scan = new STATIONscanner1_human();
            scan.x = tac.x + navstation.width;
            scan.y = 40;
            scan.powerUp();
            shippp.addStationToShip(scan);

            // Leaves navigation damaged and a hull leak in the first room. TutorialUpdate at level
            // 8 waits for resources and leaks to reach zero before pointing at the pod button.
            navstation.damageStation();

            shippp.addHullLeakToRoom(shippp.getAllRooms()[0]);

            shippp.y = Futile.screen.halfHeight;
		}
		
		shipp = shippp;
		mapp = mappp;
		
		mapp.loadAtlases();
				
		// From here update runs every frame. Everything in it that depends on the level waits for
		// AtlasLoader.LoadedAllAtlases and the loaded flag.
		ListenForUpdate(update);	
	}
	
	/// <summary>
	/// Entry point for a landing. It resets space and pause state and clears stored paths, then
	/// unloads the ship tilesets except for the finale map. It loads the planet UI atlases, builds
	/// a new manager holding the given items, shows the loading screen and writes a temporary save.
	/// </summary>
	public static void landOnPlanet(Ship ship, PlanetMap map, List<CRInventoryItem> titems)
	{
		SpaceManager.dead = false;
		ShipManager.changeCurrentShip(0, false, false);
		
		if(CommunicationsScreen.active())
		{
			CommunicationsScreen.hide();
		}
		
		AStar.ClearPaths();
		
		PUquestlog.pleaseDisplay = false;
		
		// A previous planet's display tree is emptied before the static instance and level are
		// replaced, so old sprites do not stay attached.
		if(instance != null)
		{
			instance.RemoveAllChildren();
			level.RemoveAllChildren();
			
			level.area.map.RemoveAllChildren();
		}
		
		AtlasLoader.RemoveAnAtlas("tileset_anoaship");
		AtlasLoader.RemoveAnAtlas("tileset_kaidunship");
		AtlasLoader.RemoveAnAtlas("tileset_sunaship");

        // The finale map needs every ship tileset and the starship images, so it reloads the three
        // just removed plus three more.
        if (map.saveString == "finale")
        {
            AtlasLoader.LoadAnAtlas("Atlases/", "images_starships");
            AtlasLoader.LoadAnAtlas("Atlases/", "tileset_humanship");
            AtlasLoader.LoadAnAtlas("Atlases/", "tileset_anoaship");
            AtlasLoader.LoadAnAtlas("Atlases/", "tileset_kaidunship");
            AtlasLoader.LoadAnAtlas("Atlases/", "tileset_kurshaship");
            AtlasLoader.LoadAnAtlas("Atlases/", "tileset_sunaship");
        }

		AtlasLoader.LoadAnAtlas("Atlases/", "ui_planet");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_portraits");
				
		instance = new PlanetManager(ship, map);
		// The items are not added yet. Initilize moves them into the planet inventory once
		// PlanetUI exists, then clears the list.
		instance.tempItems = titems;
			
		PauseManager.tacticalPause = false;
		PauseManager.pause = false;
		PauseManager.softPause = false;
		
		if(!LoadingScreen.Active())
		{
			LoadingScreen.Display();
		}
	
		SaveDataManager.tempSaveGame(UIManager.GetInstance());
	}
	
	/// <summary>
	/// Dereferences instance directly, so it needs landOnPlanet to have run. isTakingOff below
	/// returns false when there is no instance.
	/// </summary>
	public static bool TakingOff()
	{
		return(instance.takeOff);
	}
	
	/// <summary>
	/// Goes through the static level, which is null until the first Initilize has run.
	/// </summary>
	public static ResourceNode getResourceByID(string id)
	{
		
		return(getLevel().getResourceById(id));
	}
	
	public static bool isTakingOff()
	{
		if(instance == null || !instance.takeOff)
		{
			return(false);
		}
		
		return(true);
	}
	
	public static PlanetManager getInstance()
	{
		return(instance);
	}
	
	//init
	public void Initilize()
	{
		// One-time build of the planet scene, called from UpdateMethod after all atlases load.
		// Order matters. The level must exist before the ship is placed and the camera set.
		// HandleTutorial needs the level and may set mapStart, which the camera pass reads. Once
		// loaded is true, UpdateMethod switches to its per-tick loop.
		SSUI.landing = false;
        
		deadIds = new List<string>();
		
		FSoundManager.UnloadAllSounds();
		
		CrewmenManager.onPlanet = true;
		shouldSortByZ = true;
		
		PlanetUI planetUi = new PlanetUI();
		AddChild(planetUi);
		planetUi.sortZ = 10f;
		
		// The ship is detached from its old container before generateLevel receives it.
		shipp.RemoveFromContainer();
		
		HoverInfoManager hoverinfo = new HoverInfoManager();
		Futile.stage.AddChild(hoverinfo);
		hoverinfo.sortZ = 200f;
		
		ship = shipp;
		
		level = new PlanetLevel();
		level.generateLevel(mapp, ship);
		AddChild(level);

		// The ship starts one full screen height above the drop point, and handleLandings lowers
		// it tick by tick.
		ship.y = level.area.dropPoint.y+Futile.screen.height;
		
		// Trail sprites and the engine effect are hidden for the surface phase.
		if(ship.GetTrail() != null)
		{
			for(int i = 0; i < ship.GetTrail().Count; i++)
			{
				ship.GetTrail()[i].isVisible = false;
			}
		}
		
		ship.HideEngineEffect();
		
        // A non-zero manualLand position overrides the start position once and is then reset to
        // zero.
        if (ShipManager.getInstance().manualLand != Vector2.zero)
        {
            ship.SetPosition(ShipManager.getInstance().manualLand);
            ShipManager.getInstance().manualLand = Vector2.zero;
        }

		// Centres the map horizontally. A 3200-wide map gets x -1600, and the bottom sits 16 below
		// the screen's lower edge.
		mapp.map.x = -mapp.map.mapWidth/2;
		mapp.map.y = -Futile.screen.halfHeight-16;

		level.centerCamera(level.area.dropPoint);
		
		//eventGUI
		eventGUI = new PUevent();
		// Created hidden so handleEvents and UpdateMethod can query it on every tick.
		// displayEventGUI replaces it with a fresh one for each event.
		eventGUI.isVisible = false;

		if(mapp.atmostring != string.Empty)
		{
			CRSoundManager.playSoundEffectMOD(mapp.atmostring, -0.1f);
		}
		
		black = new FSprite("Atlases/blackScreen1080");
		AddChild(black);
		black.sortZ = 60000;
		black.scale = 2;
		black.alpha = 1;

		// Second cover sprite at sortZ 9. When black has faded, UpdateMethod swaps in the static
		// image and fades this one while rattling the visible ship.
		statics = new FSprite("Atlases/blackScreen1080");
		AddChild(statics);
		statics.sortZ = 9;
		statics.alpha = 1;

		// Music is stopped, and later the landfall cue played, only once the tutorial is complete
		// or past level 8.
		if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8)
		{
			CRSoundManager.stopMusic();
		}

		
		List<CRInventoryItem> captainsItems = SaveDataManager.loadAndGetCaptainsItems();
		
		ship.isVisible = true;

		HandleTutorial();

		if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8)
		{
		    CRSoundManager.playSoundEffect("status_landfall");
		}
		
        
		//clean up
		shipp = null;
		// The construction references are dropped, and loaded stops Initilize from running again.
		mapp = null;
		loaded = true;
		
		pauseLabel = new FLabel("emulogic32", "Paused");
		pauseLabel.scale = 0.5f;
		pauseLabel.y = Futile.screen.halfHeight/2f;
		AddChild(pauseLabel);
		pauseLabel.isVisible = false;
		pauseLabel.sortZ = 8;

		// Items handed over by landOnPlanet go into the planet inventory once and the list is
		// discarded.
		if(tempItems != null)
		{
			foreach(CRInventoryItem c in tempItems)
			{
				PlanetUI.addItemToInventory(c);
			}
			tempItems.Clear();
			tempItems = null;
		}
		
		// Crewmen with a stored off-ship position are moved onto the planet map with planet
		// options, an Unarmed gun if they hold none, and an off-screen emote at sortZ 50. Every
		// crewman's stored position is then reset to zero.
		foreach(Crewmen c in CrewmenManager.getAllCrewmen())
		{
			if(c.offShipPosition != Vector2.zero)
			{
				c.setTotallyAtPosition(c.offShipPosition);
				c.RemoveFromContainer();
				getLevel().area.map.AddChild(c);
				c.sortZ = 5;
				
				if(c.getGun() == null)
				{
					c.swapGun(new Unarmed());
				}
				
				c.setPlanetOptions();		
				
				if(c.offScreenEmote == null)
				{
					c.offScreenEmote = new OffscreenEmote();
					getLevel().area.map.AddChild(c.offScreenEmote);
					c.offScreenEmote.sortZ = 50;
				}
				else
				{
					c.offScreenEmote.RemoveFromContainer();
					getLevel().area.map.AddChild(c.offScreenEmote);
					c.offScreenEmote.sortZ = 50;
				}
			}
			
			c.offShipPosition = Vector2.zero;
		}
				
		Debug.Log("inisitalized planet phase");
		
		// movedTheCamera is cleared before each call, as UpdateMethod does at the end of every
		// tick. Each of the 100 passes therefore acts like a fresh tick and steps the camera onto
		// mapStart, or the drop point, before play starts.
		if(mapStart != Vector2.zero)
		{
			for(int i = 0; i < 100; i++)
			{
				level.movedTheCamera = false;
				level.centerCamera(mapStart);
				level.movedTheCamera = false;
				level.MoveCamera(mapStart);
			}
			
			mapStart = Vector2.zero;
		}
		else
		{
			for(int i = 0; i < 100; i++)
			{
				level.movedTheCamera = false;
				level.centerCamera(level.area.dropPoint);
				level.movedTheCamera = false;
				level.MoveCamera(level.area.dropPoint);
			}
		}
		
		// For a manual load there is no touchdown to start the area music, so it starts here. The
		// music is not randomised when the area sets noRandomMusic.
		if(manualLoad)
		{
			if(level.area.musicString != null && level.area.musicString != string.Empty && level.area.musicString != " ")
			{
				bool shouldRandomize = true;
				if(level.area.noRandomMusic)
				{
					shouldRandomize = false;
				}
			
				CRSoundManager.playMusics(level.area.musicString , shouldRandomize);
				StatsAndModiferManager.AddVisitedWorld(level.area.saveString);
			}
		}
	}
	
	/// <summary>
	/// Only tutorial levels 0 and 7 do anything. The method sets up a single controllable player
	/// crewman on the planet map. At level 0 this is a new random human placed on the first tile
	/// that cues a use animation. At level 7 it is crewman 0, who gets Trait_first, is taken out of
	/// the list and re-added, and starts near (128, 138) with 10 health missing.
	/// </summary>
	public void HandleTutorial()
	{
		if(!TutorialManager.TutorialComplete())
		{
			if(TutorialManager.TutorialLevel() == 0 || TutorialManager.TutorialLevel() == 7)
			{
				if(TutorialManager.TutorialLevel() == 7)
				{
					// At level 7 every existing crewman is given zero health, hidden and parked on
					// the ship map before the player is chosen.
					foreach(Crewmen c in CrewmenManager.getAllCrewmen())
					{
						c.RemoveFromContainer();
						c.setHealth(0);
						c.isVisible = false;
						ship.map.AddChild(c);
					}
				}
				
				Crewmen player = null;
				
				if(TutorialManager.TutorialLevel() == 0)
				{
					player = CrewGenerator.generateRandomHuman();
				}
				else
				{
					player = CrewmenManager.getCrewmanByIndex(0);
					player.addTrait(new Trait_first());
					// Removing crewman 0 and re-adding it through addCrewmanToGame below changes
					// its position in the crew list. The check at 426 relies on that.
					CrewmenManager.getAllCrewmen().Remove(player);
				}
				
				player.offScreenEmote = new OffscreenEmote();
				player.setHealth(player.GetHpOriginal());
				player.clearUsing();
				player.clearAI();
				player.clearPath();
				player.clearTempSprites();
				player.isVisible = true;
				
				player.setPlanetOptions();
				
				player.setCurrentShip(ship, 0);
				
				player.canBeClicked = true;
				
				CrewmenManager.clearSelection();
				
				CrewmenManager.onPlanet = true;
				
				CrewmenManager.addCrewmanToGame(player);
				
				player.GetSelector().ShowSelector();
				
				player.RemoveFromContainer();
				
				level.area.map.AddChild(player);
				
				// If crewman 0 is now someone other than the player, the list is rebuilt with the
				// player first and marked captain, and the other second. The other stands 32 right
				// and 48 up of the player's target, at full health with planet options.
				if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() >= 7 && TutorialManager.TutorialLevel() <= 10)
				{
					Crewmen newPlayer = CrewmenManager.getCrewmanByIndex(0);
					
					if(newPlayer != player)
					{
						CrewmenManager.RemoveCrewman(player);
						CrewmenManager.RemoveCrewman(newPlayer);
						
						newPlayer.RemoveFromContainer();
						level.area.map.AddChild(newPlayer);
						
						newPlayer.sortZ = player.sortZ;
						newPlayer.setTotallyAtPosition(player.GetPosition());
						newPlayer.desiredPosition.x += 32f;
						newPlayer.desiredPosition.y += 48f;
						newPlayer.isVisible = true;
						
						newPlayer.isCaptain = false;
						player.isCaptain = true;
						
						player.runSpeed = 1.65f;
						
						newPlayer.setHealth(newPlayer.GetHpOriginal());
						
						CrewmenManager.ClearList();
						
						CrewmenManager.AddCrewmenToList(player);
						CrewmenManager.AddCrewmenToList(newPlayer);
						
						newPlayer.clearOptions();
						newPlayer.setPlanetOptions();
					}
				}

				// Level 0 pins the player on the cueing tile with that tile as its use target. It
				// places the ship at y -10 with its own landed flag set. The next handleLandings
				// sees y <= 0 and moves the ship to the drop point plus its height. The countdown
				// is set to 10.
				if(TutorialManager.TutorialLevel() == 0)
				{
					TutorialManager.SetCountDown(120f);
					
					for(int i = 0; i < level.area.getSpecialTiles().Count; i++)
					{
						if(level.area.getSpecialTiles()[i].cuesUseAnimation){
							player.setTotallyAtPosition(level.area.getSpecialTiles()[i].GetPosition());
							player.itemToUse = level.area.getSpecialTiles()[i].id;
							break;
						}
					}
	
					ship.y = -10f;
					ship.landed = true;
	
					mapStart = player.GetPosition();
					
					// Only the two components are kept: the start camera goes to x halfWidth + 32,
					// y 1.
					mapStart.x = Futile.screen.halfWidth+32;
					mapStart.y = 1;
					
					landingSound = true;
					
					TutorialManager.SetCountDown(10f);
				}
				else if(TutorialManager.TutorialLevel() == 7)
				{
					// Level 7 puts the player on the ground at a fixed point. The crew manager's
					// skip is set to 15, the player loses 10 health and becomes the only selected
					// crewman, and the achievement fires only on the area named tutorialLevel.
					player.setTotallyAtPosition(new Vector2(128, 138));
					player.onGround = true;
					
					CrewmenManager.SetSkip(15f);
					
					player.setHealth(player.GetHpOriginal()-10f);
					
					CrewmenManager.clearSelection();
					CrewmenManager.registerCrewmenSelected(player);
					
					player.isSelected = true;
					player.ManuallyMoveHealthbarToBottom();
					
					if(level.area.saveString == "tutorialLevel")
					{
						SteamConnector.SetAchievements("achievement_02");
					}
				}
				
				player.sortZ = 5;
				player.alpha = 1f;
				
				PlanetUI.hide();

				// At level 0 crewman 0 starts invisible. handleTakeoff fades it in at tutorial
				// level 1.
				if(TutorialManager.TutorialLevel() == 0)
				{
					CrewmenManager.getCrewmanByIndex(0).alpha = 0f;
				}

				// Level 7 finishes by granting a health pack and advancing to level 8, so this
				// setup is not repeated.
				if(TutorialManager.TutorialLevel() == 7)
				{
					PlanetUI.addItemToInventory(new INVhealthPack());
					TutorialManager.UpdateTutorialLevel(8);
				}
			}
		}
	}
	
	/// <summary>
	/// Loads every atlas the space scene needs. Both callers run it right after unloading the
	/// area's own atlases and setting loadSpacePhase.
	/// </summary>
	private void LoadSpaceAtlases()
	{
		AtlasLoader.LoadAnAtlas("Atlases/", "titlegfx");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_portraits");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_suna");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_starsplanets");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_human");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_kursha");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_kaidun");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_anoa");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_npc");
		AtlasLoader.LoadAnAtlas("Atlases/", "ui_space");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_stationsitems");
		
		AtlasLoader.LoadAnAtlas("Atlases/", "images_starships");
		AtlasLoader.LoadAnAtlas("Atlases/", "tileset_humanship");
		AtlasLoader.LoadAnAtlas("Atlases/", "tileset_anoaship");
		AtlasLoader.LoadAnAtlas("Atlases/", "tileset_kaidunship");
		AtlasLoader.LoadAnAtlas("Atlases/", "tileset_kurshaship");
		AtlasLoader.LoadAnAtlas("Atlases/", "tileset_sunaship");
		
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_npc");
		
		AtlasLoader.LoadAnAtlas("Atlases/", "images_planetItems");
	}
	
	/// <summary>
	/// Leaves the planet once all atlases are loaded; before that it does nothing. It checks for a
	/// left-behind crew, snapshots fleet shields and armour, cargo, quest items and crew, writes
	/// them into the save and reloads. It then builds and pumps a SpaceManager and switches to it.
	/// Last, it makes the reloaded flagship's leaks, fires, stations, crew items and upgrades match
	/// what happened on the planet.
	/// </summary>
	public void returnToSpace()
	{
		if(AtlasLoader.LoadedAllAtlases)
		{
			if(CrewmenManager.graves != null)
			{
				foreach(Grave c in CrewmenManager.graves)
				{
					c.RemoveAllChildren();
					c.RemoveFromContainer();
				}
				
				CrewmenManager.graves.Clear();
			}
			
			// Crewmen assigned to ship 0 but not inside its map count as left behind. Example:
			// three crew all on ship 0 with none aboard gives 3 >= 3, so the game ends here with a
			// game-over scene. An empty crew list also satisfies 0 >= 0.
			if(!tempSaved)
			{
				tempSaved = true;	
				int deserted = 0;
				foreach(Crewmen c in CrewmenManager.getAllCrewmen())
				{
					if(c.getCurrentShipIndex() == 0)
					{
						if(c.container != ship.map)
						{
							deserted++;
						}
					}
				}
				
				if(deserted >= CrewmenManager.getAllCrewmen().Count)
				{
					GA.API.Design.NewEvent("dead - left behind all crew", 1f);
					
					CrewmenManager.clearAll();
					level.RemoveAllChildren();
					level.area.map.clearAndCleanup();
					ShipManager.clearCurrentGame();
					
					RemoveAllChildren();
					
					RemoveListenForFixedUpdate();
					CrewmenManager.onPlanet = false;
					
					GameOverScreen gameover = new GameOverScreen(false, false);
					SceneManager.switchToNewScene(gameover);
					
					return;
				}
				
				LoadingScreen.Display();
				SaveDataManager.aSaveFileWasSelected(4);
				SaveDataManager.tempSaveGame(UIManager.GetInstance());
				
				CrewmenManager.onPlanet = false;
			}
			
			// Tutorial level 8 ends on returning to space. The level is captured right after and
			// restored once the SpaceManager has been built.
			if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 8)
			{
				TutorialManager.UpdateTutorialLevel(9);
			}
			
			int currentTutorialLevel = TutorialManager.TutorialLevel();

			#region saving
			
			// Shields and armour are stored by fleet index before the reload, and written back
			// after the scene switch to every ship not marked nosave.
			List<float[]> saveForShipStatus = new List<float[]>();
			
			for(int i = 0; i < ShipManager.getAllShips().Count; i++)
			{
				float[] set = new float[2];
				set[0] = ShipManager.getShipByIndex(i).shields;
				set[1] = ShipManager.getShipByIndex(i).armor;
				
				saveForShipStatus.Add(set);
			}
			
			// Cargo is copied first and then removed item by item, so the removal never runs over
			// the list it reads. The copy is later added to the captain's cargo in space.
			List<CRInventoryItem> removeFromCargo = new List<CRInventoryItem>();
			
			for(int i = 0; i < PUIcargo.getAllItems().Count; i++)
			{
				removeFromCargo.Add(PUIcargo.getAllItems()[i]);
			}
			
			for(int i = 0; i < removeFromCargo.Count; i++)
			{
				PUIcargo.SIMPLEremoveItemFromInventorySTATIC(removeFromCargo[i]);
			}
			
			SaveDataManager.appendDY(StatsAndModiferManager.getDY());
			StatsAndModiferManager.clearDY();
			
			// Quest items are read now and set again after the SpaceManager exists.
			int[] questItems = StatsAndModiferManager.GetQuestItems();
			
			CrewmenManager.onPlanet = false;
			SaveDataManager.appendKeyring(StatsAndModiferManager.getkeyringData());
			SaveDataManager.appendPlanetZones(StatsAndModiferManager.getplanetZoneData());
			UIManager us = new UIManager();
			
			if (SaveDataManager.getFinishedTutorial())
			StatsAndModiferManager.tutorialComplete = true;
			
			
			string unique = StatsAndModiferManager.getUniqueIDs();
			SaveDataManager.appendUniqueIds(unique);
			
			SaveDataManager.loadRep();
			
			us.loadRestockAndShopDataFromSave();
			
			SaveDataManager.appendMapLevel();

			SaveDataManager.AppendEventsComplete();
			
			Dictionary<string, string> itemsCrewGot = new Dictionary<string, string>();
			
			List<Crewmen> deadCrewy = new List<Crewmen>();
			
			List<Crewmen> loadedCrew = SaveDataManager.loadandGenerateCrewmenData();
			List<Crewmen> newCrew = new List<Crewmen>();
			
			// For every crewman, those assigned to ship 0 but outside its map are zeroed and
			// marked quit. Crewmen missing from the freshly loaded crew data go into deadCrewy.
			// Every crewman is then appended to the save.
			foreach(Crewmen c in CrewmenManager.getAllCrewmen())
			{
				if(c.getCurrentShipIndex() == 0)
				{
					if (ShipManager.getShipByIndex(c.getCurrentShipIndex()) != null && ShipManager.getShipByIndex(c.getCurrentShipIndex()).map != c.container)
					{
						c.setHealth(0);
						c.itemToUse = "quit";
					}
				}
				
				bool shouldAdd = true;
				for(int i = 0; i < loadedCrew.Count; i++)
				{
					if(loadedCrew[i].id == c.id)
					{
						shouldAdd = false;
					}
				}
				
				if(shouldAdd)
				{
					 deadCrewy.Add(c);
				} 
				
				SaveDataManager.appendSpecificCrewaman(c);
				
				if(c.getHealth() <= 1 && c.getHealth() > 0)
				{
					SteamConnector.SetAchievements("achievement_27");
				}
				
				// Only the first held item is recorded by crewman id. Dictionary.Add throws if the
				// same id appears twice.
				if(c.items.Count > 0)
				{
					itemsCrewGot.Add(c.id, c.items[0].saveName);
				}
				
				// Surviving crewmen with upgrades are kept, so upgrades lost in the reload can be
				// copied back below.
				if(c.getHealth() > 0)
				{
					if(c.GetAllUpgrades().Count > 0)
					{
						newCrew.Add(c);
					}
				}
			}
			
			for(int i = 0; i < deadCrewy.Count; i++)
			{
				CrewmenManager.getAllCrewmen().Remove(deadCrewy[i]);
			}
			
			

			// The update listener is removed before the tree is emptied, so this manager gets no
			// more frames once the space scene takes over.
			RemoveListenForUpdate();
			level.area.map.RemoveAllChildren();
			level.RemoveAllChildren();
			RemoveAllChildren();
			
			if(level.area.saveString == "tutorialLevel")
			{
				SteamConnector.SetAchievements("achievement_03");
			}

			SaveDataManager.ClearAppendPlanetPhase();
			
			Crewmen captain = CrewmenManager.getCrewmanByIndex(0);

			SaveDataManager.saveGameAsIs();
			
			// update is pumped in a loop until all atlases load, so the scene is ready before
			// Initilize and the scene switch.
			SpaceManager space = new SpaceManager(false);
			
			while(!AtlasLoader.LoadedAllAtlases)
			{
				space.update();
			}
			
			if(!space.loaded)
				space.Initilize();
			
			TutorialManager.UpdateTutorialLevel(currentTutorialLevel);
			
			StatsAndModiferManager.SetQuestItems(questItems);
			
			space.SUI.clearCaptainsInventory();
			
			// Cargo returns to the captain's cargo unchanged except inventory_snow, which becomes
			// a puddle item.
			foreach(CRInventoryItem cItem in removeFromCargo)
			{
				if(cItem.saveName == "inventory_snow")
				{
					CRInventoryItem p = new inventory_puddle();
					space.SUI.additemToCaptainsCargo(p);
				}
				else
				{
					space.SUI.additemToCaptainsCargo(cItem);
				}
			}
			
			// Crewmen missing from the loaded crew are offered for hire again unless their race is
			// n/a.
			foreach(Crewmen c in deadCrewy)
			{
				if(c.race != "n/a")
				{
					CrewmenManager.addCrewToHire(c);
				}
			}
			
			SceneManager.switchToNewScene(space);
			
			#endregion saving
			

			for(int u = 0; u < saveForShipStatus.Count; u++)
			{
				Ship FakeShip = ShipManager.getShipByIndex(u);
				if(FakeShip != null && FakeShip.id != "nosave")
				{
					float[] temp = saveForShipStatus[u];
					if (ship != null &&  temp != null)
					{
						FakeShip.shields = temp[0];
						FakeShip.armor = temp[1];
					}
				}
			}
			
			
			#region repairsToShip
			// Runs only when fleet ship 0 after the reload has the same id as the landed ship.
			// space2 is the reloaded copy and ship is the one from the planet.
			if(ShipManager.getShipByIndex(0).id == ship.id)
			{
				Ship space2 = ShipManager.getShipByIndex(0);

				// The planet ship's hazards are the truth. Reloaded leaks with no planet leak at
				// the same x and y are repaired with 10000. Example: reloaded leaks at (10,20) and
				// (40,20) against a planet leak at (40,20) repairs only the first. If the planet
				// ship has no leaks, all reloaded leak sprites are removed. The list is cleared in
				// both cases.
				if(space2.leaks != null && space2.leaks.Count > 0)
				{
					if(ship.leaks != null && ship.leaks.Count > 0)
					{
						foreach(HullLeak s in space2.leaks)
						{
							bool shouldKeep = false;
							foreach(HullLeak theRealShip in ship.leaks)
							{
								if(theRealShip.x == s.x && theRealShip.y == s.y)
								{
									shouldKeep = true;
									break;
								}
							}
							if(!shouldKeep)
							{
								s.repair (10000f);
							}
						}
						
						space2.leaks.Clear();
					}
					else
					{
						foreach(HullLeak s in space2.leaks)
						{
							s.RemoveAllChildren();
							s.RemoveFromContainer();
						}
						
						space2.leaks.Clear();
					}
				}
				
				// Fires follow the same rule as leaks: kept only where the planet ship still burns
				// at the same x and y, otherwise repaired or removed.
				if(space2.fires != null && space2.fires.Count > 0)
				{
					if(ship.fires != null && ship.fires.Count > 0)
					{
						foreach(ShipFire s in space2.fires)
						{
							bool shouldKeep = false;
							foreach(ShipFire theRealShip in ship.fires)
							{
								if(theRealShip.x == s.x && theRealShip.y == s.y)
								{
									shouldKeep = true;
									break;
								}
							}
							if(!shouldKeep)
							{
								s.repair (10000f);
							}
						}
						
						space2.fires.Clear();
					}
					else
					{
						foreach(ShipFire s in space2.fires)
						{
							s.RemoveAllChildren();
							s.RemoveFromContainer();
						}
						
						space2.fires.Clear();
					}
				}
				
				// Crewmen whose ids were recorded in deadIds are zeroed, hidden and detached after
				// the reload.
				if(deadIds.Count > 0)
				{
					foreach(Crewmen c in CrewmenManager.getAllCrewmen())
					{
						foreach(string Sstring in deadIds)
						{
							if(c.id == Sstring)
							{
								Debug.Log("dead id");
								c.setHealth(0);
								c.isVisible = false;
								
								c.RemoveAllChildren();
								c.RemoveFromContainer();
							}
						}
					}
				}
		
				
				// A damaged reloaded station is repaired unless the planet ship has a damaged
				// station at the same x and y. Stations fixed on the planet stay fixed.
				if(space2.getAllStations() != null &&space2.getAllStations().Count > 0)
				{
					if(ship.getAllStations() != null && ship.getAllStations().Count > 0)
					{
						foreach(Stations s in space2.getAllStations())
						{
							if(s.isDamaged())
							{
								bool shouldRepair = true;
								foreach(Stations theRealShip in ship.getAllStations())
								{
									if(theRealShip.x == s.x && theRealShip.y == s.y && theRealShip.isDamaged())
									{
										shouldRepair = false;
										break;
									}
								}
								
								if(shouldRepair)
								{
									s.repaired();
								}
							}
						}
					}
				}
				
				// A crewman who comes back without items gets a fresh copy of the first item
				// recorded earlier, rebuilt from its save name.
				foreach(KeyValuePair<string, string> kVP in itemsCrewGot)
				{
					Crewmen newGuy = CrewmenManager.getCrewmanById(kVP.Key);
					
					if(newGuy != null && newGuy.items.Count <= 0)
					{
						CRInventoryItem gotItem = MasterItemGenerator.GenerateInventoryItemByString(kVP.Value);
						if(gotItem != null)
						{
							newGuy.addItemToInventory(gotItem);
						}
					}
				}
			}

			// Missing trailing upgrades are appended. Example: a planet crewman with 3 upgrades
			// against a reloaded copy with 1 gets the upgrades at indexes 1 and 2 regenerated from
			// their save strings.
			foreach(Crewmen c in newCrew)
			{
				foreach(Crewmen d in CrewmenManager.getAllCrewmen())
				{
					if(d.id == c.id)
					{
						if(c.GetAllUpgrades().Count != d.GetAllUpgrades().Count)
						{
							for(int i = 0; i < c.GetAllUpgrades().Count; i++)
							{
								if(i >= d.GetAllUpgrades().Count)
								{
									d.addUpgrade(MasterItemGenerator.GenerateUpgradeByString(c.GetAllUpgrades()[i].saveString));
								}
							}
						}
					}
				}
			}
			#endregion
			
			// Tutorial levels 8 and 9 open the objective window on the space scene. Each crewman's
			// health is set to its own value.
			if(!TutorialManager.TutorialComplete())
			{
				if(TutorialManager.TutorialLevel() == 8 || TutorialManager.TutorialLevel() == 9)
				{
					TutorialManager.SetCountDown(120f);
					ObjectiveWindow.hide();
					
					ObjectiveWindow.show(space);
					
					ObjectiveWindow.getInstance().x = -(Futile.screen.width/2)+(ObjectiveWindow.getInstance().width/2);
					ObjectiveWindow.getInstance().y = -(ObjectiveWindow.getInstance().height/2);
					
					ObjectiveWindow.newMessages("You've made it back into space. Acclimate yourself to your new ship.");

					foreach(Crewmen cc in CrewmenManager.getAllCrewmen())
					{
						cc.setHealth(cc.getHealth());
					}
				}
			}
			
			CrewmenManager.getCrewmanByIndex(0).isVisible = true;
			
			SaveDataManager.tempSaveGame(space.SUI);
			
			SaveDataManager.aSaveFileWasSelected(4);
			
			List<string> details = new List<string>();
			details.Add("-Orbit: stable.");
			details.Add("-Pressure and O2 levels normalized.");
			details.Add("-crew armor repaired");
			
			TextAlertManager.newDetailsAlert(details);

			// On the last level the space scene is built, pumped three ticks, then torn down, and
			// the outro scene is loaded instead.
			if(level.isLastLevel)
			{
				SaveDataManager.tempSaveGame(space.SUI);
				space.isVisible = false;
				
				for(int i = 0; i < 3; i++)
				{
					space.update();
				}
				
				space.RemoveListenForUpdate();
				space.clearCurrentGame();
				space.RemoveAllChildren();
				space.RemoveFromContainer();
				
				LoadingScreen.Hide();
				SceneManager.switchToNewScene(new Outro_load());
			}

			
			space.returningFromPlanet = true;
		}
	}
	
	public static PlanetLevel getLevel()
	{
		return(level);
	}
	
	public static void shakeScreenFiringGun(Vector2 v, float dmg)
	{
		getLevel().shakeScreenFiringGun(v, dmg);
	}
	
	/// <summary>
	/// Point a fraction t along the segment p0 to p1. Example: p0 (0,0), p1 (10,0), t 0.5 gives d
	/// 10, unit (1,0) and result (5,0). Equal points return p0, which avoids dividing by zero.
	/// </summary>
	private Vector2 IntermediatePoint(Vector2 p0, Vector2 p1, float t)
	{
		Vector2 v = p1-p0;

    	float d = v.magnitude;
    	if (d == 0)
    	{
    	    return p0;
    	}

    	Vector2 u = v / d;
    	return p0 + (u * (d * t));
	}
	
	/// <summary>
	/// Keyboard control of one crewman in manual mode, run once per tick. It clears pathing so
	/// pathfinding does not fight the keys. It then handles ladder climbing, running, a
	/// variable-height jump on Z, firing on X and interaction on E. It does nothing while the
	/// crewman is off the planet map.
	/// </summary>
	private void playerControls(Crewmen player)
	{
		if(player.container != level.area.map)
		{
			return;
		}
		
		level.centerCamera(player.GetPosition());
		level.centerCamera(player.GetPosition());
		
		player.clearPath();
		player.clearTempSprites();
		
		player.isAttacking = false;
		if(player.needsPath){player.needsPath= false;}
		if(player.pathsprite != null)
		{
			player.pathsprite.RemoveFromContainer();
			player.pathsprite.Clear();
			player.pathsprite = null;
		}

		// A crewman already on a ladder re-checks each tick whether it is still inside a ladder
		// box. If no box contains it, it drops off.
		bool useManualLadder = false;
		
		if(player.onLadder)
		{
			useManualLadder = true;
		}

		if (UnityEngine.Input.GetKey(KeyCode.W) || UnityEngine.Input.GetKey(KeyCode.UpArrow))
		{
			if(player.onLadder)
			{
				player.yspeed = player.yspeed + 1.4f;
				player.clearUsing();
			}
			else if(UnityEngine.Input.GetKey(KeyCode.W) || UnityEngine.Input.GetKey(KeyCode.UpArrow))
			{
				useManualLadder = true;
			}
		}
		else if (UnityEngine.Input.GetKey(KeyCode.S) || UnityEngine.Input.GetKey(KeyCode.DownArrow))
		{
			if(player.onLadder)
			{
				player.yspeed = player.yspeed - 1.4f;
				player.clearUsing();
			}
			else if(UnityEngine.Input.GetKey(KeyCode.S) || UnityEngine.Input.GetKey(KeyCode.DownArrow))
			{
				useManualLadder = true;
			}
		}

		// Only a point 1 unit above the crewman's feet is tested. The first ladder containing it
		// snaps the crewman's target x to the ladder.
		if(useManualLadder)
		{
			foreach(ladder l in level.area.getLadders())
			{
				if(l.boundingBox().Contains(new Vector2(player.x, player.y - player.height/2 + 1)))
				{
					player.onLadder = true;
					player.manualLadder = true;

					player.desiredPosition.x = l.x;
					useManualLadder = false;
					break;
				}
			}
			
			if(useManualLadder)
			{
				player.onLadder = false;
				player.manualLadder = false;
			}
		}
		
		if(UnityEngine.Input.GetKey(KeyCode.Z))
		{
			player.onLadder = false;
			player.manualLadder = false;
		}

		if(!player.onLadder && player.manualLadder)
		{
			player.manualLadder = false;
		}

		// Pressing a direction sets full run speed at once. Releasing it removes a quarter of
		// runSpeed per tick and clamps at zero. With runSpeed 1.65 the speed goes 1.65, 1.2375,
		// 0.825, 0.4125, 0.
		if (!player.onLadder)
		{
			if (checkGoRightKey() && player.xspeed <= 0)
			{
				player.xspeed = player.runSpeed;
				player.itemToUse = string.Empty;
				player.faceRight();
			}
			else if(!checkGoRightKey() && player.xspeed > 0)
			{
				player.xspeed -= player.runSpeed/4f;
				if(player.xspeed < 0){player.xspeed = 0;}
			}

			if (checkGoLeftKey() && player.xspeed >= 0)
			{
				player.xspeed = -player.runSpeed;
				player.itemToUse = string.Empty;
				player.faceLeft();
			}
			else if(!checkGoLeftKey() && player.xspeed < 0)
			{
				player.xspeed += player.runSpeed/4f;
				if(player.xspeed > 0){player.xspeed = 0;}
			}
		}

		// Z pressed on the ground gives an upward speed of 5. If Z is released while that speed is
		// still above 2.2, it drops to 1.2, so short taps give lower jumps.
		if (UnityEngine.Input.GetKeyDown(KeyCode.Z) && player.onGround)
		{
			player.yspeed = 5;
			player.onLadder = false;
		}
		
		if(player.yspeed > 2.2f && !UnityEngine.Input.GetKey(KeyCode.Z))
		{
			player.yspeed = 1.2f;
		}

		// Holding X fires every tick. Releasing X calls unshoot and then fires once more.
		if (UnityEngine.Input.GetKey(KeyCode.X) && !player.onLadder)
		{
			player.isAttacking = true;
			player.itemToUse = "atk";
			player.shootGun(level.area.map);
		}
		
		if (UnityEngine.Input.GetKeyUp(KeyCode.X) && !player.onLadder)
		{
			player.unshoot();
			player.isAttacking = true;
			player.itemToUse = "atk";
			player.shootGun(level.area.map);
		}

		// E checks targets in a fixed order and stops at the first hit. First come free resources
		// whose box contains the crewman's position; these also record the user and mark station
		// use. Then come NPCs that trade, talk, sell ships or run an agency. Last are interactable
		// special tiles, matched by box overlap.
		if (UnityEngine.Input.GetKeyUp(KeyCode.E))
		{
			bool found = false;

			foreach(CRinteractable c in level.area.resources)
			{
				if(!c.inUse)
				{
					if(c.boundingBox().Contains(player.GetPosition()))
					{
						found = true;
						player.stopAll();
						player.clearUsing();
						player.itemToUse = c.id;
						c.user = player.id;
						
						player.isUsingStation = true;
						
						break;
					}
				}
			}

			if(!found)
			{
				foreach(NPC n in level.area.npcs)
				{
					if(n.isTrader || n.canTalk || n.isShipyard || n.isAgency)
					{
						if(player.boundingBox().CheckIntersect(n.boundingBox()))
						{
							player.itemToUse = n.id;
							found = true;
							break;
						}
					}
				}
			}
			
			if(!found)
			{
				foreach(specialTile c in level.area.getSpecialTiles())
				{
					if(c.canInteract)
					{
						if(c.boundingBox().CheckIntersect(player.boundingBox()))
						{
							found = true;
							player.itemToUse = c.id;
							break;
						}
					}
				}
			}
		}

		// Any movement cancels an in-progress use.
		if(player.inUse)
		{
			if(player.xspeed != 0 || player.yspeed != 0)
			{
				player.inUse = false;
			}
		}
	}
	

	private bool checkGoRightKey()
	{
		bool d = false;
		if (UnityEngine.Input.GetKey(KeyCode.D) || UnityEngine.Input.GetKey(KeyCode.RightArrow))
		{
			d = true;
		}
		return (d);
	}

	private bool checkGoLeftKey()
	{
		bool d = false;
		if (UnityEngine.Input.GetKey(KeyCode.A) || UnityEngine.Input.GetKey(KeyCode.LeftArrow))
		{
			d = true;
		}
		return (d);
	}
	
	public static Ship getship()
	{
		return(instance.ship);
	}
	
	/// <summary>
	/// Items passed through landOnPlanet. Initilize empties and nulls it.
	/// </summary>
	public List<CRInventoryItem> tempItems;
	
	public void addInitialGear(List<CRInventoryItem> items)
	{
		if(items != null && items.Count > 0)
		{
			for(int i = 0; i < items.Count; i++)
			{
				PlanetUI.addItemToInventory(items[i]);
			}
		}
	}
	
	/// <summary>
	/// Runs every loaded tick but acts only until touchdown. It resets a ship below y 0 to a start
	/// height, streams tiles around the ship and makes dust and landing-effect puffs with
	/// height-weighted odds. It moves the camera, lowers the ship and decelerates, then tests
	/// obstacle tiles for contact. Touchdown sets landed and does all one-time landing work in this
	/// method.
	/// </summary>
	private void handleLandings()
	{
		if(!landed)
		{
			// A ship at or below y 0 restarts at half a screen above the drop point. Tutorial
			// level 8 starts it just 24 above the drop point, and level 0 one ship height above.
			if(ship.y <= 0)
			{
				ship.y = level.area.dropPoint.y+Futile.screen.halfHeight;				
				
				if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 8)
				{
					ship.y = level.area.dropPoint.y+8f+16f;
				}
				else if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 0)
				{
					ship.y = level.area.dropPoint.y+ship.height;
				}
			}
			

			
			float shipHeight = Mathf.Abs(ship.y - level.area.dropPoint.y);
			
			// The ship centre, offset by halfWidth + 72, is converted to 16-pixel tile
			// coordinates. The window is ((width + 32) / 16) * 2 tiles. On a 1920x1080 screen that
			// is 122 * 2 = 244 across and 69 * 2 = 138 high, the 69.5 being truncated.
			int[] offsetTiles = {(int)Mathf.Floor((ship.ADJboundingBox().x + ship.width/2 + Futile.screen.halfWidth + 72f)/16), (int)Mathf.Floor((ship.ADJboundingBox().y)/16)};
			
			if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 10)
			{
				level.area.UpdateTilesForDistance(offsetTiles, (int)((Futile.screen.width+32)/16)*2, (int)((Futile.screen.height+32)/16)*2);
				level.area.UpdateTilesForDistance(offsetTiles, (int)((Futile.screen.width+32)/16)*2, (int)((Futile.screen.height+32)/16)*2);
			}
			
			// Random.Range with integers gives 0 to 99. Adding height/8 thins the ground dust with
			// altitude: at 200 units up it appears only when the base roll is below 25, and at 400
			// or more never.
			float roll = Random.Range(0,100);
			
			roll += shipHeight/8f;
			
			if(roll < 50)
			{
				Vector2 v = new Vector2(ship.ADJboundingBox().x + ship.width/2 + Random.Range(-ship.width/2, ship.width/2), level.area.dropPoint.y);
				float distance = 16;
				if(v.x < ship.ADJboundingBox().x+ship.width/2)
				{
					distance = -16;
				}
				
				string swap = null;
				if(level.area.swapLand != string.Empty)
				{
					swap = level.area.swapLand+Random.Range(1,6);
				}
				
				SpecialFX.generateSmokePuff(v, new Vector2(v.x+distance, v.y), landspeed/2, level.area.map, 0, 0, swap);
			}
			
			// A landing effect puff appears when the area sets one and the roll exceeds 15. Its
			// sprite name is suffixed with a number from 1 to 5.
			if(level.area.landingEffect != string.Empty)
			{
				if(roll > 15)
				{
					Vector2 v = new Vector2(ship.ADJboundingBox().x + ship.width/2 + Random.Range(-ship.width/2, ship.width/2), ship.ADJboundingBox().y-(ship.height/2));
					float distance = 16;
					if(v.x < ship.ADJboundingBox().x+ship.width/2)
					{
						distance = -16;
					}
					
					int amt = Random.Range(1,6);
					if(amt > 5)
					{
						amt = 5;
					}
					
					SpecialFX.generateSmokePuff(v, new Vector2(v.x+distance, v.y), landspeed/2, level.area.map, 0, 0, level.area.landingEffect+amt);
				}
			}

			// At tutorial level 8 the ship is held above the drop point's x and the camera stays
			// on crewman 0. Otherwise the camera follows the ship's centre.
			if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 8)
			{
				ship.x = level.area.dropPoint.x- ship.width/2;
				
				landingSound = true;
				
				level.movedTheCamera = false;
				level.centerCamera(CrewmenManager.getCrewmanByIndex(0).GetPosition());
				level.movedTheCamera = false;
				level.centerCamera(CrewmenManager.getCrewmanByIndex(0).GetPosition());				
				level.movedTheCamera = false;
			}
			else
			{
				level.movedTheCamera = false;
				level.MoveCamera(new Vector2(ship.x+ship.width/2, ship.y));
				level.movedTheCamera = false;
			}

			// Descent per tick is landspeed scaled by game speed and frame time. Starting at 3 and
			// losing 0.007 per tick, the speed reaches the 0.5 floor after about 357 ticks.
			ship.y -= landspeed * SettingsManager.modspeed * Time.deltaTime;
			landspeed = landspeed-0.007f;
			
			if(landspeed < 0.5f)
			{
				landspeed = 0.5f;
			}
			
			float shortestDistance = 10000000000f;
			
			// Each obstacle tile's y is converted from the ship map into level map space. A tile
			// within 4 units of the drop point's height counts as touchdown. The nearest distance
			// is also kept for the landing-gear cue.
			foreach(TMXTile t in ship.obstacles.tiles)
			{
				float distance = Mathf.Abs(level.area.map.OtherToLocal(ship.map, t.GetPosition()).y - level.area.dropPoint.y);
				if(distance <  shortestDistance){shortestDistance = distance;}
				if(distance <= 4)
				{
					//landed
					distance = -99999;
					// Areas marked noCrash only give the ship a light rattle. Others shake the
					// level at 50 and the ship at 15.
					if(!level.area.noCrash)
					{
						level.setAndRattleLevel(50f);
						ship.setAndRattleShip(15f);
					}
					else
					{
						ship.setAndRattleShip(2.5f);
					}
					
					
					
					landed = true;
					
					SaveDataManager.tempSaveGame(UIManager.GetInstance());
					
					//achievement_06
					if(TutorialManager.TutorialComplete())
					{
						int onShip = 0;
						
						foreach(Crewmen c in CrewmenManager.getAllCrewmen())
						{
							if(c.container == ship.map || c.container == level.area.map)
							{
								onShip++;
							}
						}
						
						if(onShip == 1)
						{
							SteamConnector.SetAchievements("achievement_06");
						}
					}
					
					// Music is not randomised on a first visit or when the area forbids it. The
					// world is then recorded as visited, so later landings may randomise.
					if(level.area.musicString != string.Empty)
					{
						bool shouldRand = true;
						if(!StatsAndModiferManager.VisitedWorld(level.area.saveString))
						{
							shouldRand = false;
						}
						
						if(level.area.noRandomMusic)
						{
							shouldRand = false;
						}
					
						CRSoundManager.playMusics(level.area.musicString , shouldRand);
						
						StatsAndModiferManager.AddVisitedWorld(level.area.saveString);
					}
					
					// Cargo counts as full at 10 or more items.
					int itemsCount = PUIcargo.getAllItems().Count;
					if(itemsCount >= 10)
					{
						PUIcargo.full = true;
					}
					else
					{
						PUIcargo.full = false;
					}
					
					if(level.area.saveString == "gadaad")
					{
						SteamConnector.SetAchievements("achievement_18");
					}
					
					// One dust puff is made for every 4 units of ship width, so a 128-wide ship
					// raises 32.
					for(int i = 0; i < ship.width/4; i++)
					{
						string swap = null;
						if(level.area.swapLand != string.Empty)
						{
							swap = level.area.swapLand+Random.Range(1,6);
						}
						
						Vector2 v = new Vector2(ship.ADJboundingBox().x + ship.width/2 + Random.Range(-ship.width/2, ship.width/2), level.area.dropPoint.y);
						float distancee = 16;
						if(v.x < ship.ADJboundingBox().x+ship.width/2)
						{
							distancee = -16;
						}
						
						SpecialFX.generateSmokePuff(v, new Vector2(v.x+distancee, v.y), landspeed/2, level.area.map, 0, 0, swap);
					}
					
					// Any crewman except index 0 who is aboard the ship and hates life deserts.
					// Deserters are zeroed, hidden and marked quit.
					List<Crewmen> deserters = new List<Crewmen>();
					
					foreach(Crewmen c in CrewmenManager.getAllCrewmen())
					{
						if(CrewmenManager.getAllCrewmen().IndexOf(c) != 0)
						{
							if(c.container == ship.map)
							{
								if(c.hatesLife())
								{
									deserters.Add(c);
								}
							}
						}
					}					
					
					if(deserters.Count > 0)
					{
						// For one deserter the name is followed by a space and has, giving 'Ann
						// Lee has left...'. For two, each name gets a comma, giving 'Ann Lee, Bo
						// Ray, have left...'. An empty or blank last name leaves only the first
						// name. Three or more give a count message instead.
						string deserterString = string.Empty;
						if(deserters.Count <= 2)
						{
							string connect = ", ";
							string deserter = "have";
							if(deserters.Count == 1)
							{
								connect = " ";
								deserter = "has";
							}
							
							for(int i = 0; i < deserters.Count; i++)
							{
								deserters[i].setHealth(0);
								deserters[i].isVisible = false;
								deserters[i].itemToUse = "quit";
								
								deserterString += deserters[i].firstName;
								
								if(deserters[i].lastName != string.Empty && deserters[i].lastName != " ")
								{
									deserterString += " "+deserters[i].lastName+connect;
								}
								else
								{
									deserterString += connect;
								}
							}
							
							deserterString += deserter+" left your fleet due to poor working conditions.";
						}
						else
						{
							for(int i = 0; i < deserters.Count; i++)
							{
								deserters[i].setHealth(0);
								deserters[i].isVisible = false;
								deserters[i].itemToUse = "quit";
							}
							
							deserterString = deserters.Count+" crewmen have left your fleet due to poor working conditions";
						}
						
						CRevent newevent = new CRevent();
						newevent.isTextEvent = true;
						newevent.eventTitle = "Deserters";
						newevent.numberOfOptions = 1;
						newevent.eventText = deserterString;
						newevent.option1 = "Understood.";
						newevent.isLeave = true;
						newevent.BadSound();
						newevent.leaveOPtion = 1;
						newevent.eventAnimation = "crewleave";
						EventsManager.setEvent(newevent);
						PUevent.pleaseDispay = true;
					}
					
					// When no event is pending, there is an 11 in 100 chance (0 to 10 of 0 to 99)
					// to pick one random area event. It is queued only if it has not been used
					// before.
					int randomChan = Random.Range(0,100);
					if(!EventsManager.hasEvent())
					{
						if(level.area.events != null && level.area.events.Count > 0)
						{
							if(randomChan <= 10)
							{
								
								int which = Random.Range(0, level.area.events.Count);
								
								if(!StatsAndModiferManager.eventAlreadyUsed(level.area.events[which].eventSaveName))
								{
									EventsManager.setEvent(level.area.events[which]);
									PUevent.pleaseDispay = true;
								}
							}
						}
					}
					
					return;
				}
			}
			
			// The landing gear sound plays once, the first time any obstacle tile comes within 600
			// units of the ground height.
			if(shortestDistance <= 600)
			{
				if(!landingSound)
				{
					landingSound = true;
					
					CRSoundManager.playSoundEffect("Landing_Gear");
				}
			}
			
			// While still descending outside the tutorial, a light rattle of 5 is started whenever
			// the level is not already rattling.
			if(!level.isBeingRattled && !landed && TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() > 8)
			{
				level.setAndRattleLevel(5);
			}
		} 
	}
	
	/// <summary>
	/// Nothing happens while the t sprite exists and is still visible. A pending display request
	/// opens the event window, and an active window is then updated.
	/// </summary>
	private void handleEvents()
	{
		if(t != null)
		{
			if(t.alpha > 0)
			{
				return;
			}
		}

		if(PUevent.pleaseDispay)
		{
			PUevent.pleaseDispay = false;
			displayEventGUI();
		}
		
		if(eventGUI.isActive())
		{
			handleEventGui();
		}
	}
	
	/// <summary>
	/// Runs the open event each tick. Items it grants move into the planet inventory with an alert.
	/// On mouse release only the first clicked option is used. The window closes once EventsManager
	/// no longer holds an event.
	/// </summary>
	private void handleEventGui()
	{
		eventGUI.update();
		
		if(eventGUI.hasItem())
		{
			foreach(CRInventoryItem i in eventGUI.itemsGot)
			{
				PlanetUI.addItemToInventory(i);
			}
			
				eventGUI.itemsGot.Clear();
		
				TextAlertManager.newSingleStringAlert("New items added to cargo");

		}
		
		if (UnityEngine.Input.GetMouseButtonUp(0))
		{					
			if(eventGUI.clickedOption1())
			{
				eventGUI.useOption(1);
			}
			else if(eventGUI.clickedOption2())
			{
				eventGUI.useOption(2);
			}
			else if(eventGUI.clickedOption3())
			{
				eventGUI.useOption(3);
			}
		}
		
		if(!EventsManager.hasEvent())
		{
			hideEventGUI();
		}
	}
	
	/// <summary>
	/// Closing the window also lifts the soft pause set by displayEventGUI.
	/// </summary>
	public void hideEventGUI()
	{
		eventGUI.hide();
		eventGUI.isVisible = false;
		PauseManager.softPause = false;
	}
	
	/// <summary>
	/// The old window is detached and a new one is built for the current event, placed two sort
	/// layers above the ship. A soft pause is set until hideEventGUI.
	/// </summary>
	public void displayEventGUI()
	{
		Vector2 v = new Vector2(ship.ADJboundingBox().x, ship.ADJboundingBox().y);
		v = OtherToLocal(ship.container, v);
		
		FContainer c = this;
		float z = ship.sortZ+2;
		
		eventGUI.RemoveAllChildren();
		eventGUI.RemoveFromContainer();
		
		eventGUI = new PUevent();
		eventGUI.x = 0;
		eventGUI.y = 0;
		c.AddChild(eventGUI);
		
		eventGUI.sortZ = z;

		eventGUI.setupNewEvent(EventsManager.getEvent());

		eventGUI.isVisible = true;
		
		PauseManager.softPause = true;
	}
	
	public bool triggerJobSearch;
	private bool tutorialMOve;
	private bool tutorialJob;
	private bool tutorialControl;
	private bool tutorialBoard;
	
	/// <summary>
	/// Drives the scripted tutorial each tick while it is incomplete. The homebase area lifts any
	/// level up to 13 to 14. Level 8 waits for resources and hull leaks to be cleared. Levels 13
	/// and 14 fire the disembark event on touchdown. Level 15 nudges toward trading. Levels below 3
	/// run the opening house sequence. Its stage flags advance strictly in order: move, then job,
	/// then control, then board.
	/// </summary>
	public void TutorialUpdate()
	{
		if(ObjectiveWindow.active())
		{
			ObjectiveWindow.update();
		}
			
		TutorialManager.Update();
		
		if(TutorialManager.TutorialLevel() <= 13 && level.area.saveString == "homebase")
		{
			TutorialManager.UpdateTutorialLevel(14);
		}
		
		// At level 8 the tutorialrep event is generated each tick for each crewman found on the
		// ship map.
		if(TutorialManager.TutorialLevel() == 8)
		{
			foreach(Crewmen c in CrewmenManager.getAllCrewmen())
			{				
				if(c.container == ship.map)
				{
					EventsManager.GenerateAndRunEventByString("tutorialrep");
				}
			}
			
			// With every resource gone and no leaks left, an arrow is attached to the pod button.
			// It is skipped when an arrow is already there.
			if(level.getAllResources().Count <= 0 && ship.leaks.Count <= 0)
			{
				if(TutorialManager.GetArrows().Count <= 0 || TutorialManager.GetArrows()[0].container != PlanetUI.GetMain().GetHudeHealth().podbtn)
				{				
					TextAlertManager.newHUDdetailstring("Ship ready! Board your ship and take off");
					
					TutorialManager.ClearArrows();
					TutorialArrow arow = new TutorialArrow(0);
					arow.y-=20;
					PlanetUI.GetMain().GetHudeHealth().podbtn.AddChild(arow);
					
					TutorialManager.AddTutorialArrow(arow);
				}
			}
		}
		else if(TutorialManager.TutorialLevel() == 14 || TutorialManager.TutorialLevel() == 13)
		{
			if(landed)
			{
				EventsManager.GenerateAndRunEventByString("tutorialdisembark");
				TutorialManager.UpdateTutorialLevel(15);
			}
		}
		else if(TutorialManager.TutorialLevel() == 15)
		{
			// Opening the trade screen records trade use. Until then, once the map level is above
			// 0, the trade event is generated and an arrow is hung above the hqbuysell NPC.
			if(PUtrade.active())
			{
				TutorialManager.usedTrade = true;
			}
			
			if(!TutorialManager.usedTrade && StatsAndModiferManager.getMapLevel() > 0)
			{
				EventsManager.GenerateAndRunEventByString("tutorialtrade");
				
				if(EventsManager.hasEvent())
				{
					TutorialManager.ClearArrows();
					
					TutorialArrow arow = new TutorialArrow(2);
					level.GetNPCById("hqbuysell").AddChild(arow);
					arow.sortZ = 100;
					arow.y = level.GetNPCById("hqbuysell").height/2 + arow.height/2 + 1;
					
					TutorialManager.AddTutorialArrow(arow);
				}
			}
		}
		else if(TutorialManager.TutorialLevel() < 3)
		{
			// While the countdown runs, it drops by 0.1 per scaled tick once the cover and loading
			// screen are gone. The camera is pinned on the last crewman and the rest waits.
			if(TutorialManager.GetCountdown() > 0)
			{
				if(black.alpha <= 0 && !LoadingScreen.Active())
				{
					TutorialManager.SetCountDown(TutorialManager.GetCountdown()-0.1f * SettingsManager.modspeed * Time.deltaTime);
				}
				
				level.OverrideCenterCamera(CrewmenManager.getCrewmanByIndex (CrewmenManager.getAllCrewmen().Count-1).GetPosition());

				return;
			}

			
			if(CommunicationsScreen.active() && ObjectiveWindow.active())
			{
				ObjectiveWindow.hide();

				if(!triggerJobSearch)
				{
					triggerJobSearch = true;
				}
			}
			
			if(!CommunicationsScreen.active())
			{
				// Job stage: it ends when the Sakari zone reaches level 2. Meanwhile the objective
				// hides while the last crewman's x is between 372 and 376, and the find-work
				// message reappears once x passes 384.
				if(!tutorialJob)
				{					
					if(StatsAndModiferManager.getPlanetZoneLevel("Sakari") >= 2)
					{
						tutorialJob = true;
						ObjectiveWindow.hide();
					}
					
					if(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1).x > 372 && CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1).x < 376)
					{
						ObjectiveWindow.hide();
					}
					
					if(!ObjectiveWindow.active())
					{
						if(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1).x > 384)
						{
							ObjectiveWindow.hide();
							
							ObjectiveWindow.show(this);
							
							ObjectiveWindow.getInstance().x = Futile.screen.halfWidth-ObjectiveWindow.getInstance().width/2-2;
							ObjectiveWindow.getInstance().y = Futile.screen.halfHeight-ObjectiveWindow.getInstance().height/2-2;
							
							ObjectiveWindow.newMessages("You'll need to find some work. Maybe some of the locals have chores that need to be done?");
						}
					}
				}
				else if(!tutorialControl)
				{
					// Control stage: it ends once more than one crewman is selected.
					if(CrewmenManager.getSelectedCrewmen().Count > 1)
					{
						tutorialControl = true;
						
						ObjectiveWindow.hide();
						
						TutorialManager.ClearArrows();
					}
					
					// If the second-to-last crewman is not a drone copter, the last crewman is
					// taken out, a drone copter is added 32 to its right, and the crewman is added
					// back. The drone becomes second to last, which stops this from repeating.
					if(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-2).race != "dronecopter")
					{
						CrewmenManager.clearSelection();
						
						Crewmen crew1 = CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1);
						
						CrewmenManager.RemoveCrewman(crew1);
						
						Crewmen dcopter = CrewGenerator.GenerateRandomDroneCopter();
						
						CrewmenManager.addCrewmanToGame(dcopter);
						
						dcopter.RemoveFromContainer();
						level.area.map.AddChild(dcopter);
						dcopter.sortZ = 4.5f;
						
						dcopter.setTotallyAtPosition(crew1.GetPosition());
						
						dcopter.x+=32;
						dcopter.desiredPosition.x+=32;
						
						CrewmenManager.AddCrewmenToList(crew1);
						
						ObjectiveWindow.hide();
						
						ObjectiveWindow.show(this);
						
						ObjectiveWindow.getInstance().x = Futile.screen.halfWidth-ObjectiveWindow.getInstance().width/2-2;
						ObjectiveWindow.getInstance().y = Futile.screen.halfHeight-ObjectiveWindow.getInstance().height/2-2;
						
						ObjectiveWindow.newMessages("You can control both your drone copter and crewmen by holding left click, and dragging a box around them.");

						TutorialArrow target1 = new TutorialArrow(2);
						dcopter.AddChild(target1);
						target1.y+=dcopter.height/2;
						target1.y++;
						
						TutorialArrow target2 = new TutorialArrow(2);
						crew1.AddChild(target2);
						target2.y+=dcopter.height/2;
						target2.y++;
						
						TutorialManager.AddTutorialArrow(target1);
						TutorialManager.AddTutorialArrow(target2);
						
						FXObject fx = new FXObject();
						fx.callLevelUpEffect();
						dcopter.AddChild(fx);
						SpecialFX.runSpecialEffect(fx);
					}
				}
				else if(!tutorialBoard)
				{
					// Board stage: when the Sakari zone reaches 5, the boarding instructions are
					// shown once.
					if(StatsAndModiferManager.getPlanetZoneLevel("Sakari") >= 5)
					{
						tutorialBoard = true;
						
						ObjectiveWindow.hide();
						
						ObjectiveWindow.show(this);
						
						ObjectiveWindow.getInstance().x = Futile.screen.halfWidth-ObjectiveWindow.getInstance().width/2-2;
						ObjectiveWindow.getInstance().y = Futile.screen.halfHeight-ObjectiveWindow.getInstance().height/2-2;
						
						ObjectiveWindow.newMessages("Place selected crewmen in front of ship,  Right click inside ship to board. Board your crewmen and drone");
					}
				}
			}
			
			// While the last crewman is unselected and the move step is not done, a select prompt
			// is shown and its selector animates. Once selected, a move target is placed 86 left
			// and 4 below the first cueing tile, with a right-click icon.
			if(!CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1).isSelected)
			{
				if(!CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1).showLeftClick && !tutorialMOve)
				{
					ObjectiveWindow.hide();
					
					ObjectiveWindow.show(this);
					
					ObjectiveWindow.getInstance().x = Futile.screen.halfWidth-ObjectiveWindow.getInstance().width/2-2;
					ObjectiveWindow.getInstance().y = Futile.screen.halfHeight-ObjectiveWindow.getInstance().height/2-2;
					
					ObjectiveWindow.newMessages("Time for this sentient to begin its journey. Select the human watching TV with left mouse click, or hit tab");
				}
				
				CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1).showLeftClick = true;
				CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1).GetSelector().animate();
				
				if(TutorialManager.GetArrows().Count > 0)
				{
					if(!tutorialMOve)
					{
						TutorialManager.ClearArrows();
					}
				}
			}
			else
			{
				CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1).GetSelector().ShowSelector();
				
				if(!tutorialMOve)
				{
					if(TutorialManager.GetArrowCount() <= 0)
					{
						TutorialArrow target = new TutorialArrow(2);
						
						for(int i = 0; i < level.area.getSpecialTiles().Count; i++)
						{
							if(level.area.getSpecialTiles()[i].cuesUseAnimation)
							{
								target.x = level.area.getSpecialTiles()[i].x-86f;
								target.y = level.area.getSpecialTiles()[i].y-4f;
								break;
							}
						}
						
						CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1).container.AddChild(target);
						target.sortZ = 4;
						
						CRobject arrow = new CRobject();
						arrow.setSprite("rightClickIcon");
						arrow.y = (target.height/2)+1+(arrow.height/2);
						target.AddChild(arrow);
						
						TutorialManager.AddTutorialArrow(target);
						
						ObjectiveWindow.hide();
						
						ObjectiveWindow.show(this);
						
						ObjectiveWindow.getInstance().x = Futile.screen.halfWidth-ObjectiveWindow.getInstance().width/2-2;
						ObjectiveWindow.getInstance().y = Futile.screen.halfHeight-ObjectiveWindow.getInstance().height/2-2;
						
						ObjectiveWindow.newMessages("Move the human away from the TV with a right click");
					}
					else
					{
						// Reaching that target completes the move step. It plays a coin sound,
						// grants achievement_01, adds dust and shows the explore message.
						if(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1).boundingBox().CheckIntersect( TutorialManager.GetArrows()[0].boundingBox()))
						{
							CRSoundManager.playSoundEffect("gotcoin");
							
							tutorialMOve = true;
							TutorialManager.ClearArrows();
							
							//achievement_01
							SteamConnector.SetAchievements("achievement_01");
							
							FXObject obj = new FXObject();
							obj.callWallDust();
							obj.SetPosition(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1).GetPosition());
							CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count-1).container.AddChild(obj);
							SpecialFX.runSpecialEffect(obj);
							
							
							ObjectiveWindow.hide();
						
							ObjectiveWindow.show(this);
							
							ObjectiveWindow.getInstance().x = Futile.screen.halfWidth-ObjectiveWindow.getInstance().width/2-2;
							ObjectiveWindow.getInstance().y = Futile.screen.halfHeight-ObjectiveWindow.getInstance().height/2-2;
							
							ObjectiveWindow.newMessages("Explore the house, and then go find the human's roommate.");
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Revealed fog tiles fade by 0.05 per tick, so a tile at alpha 1 is gone after 20 ticks.
	/// Finished tiles are gathered first and removed after the loop, so the list is never changed
	/// while it is read.
	/// </summary>
	public void HandleFOW()
	{
		if(level.area.revealedTiles.Count > 0)
		{
			List<FoW> removeThese = null;
			for(int i = 0; i < level.area.revealedTiles.Count; i++)
			{
				level.area.revealedTiles[i].alpha -= .05f;
				level.area.revealedTiles[i].runanim();
				if(level.area.revealedTiles[i].alpha <= 0)
				{
					level.area.revealedTiles[i].RemoveFromContainer();
					level.area.revealedTiles[i].RemoveAllChildren();
					
					if(removeThese == null)
					{
						removeThese = new List<FoW>();
					}
					
					removeThese.Add(level.area.revealedTiles[i]);
				}
			}
			
			if(removeThese != null)
			{
				for(int i = 0; i < removeThese.Count; i++)
				{
					level.area.revealedTiles.Remove(removeThese[i]);
				}
				
				removeThese.Clear();
			}
		}
	}
	
	/// <summary>
	/// Moves one other ship a step toward the ground for the last-level landing sequence. It
	/// returns true when the ship is the landed ship or has already landed. It returns false while
	/// still descending, including the tick it touches down. It advances the same landspeed field
	/// that handleLandings uses.
	/// </summary>
	public bool LandExternalShip(Ship newship)
	{
		if(newship == ship)
		{
			return(true);
		}
		if(!newship.landed)
		{
			if(newship.y <= 0)
			{
				newship.y = level.area.dropPoint.y+Futile.screen.halfHeight;				
			}
			
			float shipHeight = Mathf.Abs(ship.y - level.area.dropPoint.y);
			
			int[] offsetTiles = {(int)Mathf.Floor((newship.ADJboundingBox().x + newship.width/2 + Futile.screen.halfWidth + 72f)/16), (int)Mathf.Floor((newship.ADJboundingBox().y)/16)};
			
			level.area.UpdateTilesForDistance(offsetTiles, (int)((Futile.screen.width+32)/16)*2, (int)((Futile.screen.height+32)/16)*2);
			level.area.UpdateTilesForDistance(offsetTiles, (int)((Futile.screen.width+32)/16)*2, (int)((Futile.screen.height+32)/16)*2);
			
			float roll = Random.Range(0,100);
			
			roll += shipHeight/8f;
			
			if(roll < 50)
			{
				Vector2 v = new Vector2(newship.ADJboundingBox().x + newship.width/2 + Random.Range(-newship.width/2, newship.width/2), level.area.dropPoint.y);
				float distance = 16;
				if(v.x < newship.ADJboundingBox().x+newship.width/2)
				{
					distance = -16;
				}
				
				string swap = null;
				if(level.area.swapLand != string.Empty)
				{
					swap = level.area.swapLand+Random.Range(1,6);
				}
				
				SpecialFX.generateSmokePuff(v, new Vector2(v.x+distance, v.y), landspeed/2, level.area.map, 0, 0, swap);
			}
			
			if(level.area.landingEffect != string.Empty)
			{
				if(roll > 15)
				{
					Vector2 v = new Vector2(newship.ADJboundingBox().x + newship.width/2 + Random.Range(-newship.width/2, newship.width/2), newship.ADJboundingBox().y-(newship.height/2));
					float distance = 16;
					if(v.x < newship.ADJboundingBox().x+newship.width/2)
					{
						distance = -16;
					}
					
					int amt = Random.Range(1,6);
					if(amt > 5)
					{
						amt = 5;
					}
					
					SpecialFX.generateSmokePuff(v, new Vector2(v.x+distance, v.y), landspeed/2, level.area.map, 0, 0, level.area.landingEffect+amt);
				}
			}

			newship.y -= landspeed * SettingsManager.modspeed * Time.deltaTime;
			landspeed = landspeed-0.007f;
			
			if(landspeed < 0.5f)
			{
				landspeed = 0.5f;
			}
			
			// Touchdown marks newship as landed. The level and a ship are shaken strongly unless
			// the area is noCrash, and one puff is made per 4 units of ship width.
			foreach(TMXTile t in ship.obstacles.tiles)
			{
				float tileHeight = level.area.map.OtherToLocal(newship.map, t.GetPosition()).y;
				float distance = Mathf.Abs(tileHeight - level.area.dropPoint.y);
				if(distance <= 4)
				{
					if(!level.area.noCrash)
					{
						level.setAndRattleLevel(50f);
						ship.setAndRattleShip(15f);
					}
					else
					{
						newship.setAndRattleShip(2.5f);
					}
					
					newship.landed = true;
					
					for(int i = 0; i < newship.width/4; i++)
					{
						string swap = null;
						if(level.area.swapLand != string.Empty)
						{
							swap = level.area.swapLand+Random.Range(1,6);
						}
						
						Vector2 v = new Vector2(newship.ADJboundingBox().x + newship.width/2 + Random.Range(-newship.width/2, newship.width/2), level.area.dropPoint.y);
						float distancee = 16;
						if(v.x < newship.ADJboundingBox().x+newship.width/2)
						{
							distancee = -16;
						}
						
						SpecialFX.generateSmokePuff(v, new Vector2(v.x+distancee, v.y), landspeed/2, level.area.map, 0, 0, swap);
					}
					
					return(false);
				}
			}
		}
		else
		{
			return true;
		}
		
		return(false);
	}
    
	/// <summary>
	/// Fast forward doubles the ticks only on the planet after landing, with no pause, dialogue,
	/// trade, event, takeoff or file typing active. Any of these falls back to 1.
	/// </summary>
	public void HandleSpeedCheck()
	{
	    updateAmt = 1;
		if(PUFastForward.FastForward() && !PauseManager.pause && !PauseManager.tacticalPause && !CommunicationsScreen.active() && !PUtrade.active() 
				&& !EventsManager.hasEvent() && landed && !isTakingOff() && !PlanetUI.FileIsTyping())
		{
			updateAmt = 2;
		}
	}
	/// <summary>
	/// One simulation tick. After the per-tick services run, the last-level landing sequence takes
	/// over while lastLevelCounter is 999. Otherwise the tick stops when paused, hands over to
	/// returnToSpace when loadSpacePhase is set, or runs Initilize when not yet loaded. Once loaded
	/// it runs the main loop: overlays and events may end the tick early, then crew, enemies,
	/// ships, NPCs, landing, takeoff, rattle and deaths update.
	/// </summary>
	public void UpdateMethod()
	{
	    if(!manualControl)
	    {
	        // All four arrow keys held at once turn manual control on. Nothing here turns it off.
	        if (UnityEngine.Input.GetKey(KeyCode.UpArrow) && UnityEngine.Input.GetKey(KeyCode.DownArrow) && UnityEngine.Input.GetKey(KeyCode.LeftArrow) && UnityEngine.Input.GetKey(KeyCode.RightArrow))
	        {
	            manualControl = true;
	            TextAlertManager.newHUDdetailstring("Manual control initiated. Selected crewmen may now be controlled. Z to Jump, X To Fire, Arrow Keys to move");
	        }
	    }
	    
	    if(manualControl)
	    {
            if(CrewmenManager.hasSelectedACrewman() && CrewmenManager.getSelectedCrewmen().Count == 1)
            {
                playerControls(CrewmenManager.getSelectedCrewmen()[0]);
            }
	    }
	    
		AtlasLoader.Update();
		CRSoundManager.getInstance().update();
		
		if(PUquestlog.Active())
		{
			if(PUquestlog.GetAlpha() < 1)
			{
				PUquestlog.SetAlpha(1f);
			}
		}

		// While lastLevelCounter is 999, the normal loop is replaced. Play is paused and every
		// other ship on the planet map lands. Once all report landed, their crew are moved to the
		// drop point, sent toward the first enemy, and play resumes.
		if(AtlasLoader.LoadedAllAtlases && level != null)
		{
			if(level.lastLevelCounter == 999)
			{
                FPSlocker.Update();
				if(CommunicationsScreen.active())
				{
					CommunicationsScreen.update();
				}
				else
				{
					if(!PauseManager.pause)
					{
						PauseManager.pause = true;
					}
					
					level.rattleLevel();
					
					SpecialFX.updater();
					
					// This local shadows the landed field. A single false from any external ship
					// holds the sequence, and with no external ships it passes at once.
					bool landed = true;
					
					bool actLand = true;
					
					foreach(Ship s in ShipManager.getAllShips())
					{
						if(s != ship)
						{
							if(s.container == level.area.map)
							{
								landed = LandExternalShip(s);
								if(!landed)
								{
									actLand = landed;
								}
							}
						}
					}
					
					landed = actLand;
					
					if(landed)
					{
						foreach(Crewmen c in CrewmenManager.getAllCrewmen())
						{
							if(ShipManager.getShipByIndex(c.getCurrentShipIndex()).container == level.area.map)
							{
								int ind = c.getCurrentShipIndex();
								
								c.setCurrentShip(ship, 0);
								c.RemoveFromContainer();
								c.setTotallyAtPosition(new Vector2(ShipManager.getShipByIndex(ind).x, level.area.dropPoint.y+16));
								level.area.map.AddChild(c);
								c.sortZ = 5;
								c.stopAll();
								c.clearAI();
								c.clearPath();
								// Indexes the first enemy, so this step expects at least one enemy
								// on the map.
								c.addPathPoint( PlanetEnemyManager.GetAllEnemies()[0].GetPosition());
								c.needsPath = true;
								
								c.setPlanetOptions();
							}
							
							
						}
						// Any value other than 999 ends the sequence, and the normal loop takes
						// over from the next tick.
						level.lastLevelCounter = -1986;
						
						PauseManager.pause = false;
					}
					else
					{
						
						level.centerCamera(level.area.dropPoint);
					}
				}
				return;
			}
		}
		
		if(PauseManager.pause)
		{
			return;
		}
		
		if(loadSpacePhase)
		{
			returnToSpace();
			
			return;
		}
		
		// Until the level is built, ticks only wait for atlases and then call Initilize once.
		if(!loaded)
		{
			if(AtlasLoader.LoadedAllAtlases)
			{
				Initilize();
			}
		}
		else
		{
		    AStar.updatePaths();
            FPSlocker.Update();

            HandleFOW();
            
			if(landed)
			{
				// F8 saves to the last used slot once landed, unless taking off, on the last
				// level, or when the last slot is 4, the slot returnToSpace selects before its
				// temporary save.
				if(!isTakingOff() && StatsAndModiferManager.lastSaveUsed != 4 && !level.isLastLevel && UnityEngine.Input.GetKeyUp(KeyCode.F8))
				{
					SaveDataManager.saveGameDataToNewFile(StatsAndModiferManager.lastSaveUsed, UIManager.GetInstance());
					
					TextAlertManager.newHUDdetailstring("saved game");
				}
			}
			
			 if(!PauseManager.tacticalPause)
			 {
				if(pauseLabel.isVisible)
				{
					pauseLabel.isVisible = false;
				}
			 }
			 else
			 {
				if(!pauseLabel.isVisible)
				{
					pauseLabel.isVisible = true;
				}
			 }
			
			// The pachinko screen and the quest log each take the whole tick while open. A pending
			// quest log request opens it and ends the tick.
			if(Pachinko.Active())
			{
				Pachinko.StaticUpdate();
				
				return;
			}
			
        	if(PUquestlog.Active())
			{
				PUquestlog.UpdateMenu();
				
				return;
			}
			else if(PUquestlog.pleaseDisplay)
			{
				PUquestlog.pleaseDisplay = false;
				
				PUquestlog.Display(this);
				return;
			}
            
            
            if(!TutorialManager.TutorialComplete())
			{
				TutorialUpdate();
            }
            
            
			
			
			// Events are handled before anything else moves, and an open event window stops the
			// rest of the tick.
			handleEvents();
			
			if(eventGUI.isActive())
			{
				return;
			}

			// When takeoff is first requested, crewmen assigned to ship 0 who are not inside its
			// map are counted. With none, takeoff is confirmed. Otherwise a yes/no prompt blocks
			// the tick. Yes confirms; no cancels the request in PlanetUI.
			if(takeOff && !confirmedTakeoff)
			{
				int notOnBoard = 0;
				foreach(Crewmen c in CrewmenManager.getAllCrewmen())
				{
					if(c.getCurrentShipIndex() == 0)
					{
						if(ShipManager.getShipByIndex(c.getCurrentShipIndex()) != null)
						{
							if(c.container != ShipManager.getShipByIndex(c.getCurrentShipIndex()).map)
							{
								notOnBoard++;
							}
						}
					}
				}
				
				if(notOnBoard <= 0)
				{
					confirmedTakeoff = true;
				}
				else
				{
					if(!YesNoPrompt.active())
					{
						YesNoPrompt.show(this);
						
						YesNoPrompt.newMessages("There are "+notOnBoard+" crewmen not onboard! Are you sure you want to take off?");
					}
					else
					{
						YesNoPrompt.update();
						
						if(YesNoPrompt.isYes)
						{
							YesNoPrompt.hide();
							confirmedTakeoff = true;
						}
						else if(YesNoPrompt.isNo)
						{
							takeOff = false;
							
							PlanetUI.clearTakeOff();
							
							YesNoPrompt.hide();
						}
					}
					
					
					return;
				}
			}
			
			// After arrival the reveal runs in stages, one per tick: the loading screen fades and
			// hides, then black fades, then statics fades while the visible ship rattles.
			if(!takeOff && LoadingScreen.Active())
			{
			    LoadingScreen.Fade();

			    if(LoadingScreen.FadeDone())
			    {
			        LoadingScreen.Hide();
			    }
			}
			else if(black.alpha > 0 && !takeOff)
			{
				black.alpha -= 0.03f * SettingsManager.modspeed * Time.deltaTime;
			    if(black.alpha <= 0)
				{
					statics.element = Futile.atlasManager.GetElementWithName("Atlases/1080static");
				}
			}
			else if(statics.alpha > 0)
			{
				statics.alpha -= 0.08f * SettingsManager.modspeed * Time.deltaTime;
				ShipManager.getCurrentlyVisibleShip().setAndRattleShip(1.5f);
			}
			
			// Camera after landing, when not in trade or dialogue. If a selected crewman is on the
			// map, the easing is 0.75 and any crewman tracked by index is followed; tracking ends
			// once the camera is within 2 units of the target. Without such a selection, the
			// easing is 0.95 and tracking does not end on arrival. An index with no crewman resets
			// to 9999.
			if(landed)
			{
				if(!PUtrade.active() && !CommunicationsScreen.active())
				{
					if(CrewmenManager.hasSelectedACrewman() && CrewmenManager.getSelectedCrewmen() != null && CrewmenManager.getSelectedCrewmen().Count > 0 && CrewmenManager.getSelectedCrewmen()[0].container == level.area.map)
					{
						if(!takeOff && landed)
						{
							if(cameraMoveSpeed != 0.75f)
							{
								cameraMoveSpeed = 0.75f;
							}
							
							if(currentSelections == 9999)
							{
								level.MoveCamera(level.prevCameraPos);
							}
							else
							{
								if(CrewmenManager.getCrewmanByIndex(currentSelections) != null)
								{
									if(CrewmenManager.getCrewmanByIndex(currentSelections).container != level.area.map)
									{
										level.centerCamera(level.area.dropPoint);
										if(currentSelections != 9999)
										{
											if(Vector2.Distance(level.area.dropPoint, level.prevCameraPos) <= 2)
											{
												currentSelections = 9999;
											}
										}
									}
									else
									{
										level.centerCamera(CrewmenManager.getCrewmanByIndex(currentSelections).GetPosition());
										if(currentSelections != 9999)
										{
											if(Vector2.Distance(CrewmenManager.getCrewmanByIndex(currentSelections).GetPosition(), level.prevCameraPos) <= 2)
											{
												currentSelections = 9999;
											}
										}
									}
								}
								else
								{
									currentSelections = 9999;
								}
							}
						}
					}
					else
					{
						if(!takeOff && landed)
						{
							if(cameraMoveSpeed != 0.95f)
							{
								cameraMoveSpeed = 0.95f;
							}
							
							if(currentSelections == 9999)
							{
								level.MoveCamera(level.prevCameraPos);
							}
							else
							{
								if(CrewmenManager.getCrewmanByIndex(currentSelections) != null)
								{
									if(CrewmenManager.getCrewmanByIndex(currentSelections).container != level.area.map)
									{
										level.centerCamera(level.area.dropPoint);
									}
									else
									{
										level.centerCamera(CrewmenManager.getCrewmanByIndex(currentSelections).GetPosition());
									}
								}
								else
								{
									currentSelections = 9999;
								}
							}
						}
					}
				}
				else if(!takeOff)
				{
					if(PUtrade.active())
					{
						level.centerCamera(PUtrade.getInstance().GetPosition());
					}
					else if(CommunicationsScreen.active())
					{
						level.centerCamera(CommunicationsScreen.instance.GetPosition());
					}
				}
			}

			if(level.isLastLevel)
			{
				level.LastLevelUpdates();
			}

			// For planet-level objectives, progress mirrors the zone level of the objective
			// planet.
			if(level.area.objectiveIsPL)
			{
				if(level.objectiveCurrent != StatsAndModiferManager.getPlanetZoneLevel(level.area.objectivePlanet))
				{
					level.objectiveCurrent = StatsAndModiferManager.getPlanetZoneLevel(level.area.objectivePlanet);
				}
			}

			
			// Runs once, when progress reaches a positive maximum. It logs completion, shows and
			// clears the completion text, pays and clears the reward, and records planet
			// completions. A kill objective on the last level records game.
			if(!level.finishedOffObjective)
			{
				if(level.objectiveMax > 0)
				{
					if(level.objectiveCurrent >= level.objectiveMax)
					{
						level.finishedOffObjective = true;
						
						
						GA.API.Design.NewEvent("Finished Level - "+level.area.saveString, 1f);
						
						if(level.area.completedString != string.Empty)
						{
							TextAlertManager.newHUDdetailstring(level.area.completedString);
							level.area.completedString = string.Empty;

							PlanetUI.hideAlertAmount = 5;
						}
						
						if(level.area.objectiveIsGeneric)
						{
							StatsAndModiferManager.addPlanetComplet(level.area.objectivePlanet);
						}
						
						if(level.area.reward > 0)
						{
							StatsAndModiferManager.addDy(level.area.reward);
							level.area.reward = 0;
						}
						
						if(level.area.objectiveIsKill != string.Empty)
						{
						    if(!level.isLastLevel)
							    StatsAndModiferManager.addPlanetComplet(level.area.objectiveIsKill);
							else
							    StatsAndModiferManager.addPlanetComplet("game");
							level.area.objectiveIsKill = string.Empty;
							Debug.Log("planet complete");
						}
						
						if(level.area.objectivePlanet != string.Empty)
						{
							StatsAndModiferManager.addPlanetComplet(level.area.objectivePlanet);
						}
						
						if(level.area.objectiveIsPL)
						{
							StatsAndModiferManager.addPlanetComplet(level.area.objectivePlanet);
						}
						
						
						// Finishing the last level moves every crewman not of race n/a into the
						// ship and halts them. It then swaps atlases and sets loadSpacePhase, so
						// the next tick returns to space.
						if(level.isLastLevel)
						{
							alpha = 0;
						
							ShipMenu.sortCrewToShips(ShipManager.getAllShips());
							
							for(int i = 0; i < CrewmenManager.getAllCrewmen().Count; i++)
							{
								if(CrewmenManager.getCrewmanByIndex(i).race != "n/a")
								{
									CrewmenManager.getCrewmanByIndex(i).RemoveFromContainer();
									ship.map.AddChild(CrewmenManager.getCrewmanByIndex(i));
									CrewmenManager.getCrewmanByIndex(i).stopAll();
									CrewmenManager.getCrewmanByIndex(i).clearPath();
									CrewmenManager.getCrewmanByIndex(i).clearUsing();
									CrewmenManager.getCrewmanByIndex(i).clearAI();
								}
							}
							
							loadSpacePhase = true;
							
							for(int i = 0; i < level.area.AtlasesLoaded.Count; i++)
							{
								AtlasLoader.RemoveAnAtlas(level.area.AtlasesLoaded[i]);
							}
							
							LoadSpaceAtlases();
							
							return;
						}
					}
				}
			}
			
			// Manager updates pause while trading or talking. NPCs, coins and items keep updating,
			// and resource nodes and special tiles pause too.
			if(!PUtrade.active() && !CommunicationsScreen.active())
			{
				if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 0 && landed)
				{
					if(mover > 0)
					{
						CrewmenManager.getCrewmanByIndex(0).isVisible = false;
						mover = 0;
						
						return;
					}
					
					// In the level-0 tutorial, once the last two crewmen are both aboard and no
					// takeoff is pending, the tutorial moves to level 1 and takeoff is triggered
					// remotely.
					if(TutorialManager.TutorialLevel() < 1 && CrewmenManager.getCrewmanByIndex (CrewmenManager.getAllCrewmen().Count-1).container == ship.map && CrewmenManager.getCrewmanByIndex (CrewmenManager.getAllCrewmen().Count-2).container == ship.map && !PlanetUI.takeOff())
					{
						TutorialManager.UpdateTutorialLevel(1);
						PlanetUI.remoteTakeoff();
					}
				}

				CrewmenManager.update();
				PlanetEnemyManager.update(level.area.map);
				ShipManager.update();
			}
			level.updateNPCS();
			level.updateCoinsandItems();
			if(!PUtrade.active()  && !CommunicationsScreen.active())
			{
				level.updateResourceNodes();
				level.updateSpecialtiles();
			}
			SpecialFX.updater();
			
			handleLandings();
			
			// Takeoff only runs once landed. A new request is picked up from PlanetUI: crew are
			// told they are leaving, the level rattles at 50, and landspeed is reset to 0 so the
			// ascent starts from rest. Launch dust is one puff per 8 units of width.
			if(takeOff && landed)
			{
				handleTakeoff();
			}
			else
			{
				if(!takeOff)
				{
					if(PlanetUI.takeOff())
					{
						CrewmenManager.leavingPlanet();
						takeOff = true;
						level.setAndRattleLevel(50);
						
						landspeed = 0;
						
						for(int i = 0; i < ship.width/8; i++)
						{
							Vector2 v = new Vector2(ship.ADJboundingBox().x + ship.width/2 + Random.Range(-ship.width/2, ship.width/2), level.area.dropPoint.y);
							float distance = 16;
							if(v.x < ship.ADJboundingBox().x+ship.width/2)
							{
								distance = -16;
							}
							
							SpecialFX.generateSmokePuff(v, new Vector2(v.x+distance, v.y), landspeed/2, level.area.map, 0, 0, null);
						}
					}
				}
			}
			
			if(level.isBeingRattled)
			{
				level.rattleLevel();
			}
			
			// Checked last each tick, after crew updates may have reassigned crewmen.
			handleDeaths();
			
			level.movedTheCamera = false;
		}		
	}
    
	/// <summary>
	/// Per-frame entry registered by the constructor. With atlases loaded it updates the UI and
	/// hover info when not taking off. Space toggles the tactical pause. F toggles fast forward
	/// after tutorial level 1. UpdateMethod then runs updateAmt times.
	/// </summary>
	public void update()
	{
	    if(AtlasLoader.LoadedAllAtlases)
	    {
	       if(!takeOff)
    		{
    			PlanetUI.updateUI();
    			
    			HoverInfoManager.update();
    		}

			if(Input.GetKeyUp (KeyCode.Space))
			{
				if(!PauseManager.tacticalPause)
				{
					PauseManager.tacticalPause = true;
				}
				else
				{
					PauseManager.tacticalPause = false;
				}
			}
			
			if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 1)
			{
			    if(Input.GetKeyUp(KeyCode.F))
				{
					PUFastForward.HitIt();
				}
			}
	    }
    		
		// With updateAmt 2, UpdateMethod runs twice and left falls to 0, so updateAmt becomes 1.
		// HandleSpeedCheck then picks 1 or 2 for the next frame.
		int left = updateAmt;
		
		for(int i = 0; i < updateAmt; i++)
		{
		    UpdateMethod();
		    left--;
		}
		
		updateAmt = left;
		
		if(updateAmt <= 0)
		{
		    updateAmt = 1;
		}
		
		HandleSpeedCheck();
	}
	/// <summary>
	/// Paused ticks are skipped. While not dead, any crewman on ship index 0 ends the check; with
	/// none, or an empty list, the crew is declared dead. A later left mouse release then clears
	/// the game and opens the game-over scene.
	/// </summary>
	public void handleDeaths()
	{
	    if(PauseManager.pause)
	    {
			return;
	    }
		
		if(!dead)
		{
			for(int i = 0; i < CrewmenManager.getAllCrewmen().Count; i++)
			{
				if(CrewmenManager.getCrewmanByIndex(i).getCurrentShipIndex() == 0)
				{
					return;
				}
			}
			dead = true;
			
			TextAlertManager.newHUDdetailstring("All crewmen have died");
		}
		else
		{
			if(UnityEngine.Input.GetMouseButtonUp(0))
			{
				GA.API.Design.NewEvent("dead - planet "+level.area.saveString, 1f);
				
				CrewmenManager.clearAll();
				level.RemoveAllChildren();
				level.area.map.clearAndCleanup();
				ShipManager.clearCurrentGame();
				
				RemoveAllChildren();
				
				RemoveListenForFixedUpdate();
				
				GameOverScreen gameover = new GameOverScreen(false, true);
				SceneManager.switchToNewScene(gameover);
				
				return;
			}
		}
	}
	
	/// <summary>
	/// Each tick the ship climbs by landspeed * 5, scaled, with landspeed growing 0.0002 per tick
	/// from 0. The camera is held on the drop point. Near the top the ship also drifts left. Above
	/// the final height the scene fades at 0.05 per tick, and at zero the space phase is set up.
	/// </summary>
	public void handleTakeoff()
	{
		if(landed)
		{
			HoverInfoManager.update();
			
			if(PlanetUI.inventoryUP())
			{
				PlanetUI.MinimizeInventory();
			}
		
			if(!stoppedMusic)
			{
				stoppedMusic = true;
				CRSoundManager.stopMusic();
				
				CRSoundManager.playSoundEffect("status_landfall");
				
				CRSoundManager.playSoundEffect("TakeOff_01");
			}
			level.MoveCamera(level.area.dropPoint);
			level.MoveCamera(level.area.dropPoint);
			level.centerCamera(level.area.dropPoint);
			ship.y += landspeed*5 * SettingsManager.modspeed * Time.deltaTime;
			landspeed += 0.0002f;
			
			// At tutorial level 1 the intro captain NPC fades out while crewman 0 fades in.
			if(TutorialManager.TutorialLevel() == 1)
			{
				if( CrewmenManager.getCrewmanByIndex (0).alpha < 1)
				{
					level.GetNPCById("introcapt").alpha -= 0.08f * SettingsManager.modspeed * Time.deltaTime;
					
					CrewmenManager.getCrewmanByIndex(0).alpha += 0.05f * SettingsManager.modspeed * Time.deltaTime;
				}
			}

			
			
			// Height/4 is added to a 0 to 99 roll and dust appears below 35, so launch dust stops
			// once the ship is 140 units up.
			float shipHeight = Mathf.Abs(ship.y - level.area.dropPoint.y);
			
			float roll = Random.Range(0,100);
				
			roll += shipHeight/4f;
				
			if(roll < 35)
			{
				Vector2 v = new Vector2(ship.ADJboundingBox().x + ship.width/2 + Random.Range(-ship.width/2, ship.width/2), level.area.dropPoint.y);
				float distance = 16;
				if(v.x < ship.ADJboundingBox().x+ship.width/2)
				{
					distance = -16;
				}
				SpecialFX.generateSmokePuff(v, new Vector2(v.x+distance, v.y), landspeed/2, level.area.map, 0, 0, null);
			}
			
			// The sideways drift starts once the ship is within two ship heights of a full screen
			// above the drop point. It adds a further 0.0004 per tick of speed.
			if(ship.y >= level.area.dropPoint.y+Futile.screen.height-ship.height*2)
			{
				ship.x -= landspeed * SettingsManager.modspeed * Time.deltaTime;
				landspeed += 0.0004f;
				
				if(!level.isBeingRattled)
				{
					if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8)
					{
						level.setAndRattleLevel(4);
					}
				}
			}
			else
			{
				// Below that point, the rattle strength falls as speed grows. Speed reaches 0.05
				// after 250 ticks and 0.1 after 500, so the rattle steps from 12 to 6 to 2.
				// Tutorials up to level 8 do not rattle.
				if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8)
				{
					if(!level.isBeingRattled)
					{
						if(landspeed < 0.05f)
						{
							level.setAndRattleLevel(12);
						}
						else if(landspeed <= 0.1f && landspeed >= 0.05f)
						{
							level.setAndRattleLevel(6);
						}
						else
						{
							level.setAndRattleLevel(2);
						}
					}
				}
			}
			
			// Once the ship passes half a screen plus its height, less 16, above the drop point,
			// the manager's alpha fades. At zero the area atlases are swapped for space atlases
			// and loadSpacePhase hands control to returnToSpace.
			if(ship.y > level.area.dropPoint.y+(Futile.screen.halfHeight)+ship.height-16)
			{
				alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
				if(alpha <= 0)
				{
					loadSpacePhase = true;
					
					for(int i = 0; i < level.area.AtlasesLoaded.Count; i++)
					{
						AtlasLoader.RemoveAnAtlas(level.area.AtlasesLoaded[i]);
					}
					
					LoadSpaceAtlases();
					
					return;
				}
				
			}
		}
	}
}
