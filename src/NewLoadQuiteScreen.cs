/*
 * Shows the title screen's main menu, loading crew data and save files up front and then fading in
 * New Game, Load Game, options and Quit one after another. Each frame, update highlights the
 * hovered label. Once the container is opaque, it maps left clicks through per-label hit boxes to
 * a new game, the save file screen, the options scene or quitting. Choosing New Game may first run
 * a skip-tutorial yes/no prompt in HandleNewGame. Escape closes the menu and clears the owning
 * title's options reference, so title has to be set by then.
 */
using System;
using System.Linq;
using System.Timers;
using UnityEngine;
using CompleteRefrigerationTool;

public class NewLoadQuiteScreen:FContainer
{
	public FLabel newgame;
	public FLabel loadgame;
	public FLabel quit;
	public FLabel options;

	FWipeSprite boarder;

	public bool loaded = false;
	public bool startedNewGame = false;

	public TitleScreen title;
	
	public NewLoadQuiteScreen()
	{
		CrewGenerator g = new CrewGenerator();
		g.loadDataToGame();

		SaveDataManager.loadAllSaveFiles();

		newgame = new FLabel("emulogic", "New Game");
		newgame.alpha = 0;
		// Labels stack one text height apart: New Game above, Load Game at 0, options below, and
		// Quit two heights below.
		newgame.y = newgame.textRect.height; 
		newgame.scale = .5f;
		AddChild(newgame);

		loadgame = new FLabel("emulogic", "Load Game");
		loadgame.alpha = 0;
		loadgame.y = 0;
		loadgame.scale = .5f;
		if(SaveDataManager.hasSaveData())
		{
			AddChild(loadgame);
		}
		else
		{
			// Without save data the label is not added and is parked far off-screen, so neither
			// hover nor click reaches it.
			loadgame.y = -2000;
			loadgame.x = -2000;
		}

		options = new FLabel("emulogic", "options");
		options.y = -options.textRect.height; 
		options.alpha = 0;
		options.scale = .5f;
		AddChild(options);




		quit = new FLabel("emulogic", "Quit");
		quit.alpha = 0;
		quit.scale = .5f;
		quit.y = -(quit.textRect.height * 2);
		AddChild(quit);
		ListenForUpdate(update);

		boarder = new FWipeSprite("whiteboarder");
		AddChild(boarder);
		boarder.wipeTopAmount = 0;
		boarder.wipeBottomAmount = 0;
		// The whole menu starts transparent; update raises it by 0.1 per frame, so input is
		// accepted after about ten frames.
		alpha = 0;

	}

	public void CheckIfHover(FLabel label)
	{
		Rect lCB = getClickBoxForLabel(label);
		if(lCB.Contains(GetLocalMousePosition()))
		{

			// Comparing first means the hover sound plays only on the frame the cursor enters, not
			// on every frame it stays.
			if(label.color != (HexToColor(DBlime())))
				{
				label.color = (HexToColor(DBlime()));
				CRSoundManager.playSoundEffect("hoveroption");
				}
			
		}
		else
		{
			if(label.color != UnityEngine.Color.white)
			{
				label.color = UnityEngine.Color.white;
			}
		}
	}

	void update()
	{
		if(startedNewGame)
		{
			HandleNewGame();
		}
		else
		{
			CheckIfHover(loadgame);
			CheckIfHover(newgame);
			CheckIfHover(options);
			CheckIfHover(quit);

			if(alpha < 1)
			{
				alpha += .1f;
			}



			// Only the first label not yet opaque fades in, giving a top-to-bottom sequence.
			if(newgame.alpha < 1)
			{
				newgame.alpha += SettingsManager.modspeed * UnityEngine.Time.deltaTime * .2f;
			}
			else if(loadgame.alpha < 1)
			{
				loadgame.alpha += SettingsManager.modspeed * UnityEngine.Time.deltaTime * .2f;
				// An unattached Load Game label snaps to full alpha so the sequence moves on to
				// options.
				if(loadgame.container == null) loadgame.alpha = 1;
			}
			else if(options.alpha < 1)
			{
				options.alpha += SettingsManager.modspeed * UnityEngine.Time.deltaTime * .2f;
			}
			else if(quit.alpha < 1)
			{
				quit.alpha += SettingsManager.modspeed * UnityEngine.Time.deltaTime * .2f;
			}
			
			CRSoundManager.getInstance().update();
			
			if(alpha >= 1)
			{
				if(Input.GetKeyUp(KeyCode.Escape)) 
				{
					RemoveAllChildren();
					RemoveFromContainer();
					RemoveListenForUpdate();
					title.options = null;
				}
				else
				{
					if(MouseManager.useLeft())
					{
						Vector2 mP = GetLocalMousePosition();
						Rect lCB = getClickBoxForLabel(newgame);
						if(lCB.Contains(mP))
						{
							// Clicked labels toggle between red and white as feedback, and
							// registerLeftUsed follows each handled click.
							if(newgame.color != UnityEngine.Color.red){ newgame.color = UnityEngine.Color.red;}
							else { newgame.color = UnityEngine.Color.white;}
						

							startedNewGame = true;
							MouseManager.registerLeftUsed();
							
						}
						else
						{
							Rect lCB2 = getClickBoxForLabel(loadgame);
							// Load Game also needs to be visible and fully faded in.
							if(lCB2.Contains(mP) && loadgame.isVisible && loadgame.alpha == 1)
							{
								if(loadgame.color != UnityEngine.Color.red){ loadgame.color = UnityEngine.Color.red;}
								else { loadgame.color = UnityEngine.Color.white;}
								resumeGame();
								MouseManager.registerLeftUsed();
								
							}
							else
							{
								Rect lCB3 = getClickBoxForLabel(options);
								if(lCB3.Contains(mP))
								{
									
									if(options.color != UnityEngine.Color.red){ options.color = UnityEngine.Color.red;}
									else { options.color = UnityEngine.Color.white;}
									goToOPtions();
									MouseManager.registerLeftUsed();
									
								}
								else
								{	Rect lCB4 = getClickBoxForLabel(quit);
									if(lCB4.Contains(mP))
									{
										if(quit.color != UnityEngine.Color.red){ quit.color = UnityEngine.Color.red;}
										else { quit.color = UnityEngine.Color.white;}
										quitGame();
										MouseManager.registerLeftUsed();
									}
								}
								
							}
						}
						
						
					}
				}
			}
		}
	} 

	public void HandleNewGame()
	{
		if(SettingsManager.canSkipTutorial == false)
		{
			startNewGame();
		}
		else
		{
			// The prompt is shown on the first frame; on later frames, while startedNewGame stays
			// true, it is updated and its answer read.
			if(YesNoPrompt.active() == false)
			{
				YesNoPrompt.show(this);
				YesNoPrompt.newMessages("Skip tutorial?");
			}
			else
			{
				if(Input.GetKeyUp(KeyCode.Escape)) 
				{
					YesNoPrompt.hide();
					startedNewGame = false;
					
					newgame.color = UnityEngine.Color.white;
					return;
				}
				
				YesNoPrompt.update();
				if(YesNoPrompt.isNo)
				{
					startedNewGame = false;
					YesNoPrompt.hide();
					// No runs the normal new game through the intro, while Yes skips straight to
					// SpaceManager(true).
					startNewGame();
				}
				else if(YesNoPrompt.isYes)
				{
					ClearTitle();
					YesNoPrompt.hide();
					SpaceManager nextScene = new SpaceManager(true);		
					SceneManager.switchToNewScene(nextScene);
				}
			}
		}
	}

	public void goToOPtions()
	{
		CRSoundManager.playSoundEffect("click");
		RemoveAllChildren();
		RemoveListenForUpdate();
		RemoveFromContainer();
		if(title != null)
		{
			title.RemoveAllChildren();
			title.RemoveFromContainer();
			title.RemoveListenForUpdate();
			title.options = null;
			title = null;
		}
		SceneManager.switchToNewScene(new Options(false));
	}

	public void resumeGame()
	{
		CRSoundManager.playSoundEffect("click");
		RemoveAllChildren();
		RemoveFromContainer();
		RemoveListenForUpdate();
		SaveFileScreen nextScene = new SaveFileScreen(false);		
		SceneManager.switchToNewScene(nextScene);
	}

	public void ClearTitle()
	{
		if(title != null)
		{
			title.RemoveAllChildren();
			title.RemoveFromContainer();
			title.RemoveListenForUpdate();
			title = null;
		}

	}

	public Rect getClickBoxForLabel(FLabel label)
	{
		// The box is the text length times 5 wide and 10 high, centred on the label; the
		// half-width uses integer math, so "Load Game" (9 chars) spans label.x - 22 to label.x +
		// 23.
		Rect rect = new Rect( (label.x - label.text.Length * 5/2), 
		                      (label.y - 5),
		                     (label.text.Length * 5), 10);
		return rect;
	}
	void quitGame()
	{
		ClearTitle();
		CRSoundManager.playSoundEffect("click");
		Application.Quit();
	}
	
	void startNewGame()
	{
		StatsAndModiferManager.lastSaveUsed = 4;
		ClearTitle();
		CRSoundManager.playSoundEffect("click");
		RemoveAllChildren();
		RemoveFromContainer();
		RemoveListenForUpdate();
		
		Intro_Stars start = new Intro_Stars();
		SceneManager.switchToNewScene(start);
	}
	
	
	
}
