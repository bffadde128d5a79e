/*
 * A single Futile container that owns the main ship screen, four panels that slide on and off
 * screen (inventory from below, starmap from above, star system from the left, crew from the
 * right), a dimming sprite, a status overlay and the event popup. Each frame, update(c) reads
 * flags set by buttons, panels and static managers. It runs the sub-screens, combat and loot
 * hand-off, then moves panels through updateTransfers. The go* methods only raise request flags. A
 * slide method then runs once per frame until its panel reaches its target, and only then are the
 * in* flags, softPause and the dim alpha switched over. The constructor must run before any static
 * member is used, because those members go through the stored instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager : FContainer {
	/// <summary>
	/// Holds the most recently constructed manager. Static helpers such as getPodCount and hideUI
	/// dereference it, so they throw a NullReferenceException if no manager has been built.
	/// </summary>
	private static UIManager instance = null;
	private mainUI mainui;
	private IUI inventoryUI;
	private STUI starmapUI;
	private SSUI starsystemUI;
	private CUI crewUI;
	private StatusOverlay overlay;
	/// <summary>
	/// Replaced with a new StarmapManager each time a UIManager is constructed.
	/// </summary>
	public static StarmapManager starmapManager;
	public static bool highlightShipButton = false;

	/// <summary>
	/// These request flags are consumed by updateTransfers. A request stays set across frames until
	/// its slide finishes or the request is dropped.
	/// </summary>
	private bool goToInventory = false;
	private bool goToStarmap = false;
	private bool goToStarSystemScreen = false;
	private bool goToCrewScreen = false;

	/// <summary>
	/// While true, updateTransfers slides out whichever panel is open, one step per frame. The
	/// slide method clears it on arrival.
	/// </summary>
	private bool returnToMain = false;
	/// <summary>
	/// True only while a panel is mid-slide. It is set on the first frame of a slide so the sound
	/// plays once, and it makes the go* methods refuse new requests.
	/// </summary>
	private bool isTransfering = false; 
	
	/// <summary>
	/// Set only when a slide has fully finished. inMain is true exactly when no slide-in panel is
	/// fully shown.
	/// </summary>
	public bool inInventory = false;
	public bool inCrewScreen = false;
	public bool inStarmap = false;
	public bool inStarSystemScreen = false;
	public bool inMain = true;
	/// <summary>
	/// The dim layer sits at sortZ 6, above the main UI (5) and below the panels (10). It is raised
	/// to 0.9 alpha while a panel or the event popup is up.
	/// </summary>
	private FSprite black;
	/// <summary>
	/// Each frame a sliding panel moves transferSpeed × SettingsManager.modspeed × Time.deltaTime
	/// units. The value doubles to 40 on screens wider than 1024.
	/// </summary>
	private float transferSpeed = 20;

	/// <summary>
	/// Latched true in update when the inventory asks for a station placement. clearStationToAdd
	/// resets it.
	/// </summary>
	public bool placeAstation = false;
	private PUevent eventGUI;
	private bool displayPoweredDown = false;
	/// <summary>
	/// Backdrop sprite for the star system the ship has arrived at. update creates it, fades it and
	/// slides it in, and destroys it when it fades out.
	/// </summary>
	private CRobject planetImage;
	
	/// <summary>
	/// Any previous manager is pulled out of the display tree before this one takes its place. Each
	/// panel starts fully off screen, half its size past one edge (for example inventory y =
	/// -halfHeight - height/2). These exact positions are also the stop points that the slide-out
	/// methods clamp to.
	/// </summary>
	public UIManager () {
		if(instance != null){
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
		}
		highlightShipButton = false;
		instance = this;
		
		
		starmapManager = new StarmapManager();
		
		if(Futile.screen.width > 1024){
			transferSpeed = 40;	
		}
		
		// Without this, the sortZ values assigned below would not decide draw order among the
		// children.
		shouldSortByZ = true;
		
		black = new FSprite("Atlases/blackScreen1080");
		AddChild(black);
		black.sortZ = 6f;
		black.scale = 2;
		black.alpha = 0;
		
		mainui = new mainUI();
		AddChild(mainui);
		mainui.sortZ =5;
		
		inventoryUI = new IUI();
		inventoryUI.y = -Futile.screen.halfHeight - inventoryUI.height/2;
		AddChild(inventoryUI);
		inventoryUI.sortZ = 10;
		
		starmapUI = new STUI();
		starmapUI.y = Futile.screen.halfHeight + starmapUI.height/2;
		AddChild(starmapUI);
		starmapUI.sortZ = 10;
		
		starsystemUI = new SSUI();
		starsystemUI.x = -Futile.screen.halfWidth - starsystemUI.width/2;
		AddChild(starsystemUI);
		starsystemUI.sortZ = 10;
		
		crewUI = new CUI();
		AddChild(crewUI);
		crewUI.x = Futile.screen.halfWidth + crewUI.width/2;
		crewUI.sortZ = 10;
		
		// The popup comes from EventsManager, starts hidden and uses sortZ 11, so it draws above
		// the panels.
		EventsManager.setupEventPopUp();
		eventGUI = EventsManager.getEventPopUp();
		AddChild(eventGUI);
		eventGUI.isVisible = false;
		eventGUI.sortZ = 11;

		// Moves the starmap's main view into the main screen's scanner at its scanspot, so a
		// starmap view appears on the main screen while the starmap panel itself is off screen.
		mainui.GetScanner().AddChild(starmapUI.GetMainView());
		starmapUI.GetMainView().SetPosition(mainui.GetScanner().scanspot);
	}
	
	public void RemoveAPod(){
		inventoryUI.REmovePod();
	}
	public bool IsHoveringMinimap(){
		return mainui.IsHoveringMinimap();
	}
	public STUI GetStarmap(){
		return starmapUI;
	}
	public void FlashCrewFile(){	
		mainui.FlashCrewFile();
	}
	public void SetMapPosition(Vector2 v){
		starmapUI.setStarmapPos(v);
	}
	public static UIManager GetInstance(){
		return instance;
	}
	/// <summary>
	/// Static shortcut through the stored instance; it needs a constructed manager.
	/// </summary>
	public static int getPodCount(){
		return instance.inventoryUI.cargoHold.getPodCount();	
	}
	public static void deletePodAtIndex(int i){
		instance.inventoryUI.removePod(i);	
	}
	
	public void goToSave(){
		mainui.getButtons().pleaseSave = true;	
	}

	public mainUI GetMain(){
		return mainui;
	}
	public bool InventoryHoldingItem(){
		return inventoryUI.HOldingItem();	
	}
	public bool CrewScreenHoldingItem(){
		return crewUI.IsHoldingItem();	
	}
	public void initialMapPos(){
		starmapUI.initialMapPos();	
	}
	public void powerDown(){
		
	}
	
	public void clearCaptainsInventory(){
		inventoryUI.clearCaptainsInventory();	
	}
	public List<CRInventoryItem> getCaptainsItems(){
		return inventoryUI.getCaptainsItems();	
	}
	/// <summary>
	/// The popup is rebuilt instead of reused. Its position, parent container and sortZ are saved,
	/// the old popup is destroyed, and a new PUevent is placed in the same spot and loaded with
	/// EventsManager's current event. The game is then soft-paused and the screen dimmed.
	/// handleEvents calls this when PUevent.pleaseDispay is set.
	/// </summary>
	public void displayEventGUI(){
		Vector2 oldPOS = eventGUI.GetPosition();
		FContainer oldContainer = eventGUI.container;
		float z = eventGUI.sortZ;
		
		eventGUI.RemoveAllChildren();
		eventGUI.RemoveFromContainer();
		eventGUI = new PUevent();
		
		eventGUI.x = oldPOS.x;
		eventGUI.y = oldPOS.y;
		oldContainer.AddChild(eventGUI);
		eventGUI.sortZ = z;
		
		eventGUI.setupNewEvent( EventsManager.getEvent() );
		eventGUI.isVisible = true;
		PauseManager.softPause = true;
		black.alpha = .9f;
	}
	
	/// <summary>
	/// Rebuilds the popup the same way but shows the given event. It also registers e with
	/// EventsManager, but only when no event is current, so an existing event stays current.
	/// </summary>
	public void displayEventGUIManual(CRevent e){
		Vector2 oldPOS = eventGUI.GetPosition();
		FContainer oldContainer =eventGUI.container;
		float z = eventGUI.sortZ; 
		
		eventGUI.RemoveAllChildren();
		eventGUI.RemoveFromContainer();
		eventGUI = new PUevent();
		
		eventGUI.x = oldPOS.x;
		eventGUI.y = oldPOS.y;
		oldContainer.AddChild(eventGUI);
		eventGUI.sortZ = z;
		
		eventGUI.setupNewEvent( e );
		eventGUI.isVisible = true;
		PauseManager.softPause = true;
		black.alpha = .9f;
		
		if(!EventsManager.hasEvent()){
			EventsManager.setEvent(e);	
		}
	}
	
	public void redShipScreen(){
		mainui.redShipButton();	
	}

	public bool eventGuiIsActive(){
		return eventGUI.isActive();	
	}
	/// <summary>
	/// Undoes what displayEventGUI set: hides the popup, clears softPause and sets the dim alpha
	/// back to 0.
	/// </summary>
	public void hideEventGUI(){
		eventGUI.hide();
		eventGUI.isVisible = false;
		PauseManager.softPause = false;
		black.alpha = 0;
	}
	
	/// <summary>
	/// Returns an empty string until the starmap reports arrival; after that it returns the current
	/// system's name.
	/// </summary>
	public string getCurrentPlanet(){
		string str = string.Empty;
		if(starmapUI.arrivedAtSystem()){ str += starmapUI.getCurrentSystem().name;}
		return str;
	}
	public Vector2 getStarmapPos(){
		return starmapUI.getStarmapPOS();	
	}
	/// <summary>
	/// showAllafterPlacingStations sets both of these back to visible, whatever their state was
	/// before.
	/// </summary>
	public void hideAllForPlacingStations(){
		inventoryUI.isVisible = false;
		black.isVisible = false;
	}
	public void showAllafterPlacingStations(){
		inventoryUI.isVisible = true;
		black.isVisible = true;
	}
	public List<CRInventoryItem> getallInveotryItems(){
		return inventoryUI.getAllItems();	
	}
	public void additemToCaptainsCargo(CRInventoryItem item){
		inventoryUI.addItemToCaptainsInventory(item);	
	}
	public void addItemToInventory(CRInventoryItem item){
		inventoryUI.addItemToInventory(item);	
	}
	/// <summary>
	/// didIt is passed on to the inventory so it knows whether the install succeeded.
	/// </summary>
	public void clearStationToAdd(bool didIt){
		placeAstation = false;
		inventoryUI.finishedInstallingItem(didIt);
	}
	
	/// <summary>
	/// The overlay colour is chosen only while off the main screen. In combat it is red while the
	/// enemy is hostile and has not won, otherwise yellow. Outside combat it is white while an
	/// event is pending. In any other case the existing overlay is left as it is. A new overlay is
	/// built only when the colour changes. For example, when HasVictory turns true during hostile
	/// combat, the red overlay is destroyed and a yellow one is created. On the main screen a
	/// visible overlay is destroyed.
	/// </summary>
	public void updateOverlay(){
		if(!inMain){
			if(overlay != null && overlay.isVisible){
				overlay.update();	
			}
			if(CombatManager.inCombat){
				if(EnemyShipManager.isHostile && !EnemyShipManager.HasVictory()){
					if(overlay == null || overlay.currentColor != "red"){
						if(overlay!=null){overlay.RemoveAllChildren(); overlay.RemoveFromContainer(); overlay = null;}
						overlay = new StatusOverlay("red");
						AddChild(overlay);
						overlay.sortZ = 11;
					}
				}else{
					if(overlay == null || overlay.currentColor != "yellow"){
						if(overlay!=null){overlay.RemoveAllChildren(); overlay.RemoveFromContainer(); overlay = null;}
						overlay = new StatusOverlay("yellow");
						AddChild(overlay);
						overlay.sortZ = 11;
						}
				}
			}
			else if(EventsManager.hasEvent()){
				if(overlay ==null || overlay.currentColor != "white"){
					if(overlay!=null){overlay.RemoveAllChildren(); overlay.RemoveFromContainer(); overlay = null;}
						overlay = new StatusOverlay("white");
						AddChild(overlay);
						overlay.sortZ = 11;
				}
			}
		}
		else{
			if(overlay!=null && overlay.isVisible){
				overlay.RemoveAllChildren(); overlay.RemoveFromContainer(); overlay = null;
			}
		}
	}
	
	public bool pleasesave(){
		return mainui.getButtons().pleaseSave;
	}
	public void clearPleaseSave(){
		mainui.getButtons().pleaseSave = false;	
	}
	public bool ArrivedAtSystem(){
		return starmapUI.arrivedAtSystem();	
	}
	/// <summary>
	/// The per-frame driver. c is the outer container that receives the sun container, the planet
	/// image and the quest log. The order matters: polling and combat run before updateTransfers,
	/// panel updates run after it, and event popup handling runs last.
	/// </summary>
	public new void update(FContainer c){
		if(PUquestlog.Active()){
			PUquestlog.UpdateMenu();
		}
		updateOverlay();

		// Runs on each frame until the starmap reports its stars were added. It adds the sun
		// container to c at sortZ 3, and adds each system's background star hidden (alpha 0) at a
		// quarter of the screen height.
		if(!starmapUI.addedStarsToMap()){
			starmapUI.checkDidAdd();
			FContainer starContainer = starmapUI.getSunContainer();
			starContainer.sortZ = 3;
			c.AddChild(starContainer);
			foreach(CRStarSystem sys in starmapUI.getAllStars()){
				if(sys.bgstar != null){
					sys.bgstar.alpha = 0;
					starContainer.AddChild(sys.bgstar);
					sys.bgstar.y = Futile.screen.height/4;
					sys.bgstar.sortZ = 3;
				}
			}
			starmapUI.initialMapPos();
	
		}


		if(YesNoPrompt.active()){ YesNoPrompt.update(); }
		if(ObjectiveWindow.active()){	ObjectiveWindow.update();	}
			
		// The display request is consumed here. The menu is added at sortZ 100, above every other
		// layer, and the game is soft-paused.
		if(ShipMenu.pleaseDisplay){
			ShipMenu.pleaseDisplay = false;
			ShipMenu.display();
			FContainer sc = ShipMenu.getShipMenu();
			AddChild(sc);
			sc.sortZ = 100;
			PauseManager.softPause = true;
		}
		if(inStarSystemScreen && BackButton.goToMain){
			BackButton.goToMain = false;
			goToMainScreen();
		}
		if(ShipMenu.active()){
			
			// A reset rebuilds the menu inside its current parent and keeps sell mode. The intro
			// is skipped for the rebuilt menu.
			if(ShipMenu.pleaseReset){
				
				bool selling = ShipMenu.inSellMode();
				FContainer c1 = ShipMenu.getShipMenu().container;
				ShipMenu.display();
				c1.AddChild( ShipMenu.getShipMenu()  );
				ShipMenu.getShipMenu().sortZ = 100;
				
				ShipMenu.pleaseReset = false;
				ShipMenu.skipIntro = true;
				
				if(selling){
					ShipMenu.showSell();
				}
			}
			
			ShipMenu.update();
			
			if(ShipMenu.pleaseSortAllCrewmen){
				ShipMenu.sortEntriesToShips();
				ShipMenu.pleaseSortAllCrewmen = false;
				
				// While tactically paused, each crewman's desired y is lowered by 3, then gravity,
				// map collision against its current ship and position snapping are applied ten
				// times.
				if(PauseManager.tacticalPause){
					foreach (Crewmen toy in CrewmenManager.getAllCrewmen()){
						toy.desiredPosition.y -= 3;
						for(int i=0; i<10; i++){
						toy.Gravity();
						 ShipManager.getShipByIndex(toy.getCurrentShipIndex()).checkAndResolveMapCollision(toy);
						toy.SetAtDesiredPosition();
						}
					}
				}
				
				// If ship 0's map is not the container of the first crewman, all ships are hidden
				// and that crewman's ship is moved to index 0. Index 99 is written to the main UI;
				// the ship-switch block below treats 99 as a switch without a slide direction. The
				// menu is then reset on a later frame.
				Crewmen firstCrewman = CrewmenManager.getCrewmanByIndex(0);
				if(ShipManager.getShipByIndex(0).map != firstCrewman.container){
					foreach(Ship sss in ShipManager.getAllShips()){ sss.isVisible = false;}
					ShipManager.ReorderShip( ShipManager.getShipByIndex(firstCrewman.getCurrentShipIndex() ) ,0);
					mainui.setCurrentShipIndex(99);
					ShipMenu.pleaseReset = true;
				}
			}

			if(BackButton.goToMain){
				BackButton.goToMain = false;
				ShipMenu.hide();	
			}
		}
		
		if(CommunicationsScreen.active()){
			CommunicationsScreen.update();	
		}
		
		// An enemy event that is pending outside combat starts combat, using the event's level or
		// items and its hostility.
		if(!CombatManager.inCombat && EventsManager.hasEvent() &&EventsManager.getEvent().isEnemyEvent() ){
			CombatManager.beginCombat( EventsManager.getEvent().itemsOrLevelToGenerate, EventsManager.getEvent().isHostile );
		}

		if(CombatManager.inCombat){
			CombatManager.updateCombat();
			// 999 means no pending ship switch. Any other index is passed to the main UI, and then
			// the sentinel is restored.
			if(CombatManager.newIndex != 999){ mainui.setCurrentShipIndex(CombatManager.newIndex);  CombatManager.newIndex = 999;}
		}
		// The loot is cleared after it is copied into the inventory, so it is not added again on
		// the next frame.
		if(CombatManager.hasItemsPickedUp){
			foreach(CRInventoryItem item in CombatManager.getLoot()){
				inventoryUI.addItemToInventory(item);	
			}
			CombatManager.clearLoot();
		}
		
		updateTransfers();
		// The flag is consumed so the gun display is refreshed once per removal.
		if(ShipManager.getCurrentlyVisibleShip().removedAGun){
			ShipManager.getCurrentlyVisibleShip().removedAGun = false;
			mainui.updateGUns( ShipManager.getCurrentlyVisibleShip() );
		}
		if(inMain){
			if(PUquestlog.pleaseDisplay){
				PUquestlog.pleaseDisplay = false;
				PUquestlog.Display(c);	
			}
			if(highlightShipButton){
				highlightShipButton = false;
				redShipScreen();	
			}
			
			if(ShipManager.hasItem()){
				List<CRInventoryItem> iItem = ShipManager.takeItems();
				for(int i=0; i< iItem.Count; i++){
						addItemToInventory(iItem[i]);
				}
			}
			
			mainui.updateShipData( ShipManager.getCurrentlyVisibleShip() ,false);
			// At most one of these button requests is handled per frame, checked in the order
			// cargo, crew, starmap. The others stay set for later frames. The crew request sets
			// goToCrewScreen directly, without the checks that goCrewScreen applies.
			if(mainui.getButtons().pleaseCargo){
				mainui.getButtons().pleaseCargo = false;
				goToInventoryScreen();
			}
			else if(mainui.getButtons().pleaseCrew){
				mainui.getButtons().pleaseCrew = false;
				goToCrewScreen = true;
			}
			else if (mainui.getButtons().pleaseStarmap){
				mainui.getButtons().pleaseStarmap= false;
				goToStarmapScreen();
			}
			// The main UI's index can step one past either end, and it wraps. With 3 ships and
			// current index 2, a new index of 3 becomes 0 and slides right; a new index of -1
			// becomes 2 and slides left. With no ships, max-1 is -1 and is clamped to 0. The
			// sentinel 99 wraps to 0 with both directions cleared.
			if(mainui.getCurrentShipIndex() != ShipManager.getCurrentIndex() ){
				CrewmenManager.currentToggle = 999;
				int newIndex = mainui.getCurrentShipIndex();
				int max = ShipManager.getAllShips().Count;
				bool goingRight = false;
				bool goingLeft = false;
				if(newIndex > ShipManager.getCurrentIndex()){ goingRight = true;}
				if(newIndex < ShipManager.getCurrentIndex()){ goingLeft = true;}
				if(newIndex >=max){ newIndex =0; goingRight = true; goingLeft = false; }
				else if(newIndex < 0){ newIndex = max-1; goingRight = false; goingLeft = goingLeft = true; 
					if(newIndex < 0){
						newIndex = 0;	
					}
				}
				if(mainui.getCurrentShipIndex() == 99 ){ goingRight = false; goingLeft = false; }
				mainui.setCurrentShipIndex(newIndex);
				
				ShipManager.changeCurrentShip(newIndex,goingRight,goingLeft);
			}
			// The solar system panel is maximized on arrival and minimized whenever the ship is
			// not at a system.
			if(starmapUI.arrivedAtSystem() && mainui.getPUsolarSystem().isMinimized){
				mainui.getPUsolarSystem().maximize();
			}
			else if(!mainui.getPUsolarSystem().isMinimized && !starmapUI.arrivedAtSystem()){
				mainui.getPUsolarSystem().minimize();
			}
			
			if(mainui.getPUsolarSystem().pleaseGooToSolarSystem){
				mainui.getPUsolarSystem().pleaseGooToSolarSystem = false;
				goToStarSystemScreen = true;
			}
			
			if(starmapUI.arrivedAtSystem()){
				HoverInfoManager.checkIfHovering( mainui.getPUsolarSystem() );
			}
		}
		else{
			mainui.inactiveScreenUpdateShipData();
		}
		
		//crewscreen
		if(inCrewScreen){
			// An empty crew sends the crew screen back to the main screen instead of updating it.
			if(CrewmenManager.getAllCrewmen().Count <= 0){
				returnToMain = true;	
			}
			else{ crewUI.update();}
		}
		
		//inventory
		if(IUI.inventoryChanged){
			IUI.inventoryChanged = false;	
		}
		if(starmapUI.arrivedAtSystem()){
			// The planet fades in by 0.006 × modspeed × deltaTime per frame. With modspeed 1,
			// going from 0 to 1 takes about 167 seconds.
			if(planetImage != null && planetImage.alpha < 1){
				planetImage.alpha += 0.006f*SettingsManager.modspeed*Time.deltaTime;
			}
			if(planetImage != null && planetImage.y < -Futile.screen.halfHeight + planetImage.height/2 && planetImage.x < 0 && planetImage.y > -Futile.screen.halfHeight+planetImage.height/2){
				planetImage.y = -Futile.screen.halfHeight+planetImage.height/2;	
			}
			// The planet slides in from the left at two screen widths per second, times deltaTime,
			// and is clamped at x = 0.
			if(planetImage != null && planetImage.x < 0){
				float speed = Futile.screen.width*2;
				planetImage.x += speed*Time.deltaTime;
				if(planetImage.x > 0){
					planetImage.x =0;	
				}
			}
			
				// This runs on each frame after arrival while the star system screen has no planet
				// data. It marks the game as at a planet, makes a temporary save and selects save
				// slot 4, and shows a welcome alert unless a NoWelcome suppression is set, which
				// is consumed instead. It loads the system into the star system screen and
				// replaces the planet image with a new one placed just off the left edge at alpha
				// 0.
				if(!starsystemUI.alreadyHasPlanetData()){
					StarmapManager.atPlanet = true;
					SaveDataManager.tempSaveGame(this);
					SaveDataManager.aSaveFileWasSelected(4);
					if(!TextAlertManager.haveSingleStringAlert()){
						if(!starmapUI.NoWelcome()){
							TextAlertManager.newSingleStringAlert("Arrived at "+ starmapUI.getCurrentSystem().name+".");
						}
						else{
							starmapUI.ClearNoWelcome();
						}
					}
				 	starsystemUI.getCurrentStarSystem( starmapUI.getCurrentSystem().getSSUIStarSystem() );
				 	if(planetImage != null){planetImage.RemoveAllChildren(); planetImage.RemoveFromContainer(); planetImage = null;}
				 	planetImage = new CRobject();
				 	planetImage.setSprite( starmapUI.getCurrentSystem().worldString );
				 	planetImage.y = -Futile.screen.halfHeight+planetImage.height/2;
				 	planetImage.x = -Futile.screen.halfWidth - planetImage.width/2;
				 	planetImage.alpha = 0;
				 	planetImage.sortZ = 5;
				 	c.AddChild(planetImage);
				}
			
		}
		else{
			// Away from a system, the planet data is cleared. The image fades at 0.015 × modspeed
			// × deltaTime per frame (about 67 seconds from 1 with modspeed 1) and is destroyed
			// once its alpha reaches 0.
			if(starsystemUI.alreadyHasPlanetData()){
				starsystemUI.clearSystemData();	
			}
			if(planetImage != null){
				planetImage.alpha -= 0.015f*SettingsManager.modspeed*Time.deltaTime;
				if(planetImage.alpha <= 0){
				planetImage.RemoveAllChildren(); planetImage.RemoveFromContainer(); planetImage = null;}	
			}
		}
		// Travelling fades and removes the planet image in the same way, even while the arrival
		// branch is still running.
		if(STUI.isTraveling() && planetImage!=null ){
			planetImage.alpha -= 0.015f*SettingsManager.modspeed*Time.deltaTime;
			if(planetImage.alpha <= 0){
				planetImage.RemoveAllChildren(); planetImage.RemoveFromContainer(); planetImage = null;}	
		}
		
		if(inventoryUI.pleasePlaceStation && !placeAstation){ placeAstation = true; }
		
		if(inInventory){
			inventoryUI.update();	
		
			// Healing is applied to the visible ship and capped at armorOrig. For example, armor
			// 80, armorOrig 100 and healAmount 30 give 110, which is clamped to 100.
			if(inventoryUI.healAmount > 0){
				ShipManager.getCurrentlyVisibleShip().armor += inventoryUI.healAmount;
				inventoryUI.healAmount = 0;
				if(ShipManager.getCurrentlyVisibleShip().armor > ShipManager.getCurrentlyVisibleShip().armorOrig){
					ShipManager.getCurrentlyVisibleShip().armor = ShipManager.getCurrentlyVisibleShip().armorOrig;	
				}
			}
		}
		
		if(inStarSystemScreen){
			starsystemUI.update();
		}
		
		if(inStarmap){
			
			// The special-effects layer is hidden while the starmap is shown. pullUpStarmap makes
			// it visible again.
			if(SpecialFX.getSpecialEffectLayerAsFContainer().isVisible){
				SpecialFX.getSpecialEffectLayerAsFContainer().isVisible = false;	
			}
			starmapUI.update();
		}
		else{
			starmapUI.MimizedUpdate();	
		}
		
		if(inventoryUI.equippedNewGun){
			inventoryUI.equippedNewGun = false;
		}
		
		handleEvents();
	}
	public bool FileIsTyping(){
		return crewUI.IsTyping();	
	}
	/// <summary>
	/// Appends a new Trenzelore system to the list that getAllStars returns, makes it the starmap's
	/// current system and loads its data into the star system screen.
	/// </summary>
	public void TutorialSetAtTrenzalore(){
		CRStarSystem trenz = new Trenzelore();
		getAllStars().Add(trenz);
		starmapUI.SetCurrentSystem(trenz);
		starsystemUI.getCurrentStarSystem(trenz.getSSUIStarSystem());	 	
	}
	private void handleEvents(){
		if(PUevent.pleaseDispay){
			PUevent.pleaseDispay = false;
			displayEventGUI();	
		}
		if(eventGuiIsActive()){
			handleEventGui();	
		}
	}
	public void loadRestockAndShopDataFromSave(){
		starmapUI.setFromRestockAndShopSaveData();
	}
	public List<CRStarSystem> getAllStars(){
		return starmapUI.getAllStars();
	}
	/// <summary>
	/// Items won from the event go to the inventory and the list is cleared, so they are added only
	/// once. A mouse release triggers at most one option, checked in the order 1, 2, 3. Once
	/// EventsManager no longer has an event, the popup is hidden.
	/// </summary>
	private void handleEventGui(){
		eventGUI.update();
		if(eventGUI.hasItem()){
			foreach(CRInventoryItem eventItem in eventGUI.itemsGot){
					addItemToInventory(eventItem);	
			}
			eventGUI.itemsGot.Clear();
			TextAlertManager.newSingleStringAlert("New items added to cargo");
		}
		if(Input.GetMouseButtonUp(0)){
			if(eventGUI.clickedOption1()){ 
				eventGUI.useOption(1);
			}
			else if(eventGUI.clickedOption2()){
				eventGUI.useOption(2);	
			}
			else if(eventGUI.clickedOption3()){
				eventGUI.useOption(3);	
			}
		}
		if(!EventsManager.hasEvent()){
			hideEventGUI();
		}
	}
	public void addItemToCaptainsInventory(CRInventoryItem item){
		inventoryUI.addItemToCaptainsInventory(item);
	}
	public Stations getStationToPlace(){
		Stations s = inventoryUI.stationToPlace[0];
		return s;
	}
	
	public void ManualLand(string str){
		starsystemUI.ManualLand(str);
	}
	public void land(){
		starsystemUI.land();	
	}

	
	/// <summary>
	/// During combat against a final enemy, a star system request is refused with an alert. On the
	/// main screen, each pending request calls its slide method once per frame until that method
	/// clears it. A starmap request is dropped if the starmap is hidden, and a crew request is
	/// dropped if there is no crew; both return early and skip the remaining checks for that frame.
	/// Off the main screen, new requests are discarded. A back press is ignored on the star system
	/// screen below tutorial level 8; otherwise it starts the return slide of the open panel.
	/// </summary>
	private void updateTransfers(){
		if(goToStarSystemScreen && CombatManager.inCombat && EnemyShipManager.IsFinal()){
			TextAlertManager.newSingleStringAlert("The enemy ship is preventing us from escaping!");
			goToStarSystemScreen = false;
			return; //hostiles around	
		}
		if(inMain){
			if(goToInventory && inMain){
				pullUpInventory();
			}
			if(goToStarSystemScreen && inMain){
					sendInStarsystem();
			}
			if(goToStarmap && inMain){
				if(!starmapUI.isVisible){
					goToStarmap = false;
					return;
				}
				SendDownStarmap();
			}
			if(goToCrewScreen && inMain){
				if(CrewmenManager.getAllCrewmen().Count <= 0){
					goToCrewScreen = false;
					return;
				}
				sendInCrewScreen();	
			}
			if(BackButton.goToMain){
				BackButton.goToMain = false;
			}
		}
		else{
			//if in dead-ish zone... kill the mains
			if(goToCrewScreen){
				goToCrewScreen = false;	
			}
			if(goToStarmap){
				goToStarmap = false;	
			}
			if(goToInventory){
				goToInventory = false;	
			}
			if(goToStarSystemScreen){
				goToStarSystemScreen = false;	
			}
			
			if(BackButton.goToMain){
				if(inStarSystemScreen && TutorialManager.TutorialLevel() < 8 ){
					BackButton.goToMain = false;
					return;	
				}
				
				BackButton.goToMain = false;
				returnToMain = true;
			}
			
			//false killers
			if(returnToMain){
				if(inInventory){
					sendDownInventory();	
				}
				else if(inStarmap){
					pullUpStarmap();	
				}
				else if(inStarSystemScreen){
					sendOutStarsystem();	
				}
				else if(inCrewScreen){
					sendOutCrewScreen();	
				}
			}
			
			if(goToStarmap){
				SendDownStarmap();	
			}
			if(goToInventory){
				goToInventory = false;	
			}
			if(goToStarSystemScreen){
				goToStarSystemScreen = false;	
			}
		}
	}
	/// <summary>
	/// Moves the starmap up each frame until it is fully above the screen. It then snaps it there,
	/// shows the effects layer again, unpauses, clears the dim and marks the main screen as active.
	/// </summary>
	private void pullUpStarmap(){
		if(!isTransfering){
			CRSoundManager.playSoundEffect("ui_down");
			isTransfering = true;	
		}
		starmapUI.y += transferSpeed*SettingsManager.modspeed*Time.deltaTime;
		if(starmapUI.y >= Futile.screen.halfHeight + starmapUI.height/2){
			SpecialFX.getSpecialEffectLayerAsFContainer().isVisible = true;
			PauseManager.softPause = false;
			isTransfering = false;
			inStarmap = false;
			inMain = true;
			returnToMain = false;
			starmapUI.y = Futile.screen.halfHeight + starmapUI.height/2;
			black.alpha = 0f;
			goToStarmap = false;
		}
	}
	public float getCurrentEngineSpeed(){
		return starmapUI.getEngineSpeed();
	}
	/// <summary>
	/// Aborts and clears the request when StarmapManager has no current planet. Otherwise it slides
	/// right slightly faster than the other panels and snaps at x = 0. For example, with
	/// transferSpeed 20 and modspeed × deltaTime of 1.5, it moves 30.15 units a frame.
	/// </summary>
	private void sendInStarsystem(){
		if(!isTransfering){ isTransfering = true; CRSoundManager.playSoundEffect("ui_up");}	
		if(StarmapManager.currentPlanet== string.Empty){
			isTransfering = false;
			goToStarSystemScreen = false;
			return;
		}
		if(!starmapUI.isVisible){starmapUI.isVisible = true;}
		starsystemUI.x += (transferSpeed + 0.1f)*SettingsManager.modspeed*Time.deltaTime;
		if(starsystemUI.x >= 0){
			PauseManager.softPause = true;
			isTransfering = false;
			inStarSystemScreen = true;
			inMain = false;
			starsystemUI.b.isVisible = true;
			returnToMain = false;
			black.alpha = 0.9f;
			goToStarSystemScreen = false;
			starsystemUI.x = 0;
		}
	}
	private void sendOutStarsystem(){
		if(!isTransfering){CRSoundManager.playSoundEffect("ui_down"); isTransfering = true;}
		starsystemUI.x -= transferSpeed*SettingsManager.modspeed*Time.deltaTime;
		
		if(starsystemUI.x <= -Futile.screen.halfWidth - starsystemUI.width/2){
			PauseManager.softPause = false;
			isTransfering = false;
			inStarSystemScreen = false;
			inMain = true;
			starsystemUI.b.isVisible = false;
			black.alpha = 0;
			returnToMain = false;
			starsystemUI.x = -Futile.screen.halfWidth - starsystemUI.width/2;
		}
	}
	
	/// <summary>
	/// Slides left and snaps at x = 0. The crew items are displayed only after the panel has fully
	/// arrived.
	/// </summary>
	private void sendInCrewScreen(){
		if(!isTransfering){ isTransfering = true; CRSoundManager.playSoundEffect("ui_up");}
		crewUI.x -= transferSpeed*SettingsManager.modspeed*Time.deltaTime;
		if(crewUI.x <= 0){
			PauseManager.softPause = true;
			isTransfering = false;
			inCrewScreen = true;
			inMain = false;
			returnToMain = false;
			black.alpha = 0.9f;
			goToCrewScreen = false;
			crewUI.x = 0;
			crewUI.displayItems();
		}
	}
	private void sendOutCrewScreen(){
		if(!isTransfering){CRSoundManager.playSoundEffect("ui_down");isTransfering = true;}
		crewUI.x+= transferSpeed*SettingsManager.modspeed*Time.deltaTime;
		if(crewUI.x >= Futile.screen.halfWidth + crewUI.width/2){
			PauseManager.softPause = false;
			isTransfering = false;
			inCrewScreen = false;
			inMain = true;
			black.alpha = 0;
			returnToMain = false;
			crewUI.x = Futile.screen.halfWidth + crewUI.width/2;
		}
	}
	/// <summary>
	/// Stricter than the inMain field: it also returns false while the ship menu, the
	/// communications screen or the event popup is active.
	/// </summary>
	public bool InMain(){
		if(inStarmap || inCrewScreen || inInventory || ShipMenu.active() || CommunicationsScreen.active() || inStarSystemScreen || PUevent.IsActive()){
			return false;	
		}
		return true;
	}
	
	/// <summary>
	/// On arrival the starmap snaps to y = 0, runs its intro and refreshes map positions. At
	/// tutorial level 2, before the tutorial is complete, it also shows a course hint.
	/// </summary>
	private void SendDownStarmap(){
		if(!isTransfering){ isTransfering = true; CRSoundManager.playSoundEffect("ui_up");}
		starmapUI.y-= transferSpeed*SettingsManager.modspeed*Time.deltaTime;
		if(starmapUI.y <= 0){
			PauseManager.softPause = true;
			
			isTransfering = false;
			inStarmap= true;
			starmapUI.runIntro();
			starmapUI.y = 0;
			black.alpha = .9f;
			inMain = false;
			goToStarmap = false;
			starmapUI.updateMapPositions();
			if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 2){
				TextAlertManager.newStarmapString("Sensors disabled. Set Course to Planet Trenzalore");
			}
		}
	}
	
	/// <summary>
	/// Items are snapped into place only once the inventory has fully arrived at y = 0.
	/// </summary>
	private void pullUpInventory(){
		if(!isTransfering){
			isTransfering = true;
			CRSoundManager.playSoundEffect("ui_up");
		}
		inventoryUI.y += transferSpeed*SettingsManager.modspeed*Time.deltaTime;
		if(inventoryUI.y >= 0){
			PauseManager.softPause = true;
			isTransfering = false;
			inInventory = true;
			goToInventory = false;
			inMain = false;
			inventoryUI.y = 0;
			black.alpha = 0.9f;
			inventoryUI.snapAllItems();	
		}
	}
	private void sendDownInventory(){
		if(!isTransfering){CRSoundManager.playSoundEffect("ui_down");isTransfering = true;}
		inventoryUI.y -=transferSpeed*SettingsManager.modspeed*Time.deltaTime;
		if(inventoryUI.y <= -Futile.screen.halfHeight - inventoryUI.height/2){
			PauseManager.softPause = false;
			isTransfering = false;
			inInventory = false;
			returnToMain = false;
			inMain = true;
			inventoryUI.y = -Futile.screen.halfHeight - inventoryUI.height/2;
			black.alpha = 0f;
		}
	}

	public void Tutorial2Hide(){
		starmapUI.isVisible = false;
	}

	/// <summary>
	/// Unlike the other go* methods, this one does not check the panel's visibility.
	/// updateTransfers drops the request later if the starmap is hidden.
	/// </summary>
	public void goToStarmapScreen(){
		if(!inStarmap && !inInventory && !isTransfering){
			goToStarmap = true;
		}
	}
	public void goToInventoryScreen(){
		if(!inventoryUI.isVisible){return;}
		if(!inInventory && !isTransfering && !inStarmap){
			goToInventory = true;
		}
	}
	public void goStarSystemScreen(){
		if(!starsystemUI.isVisible){return;}
		if(!inStarSystemScreen && !inInventory && !isTransfering && !inStarmap){
			goToStarSystemScreen = true;
		}	
	}
	public void goCrewScreen(){
		if(!crewUI.isVisible){return;}
		if(!inStarSystemScreen && !inInventory && !isTransfering && !inStarmap){
			goToCrewScreen= true;
		}	
	}	
	/// <summary>
	/// Ignored while a return is already pending, while a panel is sliding, and on the star system
	/// screen during an unfinished tutorial below level 8.
	/// </summary>
	public void goToMainScreen(){
		if(!returnToMain){
			if(inStarSystemScreen && !TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() < 8 ){
				return;	
			}
			if(inInventory || inStarmap || inStarSystemScreen || inCrewScreen){
				if(!isTransfering){
					returnToMain = true;
				}
			}
		}
	}
	

	/// <summary>
	/// Applies a visibility preset chosen by number. 0 hides everything. 1 to 4 keep a reduced main
	/// UI plus the starmap. 5 adds the star system and crew panels, and 6 to 11 add the inventory
	/// too. 7, 8 and 10 give the same visibility. 10 also whitens the cargo button and requests the
	/// star system screen. Any other number changes nothing.
	/// </summary>
	public static void hideUI(int i){
		//all
		if(i == 0){
			instance.mainui.isVisible = false;
			instance.starmapUI.isVisible = false;
			instance.inventoryUI.isVisible = false;
			instance.starsystemUI.isVisible = false;
			instance.crewUI.isVisible = false;	
		}
		//combat
		else if(i == 1){
			instance.mainui.isVisible = true;
			instance.mainui.onlyShowDetails();
			instance.starmapUI.isVisible = true;
			instance.inventoryUI.isVisible = false;
			instance.starsystemUI.isVisible = false;
			instance.crewUI.isVisible = false;
		}
		//post event
		else if(i == 2){
			instance.mainui.isVisible = true;
			instance.mainui.onlyShowButtons();
			instance.starmapUI.isVisible = true;
			instance.inventoryUI.isVisible = false;
			instance.starsystemUI.isVisible = false;
			instance.crewUI.isVisible = false;
		}
		//trans
		else if(i == 3){
			instance.mainui.isVisible = true;
			instance.mainui.onlyShowMinimap();
			instance.starmapUI.isVisible = true;
			instance.inventoryUI.isVisible = false;
			instance.starsystemUI.isVisible = false;
			instance.crewUI.isVisible = false;
			instance.mainui.getButtons().starmapButton.SetColors(Color.white,Color.white);
		}
		//combat with button bar;
		else if(i == 4){
			instance.mainui.isVisible = true;
			instance.mainui.onlyShowCombat();
			instance.starmapUI.isVisible = true;
			instance.inventoryUI.isVisible = false;
			instance.starsystemUI.isVisible = false;
			instance.crewUI.isVisible = false;	
		}
		// all purchasing, no inventory
		else if(i == 5){
			instance.mainui.isVisible = true;
			instance.mainui.showMostlyFullUI();
			instance.starmapUI.isVisible = true;
			instance.inventoryUI.isVisible = false;
			instance.starsystemUI.isVisible = true;
			instance.crewUI.isVisible = true;	
		}
		// all purchasing, no inventory, but inventory
		else if(i == 6){
			instance.mainui.isVisible = true;
			instance.mainui.showMostlyFullUI();
			instance.starmapUI.isVisible = true;
			instance.inventoryUI.isVisible = true;
			instance.starsystemUI.isVisible = true;
			instance.crewUI.isVisible = true;	
		}
		// trenz
		else if(i == 7){
			instance.mainui.isVisible = true;
			instance.mainui.showFullUI();
			instance.starmapUI.isVisible = true;
			instance.inventoryUI.isVisible = true;
			instance.starsystemUI.isVisible = true;
			instance.crewUI.isVisible = true;	
		}
		else if(i == 8){
			instance.mainui.isVisible = true;
			instance.mainui.showFullUI();
			instance.starmapUI.isVisible = true;
			instance.inventoryUI.isVisible = true;
			instance.starsystemUI.isVisible = true;
			instance.crewUI.isVisible = true;	
		}
		else if(i == 10){
			instance.mainui.isVisible = true;
			instance.mainui.showFullUI();
			instance.starmapUI.isVisible = true;
			instance.inventoryUI.isVisible = true;
			instance.starsystemUI.isVisible = true;
			instance.crewUI.isVisible = true;	
			instance.mainui.getButtons().cargoButton.SetColors(Color.white,Color.white);
			instance.goToStarSystemScreen = true;
		}
		else if(i == 11){
			instance.mainui.isVisible = true;
			instance.mainui.showFullUI2();
			instance.starmapUI.isVisible = true;
			instance.inventoryUI.isVisible = true;
			instance.starsystemUI.isVisible = true;
			instance.crewUI.isVisible = true;	
			instance.mainui.getButtons().cargoButton.SetColors(Color.white,Color.white);
		}
	}
}
