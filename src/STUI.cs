/*
 * Builds and drives the starmap panel: the map, all-stop button and speed readout, ETA clock and
 * details box. Only the newest instance stays in use, because constructing one tears down the
 * previous one, and the static clearPath and isTraveling go through it. update runs each frame
 * while the panel is shown and MimizedUpdate handles the other case. Both work out the travel
 * speed, zero it for pauses, all-stop, combat, events and a tutorial step, and pass it to the
 * starmap.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class STUI : FContainer
{
	private static STUI instance;
	
	private STUIstarmap starmap;
	
	private STUIClock clock;
	
	private STUIButtons buttons;
	
	private STUIDetails details;	
	
	private float engineSpeed;
	
	public float width;
	public float height;
	
	/// <summary>
	/// Mirrors starmap.isTraveling() and is refreshed during each update.
	/// </summary>
	private static bool traveling;
	
	/// <summary>
	/// One-shot request that becomes an all-stop on the next update.
	/// </summary>
	private static bool overrridetoStopMap;
	
	private FLabel warningLabel;
	
	
	public STUI ()
	{
		
		// Detaches the previous instance so that static calls reach this one.
		if(instance != null)
		{
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;	
		}		
		instance = this;
		FSprite bg = new FSprite("starmap_bg");
		height = bg.height;
		width = bg.width;
		
		AddChild(bg);
		// Side flourishes are added when half the background is smaller than the screen in either
		// dimension.
		if(width / 2 < Futile.screen.width || height / 2 < Futile.screen.height)
		{
			FSprite right = new FSprite("STUI_flourish_right");
			right.x = width / 2 - 1;
			right.y += (right.height / 2 + 38);
			AddChild(right);
			right.MoveToBack();
			
			FSprite left = new FSprite("STUI_flourish_left");
			left.x = - (width / 2) + 1;
			left.y += (left.height / 2 + 38);
			AddChild(left);
			left.MoveToBack();
		}
		
		starmap = new STUIstarmap();
		
		// The map is pinned 13 units below the background's top, and the buttons, clock and
		// details sit in a row 2 units under it.
		starmap.y = (height/2) - starmap.height/2 - 13;
		
		AddChild(starmap);
		
		buttons = new STUIButtons();
		
		buttons.y = starmap.y - starmap.height/2 - buttons.height/2 - 2;
		
		buttons.x = starmap.x - starmap.width/2 + buttons.width/2 + 6;
		
		AddChild(buttons);
		
		clock = new STUIClock();
		
		clock.y = starmap.y - starmap.height/2 - clock.height/2 - 2;
		
		clock.x = -(clock.width/5) + .5f;
		
		AddChild(clock);
		
		details = new STUIDetails();
		
		details.x = starmap.x + starmap.width/2 - details.width/2;
		
		details.y = starmap.y - starmap.height/2 - details.height/2 - 2f;
		
		AddChild(details);
		
		BackButton back = new BackButton();
		back.y = - (height/2) + back.height/2;
		back.y++;
		back.x = width/2 + back.width/2;
		
		AddChild(back);
		
		back.sortZ = 6f;
		
		FLabel label = new FLabel("emulogic", "Interstellaria");
		
		label.sortZ = 7f;
		label.scale = .5f;
		label.x = -label.textRect.width + 30;
		label.y = - (height/2) + 11;
		
		AddChild(label);
		
		warningLabel = new FLabel("emulogic", "ENGINES NOT POWERED AND/OR NAVIGATION INACTIVE");
		
		warningLabel.scale = .5f;
		
		warningLabel.color = Color.red;
		
		warningLabel.alignment = FLabelAlignment.Left;
		// The warning sits near the map's lower-left corner, hidden until update finds a set
		// course with no engine power.
		warningLabel.x = -(starmap.width/2) + 10;
		warningLabel.y = -(starmap.height/2) + 40;
		warningLabel.sortZ = 7f;
		AddChild(warningLabel);
		warningLabel.isVisible = false;
		
	}
	
	public void AddStarAtIndex(int i, CRStarSystem system)
	{
		starmap.AddStarAtIndex(i, system);
	}
	
	public bool NoWelcome()
	{
		return starmap.noWelcome;
	}
	
	public void ClearNoWelcome()
	{
		starmap.noWelcome = false;	
	}
	
	/// <summary>
	/// Moving the map also drops the current course.
	/// </summary>
	public void setStarmapPos(Vector2 v)
	{
		starmap.SetStarmapPosion(v);
		clearPath();
	}
	
	/// <summary>
	/// Needs an STUI to have been constructed.
	/// </summary>
	public static void clearPath()
	{
		instance.starmap.clearDestination();	
		
	}
	
	public STUImainView GetMainView()
	{
		return instance.starmap.GetMainView();
	}
	
	/// <summary>
	/// Creates the sun container on first request.
	/// </summary>
	public FContainer getSunContainer()
	{
		if(starmap.sunContainer == null)
		{
			starmap.sunContainer = new FContainer();
		}
		return starmap.sunContainer;
	}
	
	public bool addedStarsToMap()
	{
		return starmap.addedStarsTOMap;
	}
	
	public void initialMapPos()
	{
		starmap.initialMapPos();
	}
	
	public bool courseSet()
	{
		return starmap.isCourseSet();
	}
	
	public Vector2 getStarmapPOS()
	{
		return starmap.getStarmapPos();
	}
	
	/// <summary>
	/// Reports false while an all-stop is pending, even if the map is still moving.
	/// </summary>
	public static bool isTraveling()
	{
		if(instance.buttons.pleaseAllStop)
		{
			return false;	
		}
		else{
			return traveling;
		}
	}
	
	public float getEngineSpeed()
	{
		// Reads 0 whenever the map is not traveling.
		if(!starmap.isTraveling())
		{
			return 0;
		}
		else{
			return engineSpeed;
		}
	}
	
	public void SetCurrentSystem(CRStarSystem system)
	{
		starmap.SetCurrentSystem(system);	
	}
	
	public bool arrivedAtSystem()
	{
		return starmap.inSolarSystem();	
	}
	
	public void checkDidAdd()
	{
		starmap.addedStarsTOMap = true;
	}
	
	public CRStarSystem getCurrentSystem()
	{
		return starmap.getCurrentStarsystem();
	}
	
	public CRStarSystem getASystemByID(int id)
	{
		return starmap.getASystemByID(id);	
	}
	
	public List<CRStarSystem> getAllStars()
	{
		return starmap.getAllStars();
	}
	
	public void setFromRestockAndShopSaveData()
	{
		starmap.setRestockAndShopDataFromSave();
	}
	
	public void updateMapPositions()
	{
		starmap.updateMapPositions();
	}
	
	public void update()
	{
		if(CombatManager.inCombat && GetMainView().isVisible)
		{
			GetMainView().isVisible = false;	
		}
		
		
		// Clicking inside the map while all-stopped releases the stop, so travel can resume.
		if(buttons.pleaseAllStop && Input.GetMouseButton(0))
		{
			if(starmap.boundingBox().Contains(GetLocalMousePosition()))
			{
				buttons.pleaseAllStop = false;	
			}
		}
		
		if(!CombatManager.inCombat && isTraveling())
		{
			GetMainView().Update();
		}
		
		if(starmap.isTraveling() && !CombatManager.inCombat && !PauseManager.tacticalPause)
		{
			starmap.rollForAlienEncounter();
		}
		
		if(overrridetoStopMap)
		{
			overrridetoStopMap = false;
			buttons.pleaseAllStop = true;
		}
		
		// Speed is shown before it is zeroed below, so the readout keeps the ship's potential
		// speed during pauses and stops.
		float s = StatsAndModiferManager.getTravelSpeed() * .01f;
			
		buttons.updateSpeed(s);
		
		if(PauseManager.tacticalPause || buttons.pleaseAllStop || CombatManager.inCombat|| EventsManager.hasEvent())
		{
			s = 0;
		}
		
		// During tutorial level 2, the ship only moves toward the destination named here.
		if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 2 && StarmapManager.currentDestination != "Trenzalore")
		{
			s = 0;	
		}
		
		// Sums engine energy from ships with navigation. With a course set, no speed and no
		// all-stop, a total of 0 or less shows the warning.
		if(courseSet() && s == 0 && !buttons.pleaseAllStop)
		{
			int engine = 0;
			List<Ship> ships = ShipManager.getAllShips();
			
			foreach(Ship sh in ships)
			{
				if(sh.hasNavigation)
				{
					engine += sh.engineEnergy;	
				}
			}
			
			if(engine <= 0)
			{
				if(!warningLabel.isVisible)
				{
					warningLabel.isVisible = true;	
				}
				// Pulses by dropping alpha .02 per frame and wrapping to 1, a cycle of 50 frames.
				warningLabel.alpha -= .02f;
				if(warningLabel.alpha <= 0)
				{
					warningLabel.alpha = 1;	
				}
			}
		}
		else if(warningLabel.isVisible)
		{
			// The warning hides once a course is set or speed is nonzero.
			if(courseSet() || s != 0)
			{
				warningLabel.isVisible = false;
			}
		}	
		
		
		
		if(PauseManager.tacticalPause)
		{
			s = 0;	
		}
		
		details.update();
		
		starmap.update(s);
		// traveling is refreshed after the map update, so isTraveling reflects this frame's
		// movement.
		if(starmap.isTraveling() && !traveling)
		{
			traveling = true;	
		}
		else if(!starmap.isTraveling() && traveling)
		{
			traveling = false;	
		}
		
		
		if(engineSpeed != s)
		{
			engineSpeed = s;
		}
		
		// Runs only with nonzero speed, since the clock divides distance by speed.
		if(starmap.isCourseSet() && engineSpeed != 0)
		{
			clock.setTime(engineSpeed, starmap.getDistanceFromShipToGoal());
		}
		
		if(!starmap.isCourseSet() && clock.hasTheTime)
		{
			clock.clearTime();
		}
	}
	
	public void center()
	{
		SetPosition(getStarmapPOS());
	}
	
	/// <summary>
	/// The course hint only appears after tutorial level 3.
	/// </summary>
	public void runIntro()
	{
		if(TutorialManager.TutorialLevel() > 3)
		{
			string s1 = "Click on the starmap to set course.";
			string btweeen = " ";
			string s2 = " Shift + Click for multiple points. ";
			string final = s1 + btweeen + s2;
			TextAlertManager.newStarmapString(final);
		}
	}
	
	
	/// <summary>
	/// Keeps map positions, encounters and travel running and hides territories, but skips the
	/// warning, speed readout, details box and clock.
	/// </summary>
	public void MimizedUpdate()
	{
		if(CombatManager.inCombat && GetMainView().isVisible)
		{
			GetMainView().isVisible = false;	
		}
		
		if(!CombatManager.inCombat && isTraveling())
		{
			GetMainView().Update();
		}
		
		updateMapPositions();
			
		if(starmap.isTraveling() && !CombatManager.inCombat && !PauseManager.tacticalPause)
		{
			starmap.rollForAlienEncounter();
		}
		
		if(starmap.territoriesActive())
		{
			starmap.hideTerritories();
		}
		
		if(overrridetoStopMap)
		{
			overrridetoStopMap = false;
			buttons.pleaseAllStop = true;
		}
		
		float s = StatsAndModiferManager.getTravelSpeed() * .01f;
			
		
		if(PauseManager.tacticalPause || buttons.pleaseAllStop || CombatManager.inCombat|| EventsManager.hasEvent())
		{
			s = 0;
		}
		
		if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 2 && StarmapManager.currentDestination != "Trenzalore")
		{
			s = 0;	
		}
		
		// Unlike update, traveling is refreshed before the map moves.
		if(starmap.isTraveling() && !traveling)
		{
			traveling = true;	
		}
		else if(!starmap.isTraveling() && traveling)
		{
			traveling = false;	
		}
		
		starmap.minimizedUpdate(s);
		
		if(engineSpeed != s)
		{
			engineSpeed = s;
		}
	}
}
