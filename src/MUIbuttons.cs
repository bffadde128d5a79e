/*
 * Shows a bar of six HUD buttons: inventory, map, fleet, crew, log and save. Each click handler
 * checks tutorial progress and pause flags before acting. A handler then sets one of the public
 * please flags for other code to read, or sets a static pleaseDisplay on the target screen. Behind
 * each button sits an invisible CRInfoObject with the same sprite and position, used only to give
 * hover text. update runs the log and fleet flashes, started through the static flashLog and
 * flashShip, and checks hover while the mouse is over the bar.
 */
using UnityEngine;
using System;

public class MUIbuttons : MUIobject {
	
	public FButton starmapButton;
	
	/// <summary>
	/// The please flags are only set true in this class; the code that reads them has to clear
	/// them.
	/// </summary>
	public bool pleaseStarmap = false;



	
	public FButton cargoButton;
	
	public bool pleaseCargo = false;

	public FButton crewButton;
	
	public bool pleaseCrew = false;

	public FButton saveButton;
	
	public bool pleaseSave = false;
	
	public FButton shipmButton;

	public FButton logButton;

	public bool pleaseShipmanage = false;


	/// <summary>
	/// Invisible twins of the six buttons, in layout order, that carry the hover text.
	/// </summary>
	private CRInfoObject[] objects;

	public static bool flashLog;
	public static bool flashShip;

	/// <summary>
	/// Number of fade-in pulses left in a log flash; flashAmountOG restores it once a flash ends.
	/// </summary>
	private int flashAmount = 5;
	private int flashAmountOG = 5;

	public MUIbuttons () : base() {

		flashLog = false;
		flashShip = false;

		setSprite ("buttonsui");
		objects = new CRInfoObject[6];
		cargoButton = new FButton("cargobtnUP", "cargobtnDOWN");
		// Buttons run left to right from the left edge of the background; each centre is placed
		// one previous-button width plus one unit further right, which leaves a one-unit gap when
		// widths match.
		cargoButton.x = - (width/2) + 1 + cargoButton.sprite.width/2;
		cargoButton.y = 2;
		cargoButton.SignalRelease += HandleCargoSignalRelease;
		AddChild (cargoButton);

		objects[0] = new CRInfoObject();
		objects[0].setSprite("cargobtnUP");
		objects[0].isVisible = false;
		objects[0].x = cargoButton.x;
		objects[0].y = cargoButton.y;
		AddChild(objects[0]);
		objects[0].hoverInfo = "Inventory (I)";
		
		starmapButton = new FButton("mapbtnUP", "mapbtnDOWN");
		starmapButton.x = cargoButton.x + cargoButton.sprite.width + 1;
		starmapButton.y = cargoButton.y;
		starmapButton.SignalRelease += HandleStarmapSignalRelease;
		AddChild (starmapButton);

		objects[1] = new CRInfoObject();
		objects[1].setSprite("mapbtnUP");
		objects[1].isVisible = false;
		objects[1].x = starmapButton.x;
		objects[1].y = starmapButton.y;
		AddChild(objects[1]);
		objects[1].hoverInfo = "Map (M)";

		shipmButton = new FButton("fleetUP", "fleetDOWN");
		shipmButton.x = starmapButton.x + starmapButton.sprite.width + 1;
		shipmButton.y = cargoButton.y;
		AddChild (shipmButton);
		shipmButton.SignalRelease += HandleSHIPMSignalRelease;

		objects[2] = new CRInfoObject();
		objects[2].setSprite("fleetUP");
		objects[2].isVisible = false;
		objects[2].x = shipmButton.x;
		objects[2].y = shipmButton.y;
		AddChild(objects[2]);
		objects[2].hoverInfo = "Fleet Manager (F)";

		crewButton = new FButton("crewBTNUP", "crewBTNDOWN");
		crewButton.x = shipmButton.x + shipmButton.sprite.width + 1;
		crewButton.y = cargoButton.y;
		AddChild (crewButton);
		crewButton.SignalRelease += HandleCrewSignalRelease;

		objects[3] = new CRInfoObject();
		objects[3].setSprite("crewBTNUP");
		objects[3].isVisible = false;
		objects[3].x = crewButton.x;
		objects[3].y = crewButton.y;
		AddChild(objects[3]);
		objects[3].hoverInfo = "Crew Files (C)";

		logButton = new FButton("logBTNUP", "logBTNDOWN");
		logButton.x = crewButton.x + crewButton.sprite.width + 1;
		logButton.y = cargoButton.y;
		AddChild (logButton);
		logButton.SignalRelease += HandleLogSignalRelease;

		objects[4] = new CRInfoObject();
		objects[4].setSprite("logBTNUP");
		objects[4].isVisible = false;
		objects[4].x = logButton.x;
		objects[4].y = logButton.y;
		AddChild(objects[4]);
		objects[4].hoverInfo = "Log (L)";

		saveButton = new FButton("saveBTNUP", "saveBTNDOWN");
		saveButton.x = logButton.x + logButton.sprite.width + 1;
		saveButton.y = logButton.y;
		AddChild (saveButton);
		saveButton.SignalRelease += HandleSaveSignalRelease;

		objects[5] = new CRInfoObject();
		objects[5].setSprite("saveBTNUP");
		objects[5].isVisible = false;
		objects[5].x = saveButton.x;
		objects[5].y = saveButton.y;
		AddChild(objects[5]);
		objects[5].hoverInfo = "Save/load (esc)";
	
	}

	public void update() {

		// A log flash is a series of fade-ins at 1.5 alpha per second. Each time alpha reaches 1
		// the counter drops, and while pulses remain alpha goes back to 0. With the start value of
		// 5 that makes five pulses. After the last pulse the counter resets and alpha stays at 1.
		if (logButton.alpha < 1F) {
			logButton.alpha += 1.5F * Time.deltaTime;
			if (logButton.alpha >= 1F) {
				flashAmount--;
				if (flashAmount <= 0)
					flashAmount = flashAmountOG;
				else
					logButton.alpha = 0F;
			}
		}

		// Starting a flash only zeroes alpha; the fade above begins on the next call.
		if (flashLog) {
			logButton.alpha = 0F;
			flashLog = false;
		}

		// The fleet button keeps pulsing until flashShip is cleared, which its click handler does.
		if (flashShip) {
			if (shipmButton.alpha < 1F) {
				shipmButton.alpha += 1.5F * Time.deltaTime;
				if (shipmButton.alpha >= 1F)
					shipmButton.alpha = 0F;
			} else {
				shipmButton.alpha = 0F;
			}
		}

		// Reads the mouse through the container, so the bar must be added to one before update
		// runs.
		if (boundingBox().Contains (container.GetLocalMousePosition ())) {
			for (int i = 0; i < objects.Length; i++) {
				HoverInfoManager.checkIfHovering (objects [i]);
			}
		}
	
	}

	private void HandleLogSignalRelease(FButton button) {
		// Before tutorial level 9 the log, fleet, crew and cargo buttons are refused with an
		// alert.
		if (!TutorialManager.TutorialComplete () && TutorialManager.TutorialLevel() <= 8) {
			TextAlertManager.newSingleStringAlert ("This function only available to the captain");
		} else {
			// Does nothing while the quest log is already open.
			if(!PauseManager.softPause && !PauseManager.pause && !PUquestlog.Active()) {
				MouseManager.registerLeftUsed();
				logButton.SetColors (Color.white, Color.white);
				PUquestlog.pleaseDisplay = true;
			}
		}
	}

	private void HandleSHIPMSignalRelease(FButton button) {
		if (!TutorialManager.TutorialComplete () && TutorialManager.TutorialLevel() <= 8) {
			TextAlertManager.newSingleStringAlert ("This function only available to the captain");
		} else {
			if (!PauseManager.softPause && !PauseManager.pause && !ShipMenu.active()) {
				ShipMenu.pleaseDisplay = true;
				MouseManager.registerLeftUsed();
				shipmButton.SetColors(Color.white, Color.white);
				shipmButton.alpha = 1F;
				flashShip = false;
				// A tutorial arrow is removed only when the first arrow points at this button.
				if (TutorialManager.GetArrowCount () > 0) {
					if (TutorialManager.GetArrows () [0].container == shipmButton)
						TutorialManager.ClearArrows ();
				}
			}
		}
	}

	private void HandleSaveSignalRelease(FButton button) {
		if(!PauseManager.softPause && !PauseManager.pause){
			MouseManager.registerLeftUsed();
			pleaseSave = true;
		}

	}


	private void HandleCrewSignalRelease(FButton button) {
		if (!TutorialManager.TutorialComplete () && TutorialManager.TutorialLevel () <= 8) {
			TextAlertManager.newSingleStringAlert ("This function only available to the captain");
		} else {
			// At tutorial levels 9 to 12, outside combat, opening crew files also hides an open
			// objective window.
			if (!TutorialManager.TutorialComplete () && TutorialManager.TutorialLevel () > 8
			    && !CombatManager.inCombat && TutorialManager.TutorialLevel () < 13 && ObjectiveWindow.active ()) {
				ObjectiveWindow.hide ();
			}

			if (!TutorialManager.TutorialComplete () && TutorialManager.GetArrowCount () > 0) {
				if (TutorialManager.GetArrows () [0].container == crewButton)
					TutorialManager.ClearArrows ();
			}
			if (!PauseManager.softPause && !PauseManager.pause) {

				MouseManager.registerLeftUsed ();
				pleaseCrew = true;
				crewButton.SetColors (Color.white, Color.white);
			}
		}
	}
	

	private void HandleCargoSignalRelease(FButton button) {
		if (!TutorialManager.TutorialComplete () && TutorialManager.TutorialLevel() <= 8) {
			TextAlertManager.newSingleStringAlert ("This function only available to the captain");
		} else if (!TutorialManager.TutorialComplete () && TutorialManager.TutorialLevel () == 9
		    && TutorialManager.GetCountdown () > 0f) {
			TextAlertManager.newSingleStringAlert ("This function will be available soon");
		} else {
			if (!PauseManager.softPause && !PauseManager.pause) {
				MouseManager.registerLeftUsed ();
				pleaseCargo = true;



				// Before tutorial level 15, opening the inventory at the planet "Trade Co" hides
				// the objective window.
				if (!TutorialManager.TutorialComplete () 
				    && TutorialManager.TutorialLevel () < 15 && StarmapManager.atPlanet && StarmapManager.currentPlanet == "Trade Co"
				    && ObjectiveWindow.active ()) {
					ObjectiveWindow.hide ();
				}

				if (!TutorialManager.TutorialComplete () && TutorialManager.GetArrowCount () > 0) {
					if (TutorialManager.GetArrows () [0].container == cargoButton)
						TutorialManager.ClearArrows ();
				}
			}
		}
	}
	
	private void HandleStarmapSignalRelease(FButton button) {
		// Map and save have no tutorial gate; only the pause flags block them.
		if(!PauseManager.softPause && !PauseManager.pause){
			MouseManager.registerLeftUsed();
			pleaseStarmap = true;
		}
	
	}
}
