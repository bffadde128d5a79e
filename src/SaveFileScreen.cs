/*
 * Shows a save-slot picker with three file slots and an optional temporary-save slot, each drawn
 * as a faded container that brightens on hover, over a slowly drifting starfield. The constructor
 * builds the screen: createCrewmanButtons fills every slot with a placeholder, then ShowSaveLabels
 * replaces occupied slots with the saved captain and details. The update method then runs each
 * frame to handle hover, fading, the border wipe, Escape and mouse release. A click selects a slot
 * into selectedSave. The load and delete labels act on that selection: loading tears down the
 * current scene and starts play, while deleting goes through a yes/no prompt and then rebuilds
 * this screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SaveFileScreen : FContainer {

	/// <summary>
	/// One crewman per file slot: index 0 belongs to slot 1, index 1 to slot 2 and index 2 to slot
	/// 3. updateCrewman steps all three every frame.
	/// </summary>
	private Crewmen[] SaveFiles;
	private FLabel clear;
	private FLabel load;
	private FLabel returnLabel;
	private FWipeSprite boarder;
	/// <summary>
	/// Set when delete is clicked; while set, each update hands control to deleteAGame and skips
	/// the rest of its work.
	/// </summary>
	private bool pleaseDelete=false;
	/// <summary>
	/// Set while building when a slot is corrupted (its file is already cleared); the first update
	/// then leaves through Return.
	/// </summary>
	private bool cleared = false;
	private bool tempSaveLabel = false;
	/// <summary>
	/// True when opened over a running game; it decides whether leaving just unpauses or switches
	/// to the title scene, and whether a rebuild is parented or made the scene.
	/// </summary>
	private bool inGame = false;

	/// <summary>
	/// Raised by loadTheGame; it is lowered again only when that method itself switches to a new
	/// SpaceManager scene.
	/// </summary>
	public static bool pleaseInitializeNewGame = false;

	private FContainer save1container = new FContainer();
	private FContainer save2container = new FContainer();
	private FContainer save3container = new FContainer();
	private FContainer tempSaveContainer = new FContainer();

	/// <summary>
	/// 1 to 3 name the file slots, 4 names the temporary save, and 9999 means nothing is selected;
	/// the load label is shown only while this is not 9999.
	/// </summary>
	private int selectedSave = 9999;
	
	/// <summary>
	/// Background stars owned by this screen; moveStars replaces the ones that leave on the left
	/// and removes them from this list.
	/// </summary>
	private List<BGStar> stars = new List<BGStar>();

	/// <summary>
	/// Builds every visual in order. The slots are created before the load, delete and Return
	/// labels, and stars are sent to the back so they sit behind the UI.
	/// </summary>
	public SaveFileScreen(bool playingGame) : base() {
		inGame = playingGame;

		FLabel labee = new FLabel("emulogic32", "-LOAD SAVE DATA-");
		labee.y = 138;
		labee.scale = 0.5f;
		this.AddChild(labee);

		boarder = new FWipeSprite("whiteboarder");
		
		// The border starts fully wiped; update opens it from 0 toward 1 once the slot fade-ins
		// have finished.
		boarder.wipeTopAmount = 0f;
		boarder.wipeBottomAmount = 0;

		this.AddChild(boarder);
		
		// Placeholders must exist before ShowSaveLabels, which swaps them out for occupied slots.
		createCrewmanButtons();
		ShowSaveLabels();
		
		ListenForUpdate(update);
		
		load = new FLabel("emulogic", "load");
		load.scale = 0.5f;
		load.alignment = FLabelAlignment.Left;
		load.x = -180;
		load.y = -75;
		this.AddChild(load);
		load.isVisible = false;
		
		clear = new FLabel("emulogic", "delete");
		clear.scale = 0.5f;
		clear.alignment = FLabelAlignment.Left;
		clear.x = -180;
		// The delete label sits two text heights and 13 more units below load; with load.y of -75
		// and a text height of 10 it lands at -108.
		clear.y = load.y - clear.textRect.height * 2 - 13;		
		this.AddChild(clear);
		
		// This red lasts only until the first update, where CheckIfHover turns the label white or
		// lime.
		clear.color = Color.red;
		
		returnLabel = new FLabel("emulogic", "Return");
		returnLabel.scale = 0.5f;
		returnLabel.alignment = FLabelAlignment.Left;
		returnLabel.y = -(boarder.height/2) + 20;
		// Places Return near the border's bottom-right corner: 20 units above the bottom edge and
		// inset from the right edge by half its text width plus 10.
		returnLabel.x = (boarder.width/2) - (returnLabel.textRect.width/2) - 10;
		this.AddChild(returnLabel);

		float screenZero = -Futile.screen.halfWidth;
		// One star per four units of half screen width; for example, a half width of 480 gives 120
		// stars.
		for(int i=0;i<Futile.screen.halfWidth/4;i++){
			BGStar newStar = new BGStar();
			newStar.setupRandomStar();
			while(newStar.getSpriteString() == "stars_asteroid"){
				newStar.setupRandomStar();
			}
			stars.Add(newStar);
			newStar.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
			newStar.y=  UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
			this.AddChild(newStar);
			// Because sortZ is set to 1 just before the check, every star is moved to the back and
			// ends with sortZ -1.
			newStar.sortZ = 1;
			if(newStar.sortZ <= 1){
				newStar.MoveToBack();
				newStar.sortZ = -1;
			}
		}
		// Over a running game, a dim sprite is added at the very back, behind the stars, to shade
		// the scene underneath.
		if (playingGame) {
			FSprite dim = new FSprite ("Atlases/blackScreen1080");
			dim.scaleY = 1.5f;
			AddChild (dim);
			dim.MoveToBack ();
		}
	}
	
	
	/// <summary>
	/// Turns the label lime while the mouse is inside its click box and white otherwise. The hover
	/// sound plays only when the colour actually changes, so it fires once per entry rather than
	/// every frame.
	/// </summary>
	public void CheckIfHover(FLabel label){
		if(getClickBoxForLabel(label).Contains(GetLocalMousePosition())){
			if(label.color != HexToColor(DBlime())){
				label.color = HexToColor(DBlime());
				CRSoundManager.playSoundEffect("hoveroption");
			}		
		}
		else{
			if(label.color != Color.white){
				label.color = Color.white;
			}
		}
	}
	
	/// <summary>
	/// The box starts at the label's x, reaches 5 above and below its y, and allows 5 units per
	/// character; "load" gives a box 20 wide and 10 tall.
	/// </summary>
	public Rect getClickBoxForLabel(FLabel label){
		Rect bounceBox = new Rect(label.x,label.y-5,label.text.Length*5,10);
		return bounceBox;
	}
	
	/// <summary>
	/// Tears this screen down first. Over a running game it only unpauses; otherwise it builds a
	/// fresh title scene with its options menu attached and switches to that.
	/// </summary>
	public void returnButtonPressed(){
		removeSaveScreen ();
		if(inGame){
			PauseManager.pause = false;
		}else{
			TitleScreen title = new TitleScreen();
			// The new title screen is advanced 60 updates before its options are attached and the
			// scene is switched.
			for(int i=0;i<60;i++){
				title.update();
			}
			title.options = new NewLoadQuiteScreen();
			title.AddChild(title.options);
			title.options.title = title;
			SceneManager.switchToNewScene(title);
		}
	}

	/// <summary>
	/// The box is centred on the label's x and allows 20 units per character, 20 tall; "Return"
	/// gives 120 wide, spanning x-60 to x+60.
	/// </summary>
	Rect returnRect(){
		float width = returnLabel.text.Length*20;
		Rect returnRect = new Rect(returnLabel.x - width/2 , returnLabel.y - 10, width, 20);
		return returnRect;
	}


	
	public void update(){
		// Leaving from update, not from the constructor, so that the caller's switch to this
		// screen comes first and Return's scene is the one that stays.
		if(cleared){
			returnButtonPressed();
			return;
		}
		// The load label is visible only while a slot is selected; the checks on current
		// visibility keep the flag from being reset every frame.
		if (selectedSave != 9999 && load.isVisible == false) {
			load.isVisible = true;
		} else if(selectedSave == 9999 && load.isVisible == true){
			load.isVisible = false;
		}


		// Outside a game this screen is the scene and drives the frame limiter itself; in game,
		// that is left alone here.
		if(!inGame){
			FPSlocker.Update();
		}

		CheckIfHover (load);
		CheckIfHover (returnLabel);
		CheckIfHover (clear);

		moveStars();

		// The slot hover checks are skipped while the prompt is open. A hovered slot snaps to full
		// alpha with one sound, and an unhovered slot that is not selected returns to 0.3.
		if(!YesNoPrompt.active() && Save1Rect().Contains(GetLocalMousePosition())){
			if(save1container.alpha!=1){
				save1container.alpha=1f;
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}else if(selectedSave != 1 && save1container.alpha != 0.3f){
				save1container.alpha = 0.3f;
		}

		if(!YesNoPrompt.active() && Save2Rect().Contains(GetLocalMousePosition())){
			if(save2container.alpha!=1){
				save2container.alpha=1;
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}else if(selectedSave != 2 && save2container.alpha != 0.3f){
				save2container.alpha = 0.3f;
		}
		if(!YesNoPrompt.active() && Save3Rect().Contains(GetLocalMousePosition())){
			if(save3container.alpha!=1){
				save3container.alpha=1;
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}else if(selectedSave != 3 && save3container.alpha != 0.3f){
				save3container.alpha = 0.3f;
		}
		if (!YesNoPrompt.active () && GetTempSaveBoundingBox ().Contains (GetLocalMousePosition ())) {
			if (tempSaveContainer.alpha != 1) {
				tempSaveContainer.alpha = 1;
				CRSoundManager.playSoundEffect ("hoveroption");
			}
		}else if(selectedSave != 4 && tempSaveContainer.alpha != 0.3f){
				tempSaveContainer.alpha = 0.3f;
		}
		
		// While a delete is pending, the prompt takes over: the fades, Escape, clicks and crewman
		// updates below are all skipped.
		if(pleaseDelete){
			deleteAGame();
			return;
		}
		
		// At most one container fades in per frame, in slot order. A container below 0.3, which is
		// what a click's reset to 0 produces, climbs by 0.1·modspeed·deltaTime.
		if(save1container.alpha<0.3f){
			save1container.alpha+=0.1f*SettingsManager.modspeed*Time.deltaTime;
		}else if(save2container.alpha<0.3f){
			save2container.alpha+=0.1f*SettingsManager.modspeed*Time.deltaTime;
		}else if(save3container.alpha<0.3f){
			save3container.alpha+=0.1f*SettingsManager.modspeed*Time.deltaTime;
		}else if(tempSaveContainer.alpha<0.3f){
			tempSaveContainer.alpha+=0.1f*SettingsManager.modspeed*Time.deltaTime;
		}else{
			// The border opens only after all four containers reach 0.3, widening both wipes by
			// 0.05·modspeed·deltaTime; if that product were 1, the border would open in 20
			// updates.
			if(boarder.wipeBottomAmount<1f){
				boarder.wipeBottomAmount+=0.05f*SettingsManager.modspeed*Time.deltaTime;
				boarder.wipeTopAmount+=0.05f*SettingsManager.modspeed*Time.deltaTime;
			}
		}

		if (!inGame) {
			CRSoundManager.getInstance().update ();
		}
		
		// Escape removes the screen. Outside a game it then goes to the title scene through
		// returnButtonPressed; in game it unpauses.
		if(Input.GetKeyUp(KeyCode.Escape)){
			this.removeSaveScreen();
			if(!inGame){
				this.returnButtonPressed();
			}else{
				PauseManager.pause = false;
			}
		}
		
		// Clicks act on mouse release and are tested in order: Return first, then load, then
		// delete, and a selection only if none of these matched.
		if(Input.GetMouseButtonUp(0)){
			Vector2 mouseShow = GetLocalMousePosition();
			if(returnRect().Contains(mouseShow)){
				// The colour is toggled just before the screen is torn down by
				// returnButtonPressed.
				if(returnLabel.color != Color.red){
					returnLabel.color = Color.red;
				}
				else{
					returnLabel.color = Color.white;
				}
				this.returnButtonPressed();
				return;
			}
			
			// Load and delete respond only while a slot is selected; otherwise a click on them
			// falls through to slot selection.
			if(loadRect().Contains(mouseShow) && selectedSave != 9999){
					this.loadTheGame();
			}else if(clearRect().Contains(mouseShow) && selectedSave != 9999){
				pleaseDelete=true;
				YesNoPrompt.show(this);
				YesNoPrompt.newMessages("Delete this file?");
			}else {
				this.checkForClicks(mouseShow);
			}
		}
		
		// The crewmen are stepped at the end of every frame that reaches this point.
		updateCrewman();
	}


	/// <summary>
	/// Proceeds only if the selected slot holds data: slots 1 to 3 need their occupied check and
	/// slot 4 needs a temporary save, so any other value does nothing.
	/// </summary>
	void loadTheGame(){
		bool canLoad = false;
		if (selectedSave == 1 && SaveDataManager.save1Occupied()) {
			canLoad = true;
		} else if (selectedSave == 2 && SaveDataManager.save2Occupied()) {
			canLoad = true;
		} else if (selectedSave == 3 && SaveDataManager.save3Occupied()) {
			canLoad = true;
		} else if (selectedSave == 4 && SaveDataManager.hasTempSave) {
			canLoad = true;
		}
		// Before loading, bought ships, this screen, the planets-visited stats and every child of
		// the current scene are cleared, so the loaded game starts from an empty scene.
		if (canLoad) {
			if(ShipManager.boughtShips != null){
				ShipManager.boughtShips.Clear();
			}
			this.RemoveAllChildren ();
			this.RemoveListenForUpdate ();
						//clear out data here
			StatsAndModiferManager.ClearPlanetsVisited();
			SceneManager.currentScene.RemoveAllChildren ();		
			// This is always true here, since canLoad needs a slot from 1 to 4. The slot number is
			// recorded in lastSaveUsed and passed to aSaveFileWasSelected.
			if(selectedSave != 9999){
				StatsAndModiferManager.lastSaveUsed = selectedSave;
				SaveDataManager.aSaveFileWasSelected (selectedSave);
			}

			pleaseInitializeNewGame = true;
			
			// When the crew is on a planet, the planet manager's listener, map, level and children
			// are torn down, and the load takes the same path as loading from the title.
			if(CrewmenManager.onPlanet){
				PlanetManager.getInstance().RemoveListenForUpdate();
				PlanetManager.getLevel().area.map.RemoveAllChildren();
				PlanetManager.getLevel().RemoveAllChildren();
				PlanetManager.getInstance().RemoveAllChildren();
				inGame = false;
			}
			// A new SpaceManager becomes the scene and the flag is lowered right away. In game,
			// when not on a planet, no scene is created and the flag stays raised.
			if(!inGame){
				SpaceManager spaceMan = new SpaceManager(false);
				SceneManager.switchToNewScene(spaceMan);
				pleaseInitializeNewGame = false;
			}
		}
		
		
	}

	/// <summary>
	/// Steps all three slot crewmen every frame and keeps them flagged as on the ground.
	/// </summary>
	void updateCrewman(){
		for(int i=0;i<3;i++){
			SaveFiles[i].update();
			SaveFiles[i].onGround = true;
		}
	}

	/// <summary>
	/// Any earlier selection is cleared first, so a click outside every slot leaves nothing
	/// selected. The temporary save (4) has no crewman, so only slots 1 to 3 touch isSelected.
	/// </summary>
	void checkForClicks(Vector2 v){
		if(selectedSave!=9999){
			if(selectedSave == 1){
				SaveFiles[0].isSelected = false;
			}else if(selectedSave == 2){
				SaveFiles[1].isSelected = false;
			}else if(selectedSave == 3){
				SaveFiles[2].isSelected = false;
			}
			selectedSave = 9999;	
		}
		if(Save1Rect().Contains(v)){
			CRSoundManager.playSoundEffect("click");
			save1container.alpha=0;
			selectedSave = 1;
			SaveFiles[0].isSelected = true;
		}else if(Save2Rect().Contains(v)){
			CRSoundManager.playSoundEffect("click");
			save2container.alpha=0;
			selectedSave = 2;
			SaveFiles[1].isSelected = true;
		}else if(Save3Rect().Contains(v)){
			CRSoundManager.playSoundEffect("click");
			save3container.alpha=0;
			selectedSave = 3;
			SaveFiles[2].isSelected = true;
		}else if(GetTempSaveBoundingBox().Contains(v)){
			CRSoundManager.playSoundEffect ("click");
			tempSaveContainer.alpha = 0;
			selectedSave = 4;
		}
	}



	/// <summary>
	/// Makes three random placeholder crewmen and puts each in its slot container with a "Blank"
	/// label. The containers are stacked 62 units apart at y 85, 23 and -39.
	/// </summary>
	void createCrewmanButtons(){
		SaveFiles = new Crewmen[3];
		int i=-170;
		int j=85;
		for(int q=0;q<3;q++){

			// Each placeholder sits at x -170 and local y 8 with its needs paused, and its label
			// sits 16 to the right, at -154.
			SaveFiles[q]=CrewGenerator.createRandomCrewmen("human");
				SaveFiles[q].x=i;
			SaveFiles[q].pauseNeeds=true;
				SaveFiles[q].y=8;
		}
		save1container.AddChild(SaveFiles[0]);
		save1container.y = j;
		j-=62;
		this.AddChild(save1container);
		
		FLabel spaceShip1 = new FLabel("emulogic", "Blank");
		spaceShip1.scale=0.5f;
		spaceShip1.alignment = FLabelAlignment.Left;
		spaceShip1.x=SaveFiles[0].x+16;
		spaceShip1.y=11;
		save1container.AddChild(spaceShip1);

		save2container.AddChild(SaveFiles[1]);
		save2container.y = j;
		j-=62;
		this.AddChild(save2container);

		FLabel spaceShip2 = new FLabel("emulogic", "Blank");
		spaceShip2.scale=0.5f;
		spaceShip2.alignment = FLabelAlignment.Left;
		spaceShip2.x=SaveFiles[1].x+16;
		spaceShip2.y=11;
		save2container.AddChild(spaceShip2);

		save3container.AddChild(SaveFiles[2]);
		save3container.y = j;
		j-=62;
		this.AddChild(save3container);
		
FLabel spaceShip3 = new FLabel("emulogic", "Blank");
		spaceShip3.scale=0.5f;
		spaceShip3.alignment = FLabelAlignment.Left;
		spaceShip3.x=SaveFiles[2].x+16;
		spaceShip3.y=11;
		save3container.AddChild(spaceShip3);
		
		// All four containers start at the resting 0.3 alpha that update's hover and fade logic
		// returns them to.
		save1container.alpha=0.3f;		
		save2container.alpha=0.3f;
		save3container.alpha=0.3f;
		tempSaveContainer.alpha = 0.3f;
	}
	
	/// <summary>
	/// For each occupied slot, clears the container and replaces the placeholder with the saved
	/// captain, then adds labels read from the save information list. Entry 0 is shown as is, entry
	/// 1 follows "Captain ", entry 2 follows "$", and entry 3 is the date.
	/// </summary>
	void ShowSaveLabels(){
		int i=-170;
		// Slots 2 and 3 below repeat this layout with their own container, index and file number.
		if(SaveDataManager.save1Occupied()){
			save1container.RemoveAllChildren();
			SaveFiles[0].RemoveAllChildren();
			SaveFiles[0]=SaveDataManager.getCaptain(1);

			SaveFiles[0].pauseNeeds=true;
			SaveFiles[0].x=i;
			save1container.AddChild(SaveFiles[0]);

			
			// When the list is non-empty, entries 0 to 3 are read; an empty list instead shows the
			// corrupted label.
			List<string> returnStrings =  SaveDataManager.getSaveFileInformationStrings(1);
			if(returnStrings.Count>0){
			FLabel spaceShip1 = new FLabel("emulogic", "Captain "+returnStrings[1]);
			spaceShip1.scale=0.5f;
			spaceShip1.alignment = FLabelAlignment.Left;
			spaceShip1.x=SaveFiles[0].x+16;
			spaceShip1.y=25;
			save1container.AddChild(spaceShip1);
			
			FLabel hp1 = new FLabel("emulogic", returnStrings[0]);
			hp1.scale=0.5f;
			hp1.alignment = FLabelAlignment.Left;
			hp1.x=SaveFiles[0].x+16;
			// The lines step down by half a text height each; with a height of 10, the name sits
			// at 25, entry 0 at 20, money at 15 and the date at 10, and the crewman at 22.
			hp1.y=spaceShip1.y-hp1.textRect.height/2;
			save1container.AddChild(hp1);
			
			FLabel money1 = new FLabel("emulogic", "$"+returnStrings[2]);
			money1.scale=0.5f;
			money1.alignment = FLabelAlignment.Left;
			money1.x=SaveFiles[0].x+16;
			money1.y=hp1.y-money1.textRect.height/2;
			save1container.AddChild(money1);
			
			// The ship image comes from the save's ship and is placed so that its x is 200 minus
			// its width.
			FSprite boat1 = new FSprite(SaveDataManager.getShipByFileNo(1).detailScanString);
			boat1.x=200-boat1.width;
			save1container.AddChild(boat1);
			
			// An empty date entry shows this fallback text instead.
			string lastSave = "Unknown save date";
			if(returnStrings[3] != string.Empty){
				lastSave = returnStrings[3];
			}
			FLabel priorSaveTime = new FLabel("emulogic",lastSave);
			priorSaveTime.scale=0.5f;
			priorSaveTime.alignment = FLabelAlignment.Left;
			priorSaveTime.x=hp1.x;
			priorSaveTime.y=money1.y-priorSaveTime.textRect.height/2;
			save1container.AddChild(priorSaveTime);
			
			
			
			SaveFiles[0].y = hp1.y+2;
			
			// A non-empty planet string is turned into a map. If the map has a planet sprite, the
			// slot shows the planet, and the station if there is one, with the ship in front, and
			// marks the captain "on surface".
			string planetString = SaveDataManager.GetPlanetString(1);
			if(planetString != string.Empty){
				PlanetMap map = MasterItemGenerator.generatePlanetLevelByString(planetString);
				if (map != null) {
					if (map.planetString != string.Empty) {
						FWipeSprite planet = new FWipeSprite (map.planetString);
						planet.wipeBottomAmount = 1;
						planet.wipeTopAmount = 0.25f;
						planet.wipeLeftAmount = 1;
						planet.wipeRightAmount = 1;
						// The planet is drawn with all four wipe amounts set, placed a third of
						// its height below and half its width left of the ship; the station shares
						// its position.
						planet.y = boat1.y - planet.height / 3;
						planet.x = boat1.x - planet.width / 2;
						save1container.AddChild (planet);
						if (map.stationString != string.Empty) {

							FWipeSprite station = new FWipeSprite (map.stationString);
							station.wipeBottomAmount = 1;
							station.wipeTopAmount = 0.25f;
							station.wipeLeftAmount = 1;
							station.wipeRightAmount = 1;
							station.y = planet.y;
							station.x = planet.x;
							save1container.AddChild (station);
						}
						boat1.MoveToFront ();
						spaceShip1.text += " - on surface";
					}
				}
			}
			}else{
				FLabel corrupted = new FLabel("emulogic", "Save File Corrupted");
				corrupted.scale=0.5f;
				corrupted.alignment = FLabelAlignment.Left;
				corrupted.x=SaveFiles[0].x+16;
				corrupted.y=25;
				save1container.AddChild(corrupted);
				// A corrupted slot makes the screen leave through Return on its first update.
				cleared = true;
			}
			
		}
		// Slot 2, built like slot 1 from file number 2.
		if(SaveDataManager.save2Occupied()){
			save2container.RemoveAllChildren();
			SaveFiles[1].RemoveAllChildren();
			SaveFiles[1]=SaveDataManager.getCaptain(2);
			SaveFiles[1].pauseNeeds=true;
			SaveFiles[1].x=i;
			save2container.AddChild(SaveFiles[1]);

			List<string> returnStrings2 =  SaveDataManager.getSaveFileInformationStrings(2);
			if(returnStrings2.Count>0){
				FLabel spaceShip2 = new FLabel("emulogic", "Captain "+returnStrings2[1]);
				spaceShip2.scale=0.5f;
				spaceShip2.alignment = FLabelAlignment.Left;
				spaceShip2.x=SaveFiles[1].x+16;
				spaceShip2.y=25;
				save2container.AddChild(spaceShip2);
				
				FLabel hp2 = new FLabel("emulogic", returnStrings2[0]);
				hp2.scale=0.5f;
				hp2.alignment = FLabelAlignment.Left;
				hp2.x=SaveFiles[1].x+16;
				hp2.y=spaceShip2.y-hp2.textRect.height/2;
				save2container.AddChild(hp2);

				FLabel money2 = new FLabel("emulogic", "$"+returnStrings2[2]);
				money2.scale=0.5f;
				money2.alignment = FLabelAlignment.Left;
				money2.x=SaveFiles[0].x+16;
				money2.y=hp2.y-money2.textRect.height/2;
				save2container.AddChild(money2);
				
				FSprite boat2 = new FSprite(SaveDataManager.getShipByFileNo(2).detailScanString);
				boat2.x=200-boat2.width;
				save2container.AddChild(boat2);

				string lastSave = "Unknown save date";
				if(returnStrings2[3] != string.Empty){
					lastSave=returnStrings2[3];
				}
				FLabel priorSaveTime = new FLabel("emulogic",lastSave);
				priorSaveTime.scale=0.5f;
				priorSaveTime.alignment = FLabelAlignment.Left;
				priorSaveTime.x=hp2.x;
				priorSaveTime.y=money2.y-priorSaveTime.textRect.height/2;
				save2container.AddChild(priorSaveTime);
				
				
				
				SaveFiles[1].y = hp2.y+2;
				
				string planetString = SaveDataManager.GetPlanetString(2);
				if(planetString != string.Empty){
					PlanetMap map = MasterItemGenerator.generatePlanetLevelByString(planetString);
					if (map != null) {
						if (map.planetString != string.Empty) {
							FWipeSprite planet = new FWipeSprite (map.planetString);
							planet.wipeBottomAmount = 1;
							planet.wipeTopAmount = 0.25f;
							planet.wipeLeftAmount = 1;
							planet.wipeRightAmount = 1;
							planet.y = boat2.y - planet.height / 3;
							planet.x = boat2.x - planet.width / 2;
							save2container.AddChild (planet);
							if (map.stationString != string.Empty) {

								FWipeSprite station = new FWipeSprite (map.stationString);
								station.wipeBottomAmount = 1;
								station.wipeTopAmount = 0.25f;
								station.wipeLeftAmount = 1;
								station.wipeRightAmount = 1;
								station.y = planet.y;
								station.x = planet.x;
								save2container.AddChild (station);
							}
							boat2.MoveToFront ();
							spaceShip2.text += " - on surface";
						}
					}
				}
			}else{
				FLabel corrupted = new FLabel("emulogic", "Save File Corrupted");
				corrupted.scale=0.5f;
				corrupted.alignment = FLabelAlignment.Left;
				corrupted.x=SaveFiles[1].x+16;
				corrupted.y=25;
				save2container.AddChild(corrupted);
				cleared = true;
			}
		}
		
		// Slot 3, built like slot 1 from file number 3.
		if(SaveDataManager.save3Occupied()){
			save3container.RemoveAllChildren();
			SaveFiles[2].RemoveAllChildren();
			SaveFiles[2]=SaveDataManager.getCaptain(3);
			SaveFiles[2].pauseNeeds=true;
			SaveFiles[2].x=i;
			save3container.AddChild(SaveFiles[2]);

			List<string> returnStrings3 =  SaveDataManager.getSaveFileInformationStrings(3);
			if(returnStrings3.Count>0){
				FLabel spaceShip3 = new FLabel("emulogic", "Captain "+returnStrings3[1]);
				spaceShip3.scale=0.5f;
				spaceShip3.alignment = FLabelAlignment.Left;
				spaceShip3.x=SaveFiles[2].x+16;
				spaceShip3.y=25;
				save3container.AddChild(spaceShip3);
				
				FLabel hp3 = new FLabel("emulogic", returnStrings3[0]);
				hp3.scale=0.5f;
				hp3.alignment = FLabelAlignment.Left;
				hp3.x=SaveFiles[2].x+16;
				hp3.y=spaceShip3.y-hp3.textRect.height/2;
				save3container.AddChild(hp3);

				FLabel money3 = new FLabel("emulogic", "$"+returnStrings3[2]);
				money3.scale=0.5f;
				money3.alignment = FLabelAlignment.Left;
				money3.x=SaveFiles[2].x+16;
				money3.y=hp3.y-money3.textRect.height/2;
				save3container.AddChild(money3);
				
				FSprite boat3 = new FSprite(SaveDataManager.getShipByFileNo(3).detailScanString);
				boat3.x=200-boat3.width;
				save3container.AddChild(boat3);

				string lastSave = "Unknown save date";
				if(returnStrings3[3] != string.Empty){
					lastSave = returnStrings3[3];
				}
				FLabel priorSaveTime = new FLabel("emulogic",lastSave);
				priorSaveTime.scale=0.5f;
				priorSaveTime.alignment = FLabelAlignment.Left;
				priorSaveTime.x=hp3.x;
				priorSaveTime.y=money3.y-priorSaveTime.textRect.height/2;
				save3container.AddChild(priorSaveTime);
				
				
				
				SaveFiles[2].y = hp3.y+2;
				
				string planetString = SaveDataManager.GetPlanetString(3);
				if(planetString != string.Empty){
					PlanetMap map = MasterItemGenerator.generatePlanetLevelByString(planetString);
					if (map != null) {
						if (map.planetString != string.Empty) {
							FWipeSprite planet = new FWipeSprite (map.planetString);
							planet.wipeBottomAmount = 1;
							planet.wipeTopAmount = 0.25f;
							planet.wipeLeftAmount = 1;
							planet.wipeRightAmount = 1;
							planet.y = boat3.y - planet.height / 3;
							planet.x = boat3.x - planet.width / 2;
							save3container.AddChild (planet);
							if (map.stationString != string.Empty) {

								FWipeSprite station = new FWipeSprite (map.stationString);
								station.wipeBottomAmount = 1;
								station.wipeTopAmount = 0.25f;
								station.wipeLeftAmount = 1;
								station.wipeRightAmount = 1;
								station.y = planet.y;
								station.x = planet.x;
								save3container.AddChild (station);
							}
							boat3.MoveToFront ();
							spaceShip3.text += " - on surface";
						}
					}
				}
			}else{
				FLabel corrupted = new FLabel("emulogic", "Save File Corrupted");
				corrupted.scale=0.5f;
				corrupted.alignment = FLabelAlignment.Left;
				corrupted.x=SaveFiles[2].x+16;
				corrupted.y=25;
				save3container.AddChild(corrupted);
				cleared = true;
			}
		}

		// The temporary-save container is added to the screen only when a temporary save exists,
		// with a centred header at (-25, -80).
		if (SaveDataManager.hasTempSave) {
			List<string> returnStrings4 = SaveDataManager.getSaveFileInformationStrings (4);

			FLabel tempSaveLabel = new FLabel ("emulogic", "-Last Temp Save-");
			tempSaveLabel.scale = 0.5f;
			tempSaveLabel.alignment = FLabelAlignment.Center;
			tempSaveLabel.x = -25;
			tempSaveLabel.y = -80;
			tempSaveContainer.AddChild (tempSaveLabel);

			if (returnStrings4.Count > 0) {
			FLabel spaceShip4 = new FLabel ("emulogic", "Captain " + returnStrings4 [1]);
			spaceShip4.scale = 0.5f;
			spaceShip4.alignment = FLabelAlignment.Left;
			// The lines start left of the header by three units per header character; the header's
			// 16 characters give x -73. They then step down 10 units at a time, from -90 to -120.
			spaceShip4.x = tempSaveLabel.x - tempSaveLabel.text.Length*3;
			spaceShip4.y = tempSaveLabel.y - 10;
			tempSaveContainer.AddChild (spaceShip4);

			FLabel hp4 = new FLabel ("emulogic", returnStrings4 [0]);
			hp4.scale = 0.5f;
			hp4.alignment = FLabelAlignment.Left;
			hp4.x = spaceShip4.x;
			hp4.y = spaceShip4.y - 10;
			tempSaveContainer.AddChild (hp4);

			FLabel money4 = new FLabel ("emulogic", "$" + returnStrings4 [2]);
			money4.scale = 0.5f;
			money4.alignment = FLabelAlignment.Left;
			money4.x = spaceShip4.x;
			money4.y = hp4.y - 10;
			tempSaveContainer.AddChild (money4);

			string lastSave = "Unknown save date";
			if (returnStrings4 [3] != string.Empty) {
				lastSave = returnStrings4 [3];
			}
			FLabel priorSaveTime = new FLabel ("emulogic", lastSave);
			priorSaveTime.scale = 0.5f;
			priorSaveTime.alignment = FLabelAlignment.Left;
			priorSaveTime.x = hp4.x;
			priorSaveTime.y = money4.y - 10;
			tempSaveContainer.AddChild (priorSaveTime);
			}
			AddChild (tempSaveContainer);
		}
		
	}

	/// <summary>
	/// The box spans x -70 to 70 and y -126 to -76, around the temporary-save lines. Without a
	/// temporary save it is zero-sized and far off screen, so Contains never matches it.
	/// </summary>
	public Rect GetTempSaveBoundingBox(){
		if (SaveDataManager.hasTempSave) {
			return new Rect (-70, -126, 140, 50);
		}
		return new Rect (-9999, -9999, 0, 0);
	}
	
	/// <summary>
	/// Called every frame while pleaseDelete is set. While the prompt is up it only updates the
	/// prompt; once the prompt closes with the flag still set, it clears the selected slot and
	/// rebuilds this screen.
	/// </summary>
	void deleteAGame(){
		// Reached with the flag still set only after a yes, because a no clears the flag.
		if(!YesNoPrompt.active()){
		if(selectedSave!=9999){
			SaveDataManager.clearSaveData(selectedSave);
		}
		CRSoundManager.playSoundEffect("select_option_b");
		FContainer parent = container;
		removeSaveScreen();
		// The screen is rebuilt from scratch so slot labels reflect the cleared data, where the old one
		// was: in game over the running game, else as the scene.
		SaveFileScreen saveScreen = new SaveFileScreen(inGame);
		if(inGame){
			parent.AddChild(saveScreen);
			saveScreen.sortZ = sortZ;
		}else{
			SceneManager.switchToNewScene(saveScreen);
		}
	}else
		{
			// A no cancels the delete by dropping the flag. A yes only hides the prompt, so the
			// next update finds it inactive and performs the delete.
			YesNoPrompt.update();
			
			if(YesNoPrompt.isNo)
			{
				pleaseDelete = false;
				YesNoPrompt.hide();
			}
			else if(YesNoPrompt.isYes)
			{
				
				YesNoPrompt.hide();
			}
		}
	}
		





	
	/// <summary>
	/// Takes down all children, stops the per-frame callback and detaches this screen from its
	/// parent; both ways of leaving and the delete rebuild go through this.
	/// </summary>
	void removeSaveScreen(){
		this.RemoveAllChildren ();
		this.RemoveListenForUpdate ();
		this.RemoveFromContainer ();
	}

	/// <summary>
	/// Same sizing as returnRect: 20 units per character, centred on the label's x; "delete" spans
	/// 120 wide and 20 tall.
	/// </summary>
	Rect clearRect(){
		float width = clear.text.Length*20;
		Rect returnRect = new Rect(clear.x - width/2 , clear.y - 10, width, 20);
		return returnRect;
	}

	/// <summary>
	/// "load" gives a box 80 wide, from load.x-40 to load.x+40 and 10 above and below load.y.
	/// </summary>
	Rect loadRect(){
		float width = load.text.Length*20;
		Rect returnRect = new Rect(load.x - width/2 , load.y - 10, width, 20);
		return returnRect;
	}
	
	/// <summary>
	/// Each slot box spans 780 across the centre and 32 above and below its container; at y 85 it
	/// covers 53 to 117, so the three boxes tile 62 apart with a 2-unit overlap.
	/// </summary>
	Rect Save1Rect(){
		Rect returnRect = new Rect(-390,save1container.y-32,780,64);
		return returnRect;
	}
	
	Rect Save2Rect(){
		Rect returnRect = new Rect(-390,save2container.y-32,780,64);
		return returnRect;
	}

	Rect Save3Rect(){
		Rect returnRect = new Rect(-390,save3container.y-32,780,64);
		return returnRect;
	}
	

	/// <summary>
	/// Drifts every star left by 0.0001·multiplayerSpeed·modspeed·deltaTime, and replaces each star
	/// that has fully left the left edge with a new one beyond the right edge.
	/// </summary>
	void moveStars(){
		float screenMoveAmount = -0.0001f;
		float xDiff=screenMoveAmount;
		int starsGone = 0;
		List<BGStar> deleteStars = null;
		for(var i=0;i<stars.Count;i++){
			stars[i].x += xDiff*stars[i].multiplayerSpeed*SettingsManager.modspeed*Time.deltaTime;
			
			// A star counts as gone once its right edge, x plus half its width, passes the
			// screen's left edge.
			if(stars[i].x < -Futile.screen.halfWidth - stars[i].width/2){
				if(deleteStars == null){
					deleteStars = new List<BGStar>();
				}
				deleteStars.Add(stars[i]);
				starsGone++;
			}
		}
		// As many new non-asteroid stars are made as left, which keeps the count steady; each
		// spawns between one and two of its widths past the right edge at a random height.
		if(starsGone > 0){

			for(var i=0;i<starsGone;i++){
				BGStar newStar = new BGStar();
				newStar.setupRandomStar();
				while(newStar.getSpriteString() == "stars_asteroid"){
					newStar.setupRandomStar();
				}
				stars.Add(newStar);
				newStar.sortZ = 1;
				newStar.x = UnityEngine.Random.Range(Futile.screen.halfWidth + newStar.width*2, Futile.screen.halfWidth + newStar.width);
				newStar.y=  UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
				this.AddChild(newStar);
				newStar.MoveToBack();
			}

		}

		// Departed stars are removed after the loop, so the list is not shortened while it is
		// being indexed.
		if(deleteStars != null){

			foreach(BGStar star in deleteStars){
				star.RemoveAllChildren();
				star.RemoveFromContainer();
				stars.Remove(star);
			}
			deleteStars.Clear();
		}
	}

}
