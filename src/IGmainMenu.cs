/*
 * Runs the in-game menu drawn over play: New Game, Save, Load, Options, Quit and a Return button
 * on a black backdrop with drifting stars. The constructor decides which entries exist, registers
 * update, and builds the border and stars. Each update highlights hovered labels, fades the
 * entries in one after another, and opens the border wipe. Once the cooldown has run out, it
 * dispatches a left-click to the matching action. Every action tears this container down. Options,
 * Load and Save put their replacement screen into the same parent at the same sortZ. New Game and
 * Return also clear the pause flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class IGmainMenu : FContainer
{
	public FLabel SaveGame;
  	public FLabel newgame;
	public FLabel loadgame;
	public FLabel quit;
  	public FLabel options;
	public FLabel returnLabel;
	
	private FWipeSprite boarder;
	private SpaceManager gameInstance;
	public bool loaded;
	/// <summary>
	/// Clicks are ignored while this is above zero. It drops by 0.1 per scaled frame.
	/// </summary>
	public float cooldown;
	  
	private bool startedNewGame;
	private FLabel cantSave;
	
	List<BGStar> stars = new List<BGStar>();
	
	public IGmainMenu( SpaceManager instance)
	{
		FSprite blackscreen = new FSprite("Atlases/blackScreen1080");
		blackscreen.scaleY = 1.5f;
		AddChild(blackscreen);
		gameInstance = instance;
		
		if(CrewmenManager.onPlanet)
		{
		  // On a planet, a start of 4 blocks clicks for about 40 units of modspeed times
		  // deltaTime.
		  cooldown = 4;
		}
		
		CrewGenerator crew = new CrewGenerator();
	  crew.loadDataToGame();
		
		
		newgame = new FLabel("emulogic32","New Game");
		newgame.y = newgame.textRect.height*2;
		newgame.scale = 0.5f;
		newgame.alpha = 0;
		AddChild(newgame);
		
		
		SaveDataManager.loadAllSaveFiles();
		SaveGame = new FLabel("emulogic32","Save Game");
		SaveGame.scale = 0.5f;
		SaveGame.alpha = 0;
		SaveGame.y = SaveGame.textRect.height;
		
		// Save is offered when the tutorial is complete, or when its level is neither 999, 998,
		// 997 nor 0. In the finale area it is pushed far off-screen instead.
		if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() != 999)
		{
			int lvl = 5;
			if(!TutorialManager.TutorialComplete())
			{
				if(TutorialManager.TutorialLevel() == 998 || TutorialManager.TutorialLevel() == 997 || TutorialManager.TutorialLevel() == 0)
				{
					lvl = 0;
				}
			}
			if(lvl != 0)
			{
				AddChild(SaveGame);
				if(CrewmenManager.onPlanet && PlanetManager.getLevel().area.saveString == "finale")
				{
					SaveGame.y = -500000;
				}
			}
			else
			{
				// A label that is not shown is still hit-tested by its y, so it is moved far below
				// the screen where no click can land.
				SaveGame.y -= 5000;
			}
			
		}
		else
		{
			SaveGame.y -= 5000;
		}
		
		loadgame = new FLabel("emulogic32","Load Game");
		loadgame.scale = 0.5f;
		loadgame.alpha = 0;
		loadgame.y = 0;
		// Load Game is only shown when SaveDataManager reports existing save data. Otherwise it is
		// parked off-screen the same way.
		if(SaveDataManager.hasSaveData())
		{
			AddChild(loadgame);
		}
		else
		{
			loadgame.y = -5000;
		}
		
		options = new FLabel("emulogic32","options");
		options.scale = 0.5f;
		options.alpha = 0;
		options.y = -options.textRect.height;
		AddChild(options);
		
		quit = new FLabel("emulogic32","Quit");
		quit.scale = 0.5f;
		quit.alpha = 0;
		quit.y = -quit.textRect.height*2;
		AddChild(quit);
		
		
		ListenForUpdate(update);
		
		boarder = new FWipeSprite("whiteboarder");
		boarder.wipeTopAmount = 0;
		boarder.wipeBottomAmount = 0;
		AddChild(boarder);
		
		returnLabel = new FLabel("emulogic32","Return");
		returnLabel.scale = 0.5f;
		returnLabel.y = -(boarder.height/2)+20;
		returnLabel.x = boarder.width/2 - returnLabel.textRect.width/2;
		AddChild(returnLabel);
		
		float distance = -Futile.screen.halfWidth;
		// One star per four units of half-width: a 1920-wide screen gives 960 / 4 = 240 stars.
		// Asteroid sprites are rerolled away.
		for(int i = 0;i<Futile.screen.halfWidth/4;i++)
		{
			
			BGStar ee = new BGStar();
			ee.setupRandomStar();
			while(ee.getSpriteString() == "stars_asteroid")
			{
				ee.setupRandomStar();
			}
			
			stars.Add(ee);
			ee.x = UnityEngine.Random.Range(-Futile.screen.halfWidth,Futile.screen.halfWidth);
			ee.y = UnityEngine.Random.Range(-Futile.screen.halfHeight,Futile.screen.halfHeight);
			AddChild(ee);
			ee.sortZ = 1;
			// Each star is sent to the back with sortZ -1.
			if(ee.sortZ <= 1)
			{
				ee.MoveToBack();
				ee.sortZ = -1;
			}
		}
		
	  // Moved to the back after the stars so it stays behind all of them.
	  blackscreen.MoveToBack();
		
		// Sits 15 below the Save label, in red, and stays invisible until a save attempt is
		// refused.
		cantSave = new FLabel("emulogic","can't save!");
		cantSave.scale = 0.5f;
		cantSave.y = SaveGame.y - 15;
		AddChild(cantSave);
		cantSave.alpha = 0;
		cantSave.color = Color.red;
	}
	
	/// <summary>
	/// Compares the label's click box with the local mouse position. The hover sound plays only
	/// when the colour actually changes to the highlight, not on every frame the mouse stays over
	/// it.
	/// </summary>
	public void CheckIfHover(FLabel label)
	{
		if(getClickBoxForLabel(label).Contains(GetLocalMousePosition()))
		{
			if(label.color != HexToColor(DBlime()))
			{
				label.color = HexToColor(DBlime());
			  CRSoundManager.playSoundEffect("hoveroption");
			}
				
		}
		else
		{
			if(label.color != Color.white)
				label.color = Color.white;
		}
	}
	
	
	public void HandleNewGame()
	{
		if(!SettingsManager.canSkipTutorial)
	    newGame();
		// Runs the Skip tutorial? prompt across frames. Escape closes it and clears startedNewGame
		// so the menu resumes. No clears visited planets and goes through newGame. Yes clears them
		// and starts a SpaceManager built with true.
		if(!YesNoPrompt.active())
		{
			YesNoPrompt.show(this);
			YesNoPrompt.newMessages("Skip tutorial?");
		}
		else if(Input.GetKeyUp(KeyCode.Escape))
		{
			YesNoPrompt.hide();
			startedNewGame = false;
			newgame.color = Color.white;
		}
		else
		{
		  YesNoPrompt.update();
		  if(YesNoPrompt.isNo)
		  {
			  StatsAndModiferManager.ClearPlanetsVisited();
			  startedNewGame = false;
			  YesNoPrompt.hide();
			  newGame();
		  }
		  else if(YesNoPrompt.isYes)
		  {
			StatsAndModiferManager.ClearPlanetsVisited();
			removeMainMenuScreen();
			YesNoPrompt.hide();
			SpaceManager man = new SpaceManager(true);
			SceneManager.switchToNewScene(man);
		  }
		}
	}
	
	private void update()
	{
		HoverInfoManager.update();
		
		// While the new-game prompt is open, it owns the frame and the menu ignores hover and
		// clicks.
		if(this.startedNewGame)
		{
			HandleNewGame();
			return;
		}
		
		CheckIfHover(this.SaveGame);
		CheckIfHover(this.loadgame);
		CheckIfHover(this.newgame);
		CheckIfHover(this.options);
		CheckIfHover(this.quit);
		CheckIfHover(returnLabel);
		
		
		moveStars();
		
		// The entries fade in as a chain: each one waits until the one above has reached alpha 1.
		// An entry with no parent is forced to full alpha so the chain does not stall on it.
		if(newgame.alpha < 1)
		{
			newgame.alpha += 0.2f * SettingsManager.modspeed * Time.deltaTime;
		}
		else if(SaveGame.alpha < 1)
		{
			if(this.SaveGame.container == null)
			{
				SaveGame.alpha = 1;
			}
			SaveGame.alpha += 0.2f * SettingsManager.modspeed * Time.deltaTime;
		}
		else if(loadgame.alpha < 1)
		{
			loadgame.alpha += 0.2f * SettingsManager.modspeed * Time.deltaTime;
			if(this.loadgame.container == null)
			{
				loadgame.alpha = 2;
			}
		}
		else if(options.alpha < 1)
		{
			options.alpha += 0.2f * SettingsManager.modspeed * Time.deltaTime;
		}
		else if(quit.alpha < 1)
		{
			quit.alpha += 0.2f * SettingsManager.modspeed * Time.deltaTime;
		}
		
		// The border wipe opens from both ends at 0.1 per scaled frame until fully shown.
		if(boarder.wipeBottomAmount < 1)
		{
			boarder.wipeBottomAmount += 0.1f * SettingsManager.modspeed * Time.deltaTime;
			boarder.wipeTopAmount += 0.1f * SettingsManager.modspeed * Time.deltaTime;
		}
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			removeMainMenuScreen();
		}
		
		if(this.cooldown > 0)
		{
			this.cooldown-= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		}
		else
		{
			if(Input.GetMouseButtonUp(0))
			{
				Vector2 localPos = GetLocalMousePosition();
				
				// Click targets are tested in order: New Game, Return, Save, Load, Options, Quit.
				// The first box containing the point wins.
				if(getClickBoxForLabel(newgame).Contains(localPos))
				{
					startedNewGame = true;
				}	
				else if(returnRect().Contains(localPos))
				{
					
					if(returnLabel.color != Color.red)
					{
						returnLabel.color = Color.red;
					}
					else
					{
						returnLabel.color = Color.white;
					}
					returnButtonPressed();
				}
				else if(getClickBoxForLabel(SaveGame).Contains(localPos))
				{
					if(SaveGame.color != Color.red)
					{
						SaveGame.color = Color.red;
					}
					else
					{
						SaveGame.color = Color.white;
					}
					
					// A save needs at least one ship with armour left, a non-empty crew list, and
					// at least one crewman with health above zero. Otherwise a reason is shown and
					// nothing is saved.
					bool foundship = false;
					foreach(Ship ship in ShipManager.getAllShips())
					{
						if(ship.armor > 0)
						{
							foundship = true;
							break;
						}
					}
					if(foundship == false)
					{
						cantSave.text = "Can't Save - All ship destroyed";
						cantSave.alpha = 1;
						return;
					}
					if(CrewmenManager.getAllCrewmen().Count <= 0)
					{
						cantSave.text = "Can't Save - All crew dead";
						cantSave.alpha = 1;
						return;
					}
					foundship = false;
					foreach(Crewmen crewmen in CrewmenManager.getAllCrewmen())
					{
						if(crewmen.getHealth() > 0)
						{
							foundship = true;
							break;
						}
					}
					if(foundship == false)
					{
						cantSave.text = "Can't Save - All crew dead";
						cantSave.alpha = 1;
						return;
					}
					goToSaveGame();
				}
		
		
				else if(getClickBoxForLabel(loadgame).Contains(localPos))
				{
					if(loadgame.color != Color.red)
					{
						loadgame.color = Color.red;
					}
					else
					{
						loadgame.color = Color.white;
					}
					loadGame();
					
				}
				else if(getClickBoxForLabel(options).Contains(localPos))
				{
					
					if(options.color != Color.red)
					{
						options.color = Color.red;
					}
					else
					{
						options.color = Color.white;
					}
					goToOPtions();
					
				}
				else if(getClickBoxForLabel(quit).Contains(localPos))
				{
					if(quit.color != Color.red)
					{
						quit.color = Color.red;
					}
					else
					{
						quit.color = Color.white;
					}
					quitGame();
				}
			
			}
			
			
		}
		
	}
	
	public void returnButtonPressed()
	{
		removeMainMenuScreen();
		PauseManager.pause = false;
	}
	
	
	private Rect returnRect()
	{
		// Twenty units per character, 20 tall, centred on the label: Return, with 6 characters,
		// gives a box 120 wide starting 60 left of its x.
		float wid = returnLabel.text.Length*20;
		
		Rect rr = new Rect(-wid/2 + returnLabel.x,returnLabel.y - 10,wid,20);
		return rr;
	}
	
	
	public void goToOPtions()
	{
		CRSoundManager.playSoundEffect("click");
		RemoveAllChildren();
		// The replacement screen is added to this menu's parent and given its sortZ before the
		// menu removes itself.
		RemoveListenForUpdate();
		Options options = new Options(true);
		this.container.AddChild(options);
		options.sortZ = this.sortZ;
	
		RemoveFromContainer();
	}
	
	public void loadGame()
	{
		CRSoundManager.playSoundEffect("click");
		RemoveAllChildren();
		RemoveListenForUpdate();

		
		SaveFileScreen sf = new SaveFileScreen(true);
		this.container.AddChild(sf);
		sf.sortZ = this.sortZ;
		RemoveFromContainer();
	}
	
	public void newGame()
	{
		// Resets save state before leaving. It then clears the running game, through gameInstance
		// if there is one or else the planet scene, and the current scene, unpauses, and starts
		// the intro stars.
		SaveDataManager.clearTempSave();
		SaveDataManager.aSaveFileWasSelected(9999);
		EventsManager.registerEventcomplete();
		StatsAndModiferManager.lastSaveUsed = 4;
		
		
		
		CRSoundManager.playSoundEffect("click");
	      RemoveAllChildren();
	 	 RemoveFromContainer();
	  RemoveListenForUpdate();
	
		if(this.gameInstance != null)
		{
			gameInstance.clearCurrentGame();
		}
		else if(CrewmenManager.onPlanet)
		{
		    PlanetManager.getInstance().RemoveListenForUpdate();
			  PlanetManager.getLevel().area.map.RemoveAllChildren();
				PlanetManager.getLevel().RemoveAllChildren();
			  PlanetManager.getInstance().RemoveAllChildren();
		}
		SceneManager.currentScene.RemoveAllChildren();
		SceneManager.currentScene.RemoveListenForUpdate();
		PauseManager.pause = false;
		
		Intro_Stars stars = new Intro_Stars();
        SceneManager.switchToNewScene(stars);
	}
	
	public Rect getClickBoxForLabel(FLabel label)
	{
		// Eight units per character, 30 tall, centred on the label: Quit gives a box 32 wide from
		// 16 left of its x.
		Rect rr = new Rect(label.x - (label.text.Length*8)/2,label.y - 15,label.text.Length*8,30);
		return rr;
	}
	
	
	private void quitGame()
	{
		CRSoundManager.playSoundEffect("click");
		Application.Quit();
	}
	
	
	private void goToSaveGame()
	{
		CRSoundManager.playSoundEffect("click");
		RemoveAllChildren();
		RemoveListenForUpdate();
		
		SaveScreen sf = new SaveScreen(gameInstance);
		this.container.AddChild(sf);
		sf.sortZ = this.sortZ;
		RemoveFromContainer();
		
	}
	
	private void removeMainMenuScreen()
	{
		RemoveAllChildren();	
		RemoveListenForUpdate();
		RemoveFromContainer();
		
	  	PauseManager.pause = false;
		
	}
	
	private void moveStars()
	{
		// Stars move left at this base rate times each star's own multiplayerSpeed. Ones wholly
		// past the left edge are collected during the loop and removed afterwards, so the list is
		// not changed while it is iterated.
		float speed = -0.0001f;
		float moveAmount = speed ;
		
		int starsToCreate = 0;
		List<BGStar> starsTOREMOVE = null;
		float xVal;
		
	 		for(int i = 0;i<stars.Count ;i++)
	 		{
	 			
	 			xVal = speed * stars[i].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime;
				stars[i].x += xVal;
				
	 			if(stars[i].x < -Futile.screen.halfWidth - stars[i].width/2)
				{
					if(starsTOREMOVE == null)
					{
						starsTOREMOVE = new List<BGStar>();
					}
					starsTOREMOVE.Add(stars[i]);
					starsToCreate++;
				}
	          }
		
		
		
		
		if(starsToCreate > 0)
		{
			// One new star is made for each removed star, so the count stays the same. It is
			// placed between one and two star widths past the right edge.
			for(int j = 0;j<starsToCreate;j++)
		   	{
					
		    	BGStar ee = new BGStar();
				ee.setupRandomStar();
				while(ee.getSpriteString() == "stars_asteroid")
				{
					ee.setupRandomStar();
				}
				
				stars.Add(ee);
				ee.sortZ = 1;
				ee.x = UnityEngine.Random.Range(Futile.screen.halfWidth + ee.width*2,Futile.screen.halfWidth + ee.width);
				ee.y = UnityEngine.Random.Range(-Futile.screen.halfHeight,Futile.screen.halfHeight);
				this.AddChild(ee);
				ee.MoveToBack();
		  	}
		}
		
		if(starsTOREMOVE != null)
		{
			foreach(BGStar ee in starsTOREMOVE)
			{			
				ee.RemoveAllChildren();
				ee.RemoveFromContainer();
				stars.Remove(ee);
			}
			starsTOREMOVE.Clear();
		}
		
	}
}
