/*
 * Draws one weapon slot of the ship HUD: a name label, an eleven-frame charge meter and an
 * auto-fire toggle icon, all mirroring a bound ShipGun. equip binds a gun and clearData unbinds
 * it, and update is meant to run each frame. On each run, update refreshes the label from the
 * gun's power state and recolors the toggle on hover. It also redraws the meter through
 * updateCooldownData and updateCooldownMeter, and flips auto fire on a click or a pending
 * hotkeyTurnOn. The toggle has three looks, tracked by autoShowingNoPWR and autoFireOn: no power
 * (white), off (red) and on (lime). The gun's own autoFire flag is set alongside them.
 */
using UnityEngine;
using System;

public class MUIGunSlot : FContainer {

	public FLabel label;
	/// <summary>
	/// Null until equip and again after clearData; powerUp and fired read it without a null check,
	/// so they need a gun bound first.
	/// </summary>
	private ShipGun equippedGun;

	private FButton fireButton;

	public int gunSlot;

	public float width;
	public float height;

	/// <summary>
	/// True while the toggle shows the no-power sprite; update then keeps it white and skips hover
	/// coloring.
	/// </summary>
	private bool autoShowingNoPWR;


	
	public string name = string.Empty;
	
	private FSprite charge;
	private FAtlasElement[] loadFrames;
	/// <summary>
	/// Frames weaponcharge0 to weaponcharge10, one per ten-percent band plus a frame for full
	/// charge.
	/// </summary>
	private static int numFrames = 11;

	public bool isEquipped = false;
	public bool isEnemyEquipped = false;

	


	/* This instantiates the UI in some formatted way */
	public MUIGunSlot() : base() {
	
		isEquipped = false;
		setupGraphics ();
	
		// The button is measured only to place the charge meter; it is never added as a child and
		// is dropped at the end of the constructor.
		fireButton = new FButton("gunBTNUP", "gunBTNDOWN");
		charge = new FSprite ("weaponcharge0");

		fireButton.x = fireButton.sprite.width/2 + 7;
		charge.x = fireButton.x - charge.width/2 - fireButton.sprite.width/2 - 12;
		charge.y = fireButton.y;
		AddChild(charge);


		label = new FLabel ("emulogic", string.Empty);
		label.alignment = FLabelAlignment.Left;
		label.x = -117f;
		label.scale = 0.5f;
		label.color = Color.red;
		AddChild (label);

		// Starts invisible; update fades it in.
		label.alpha = 0f;

		autoFire = new CRInfoObject ();
		autoFire.setSprite ("autoPWR");
		// Puts the toggle icon just left of the charge meter with a two-unit gap.
		autoFire.x = charge.x - charge.width / 2f - autoFire.width - 2f;
		autoFire.y = charge.y - 2f;
		autoFire.alpha = 0.8f;
		autoFire.hoverInfo = string.Empty;

		AddChild(autoFire);

		autoShowingNoPWR = true;
		isEquipped = false;

		fireButton.RemoveAllChildren ();
		fireButton.RemoveFromContainer ();
		fireButton = null;

	}


	


	/* Get back Cooldown Percent */
	private float prevPercent = 9999f;
	/// <summary>
	/// Returns the last percent drawn by updateCooldownMeter, at most 100; before any draw it is
	/// the 9999 start value, which also forces the first draw.
	/// </summary>
	public float getCooldownPercent() {
		return prevPercent;
	}

 	
	/// <summary>
	/// Fires by hand only with a target, no pause of either kind, charge at or above chargeTime,
	/// auto fire off and combat on; hiding the label lets update fade it back in.
	/// </summary>
	private void HandleSignalRelease(FButton button) {
		// check if it has a target
		
		if ((equippedGun != null) && equippedGun.hasATarget && !PauseManager.softPause && !PauseManager.pause && (equippedGun.currentCharge >= equippedGun.chargeTime) && !equippedGun.autoFire)
		{
			if (CombatManager.inCombat){
				equippedGun.fireGun ();
				MouseManager.registerLeftUsed();
				label.alpha = 0f;
			}
		}
	}

	public bool filled() {
		return isEquipped;
	}


	/* Setup the Sprites */
	private void setupGraphics() {
		loadFrames = new FAtlasElement[numFrames];
		FAtlasManager _atlasManager = Futile.atlasManager;
		for (int i = 0; i < numFrames; i++) {
			loadFrames [i] = _atlasManager.GetElementWithName ("weaponcharge" + i);
		}
	}

	


	/// <summary>
	/// Moves the icon from the no-power look to red off; the check before the label tests this
	/// slot's own name field, not the gun's.
	/// </summary>
	public void powerUp() {
		if (autoShowingNoPWR) {
			autoFire.setSprite ("autoOFF");
			autoFire.setColor (HexToColor (DBred ()));
			autoShowingNoPWR = false;
		}
		if (name != null)
			label.text = equippedGun.name;

	}

	public void powerDown() {
		powerDownAutoFire ();
	}

	/* Updates the UI */
	public void update() {
		// A label that differs from the gun name means a new gun or returning power, so the icon
		// is reset to match the gun's autoFire flag.
		if (equippedGun != null && equippedGun.isPowered) {
			if (label.text != equippedGun.name) {
				label.text = equippedGun.name;

				if (!equippedGun.autoFire) {
					autoFire.setElement (Futile.atlasManager.GetElementWithName ("autoOFF"));
					autoFire.setColor (HexToColor (DBred ()));
					autoShowingNoPWR = false;
				} else if (equippedGun.autoFire) {
					autoFire.setElement (Futile.atlasManager.GetElementWithName ("autoON"));
					autoFire.setColor (HexToColor (DBlime ()));
					autoShowingNoPWR = false;
				}
			}
		}

		// Fades in at 0.1 alpha per second, scaled by modspeed.
		if (label.alpha < 1F)
			label.alpha += 0.1F * SettingsManager.modspeed * Time.deltaTime;

		// The hover text is built once, the first time the icon leaves the no-power look, with
		// buttonnumber as the shown key.
		if (!autoShowingNoPWR) {
			if (autoFire.hoverInfo == string.Empty)
				autoFire.hoverInfo = "On/Off (" + buttonnumber + ")";
		

			HoverInfoManager.checkIfHovering (autoFire);
			// When hovered the icon previews the other state (red while on, lime while off);
			// otherwise it shows the current one. Color is set only when it differs.
			if (autoFire.boundingBox().Contains (GetLocalMousePosition ())) {
				if (autoFireOn) {
					if (autoFire.currentColor () != HexToColor (DBred ()))
						autoFire.setColor (HexToColor (DBred ()));
				} else {
					if (autoFire.currentColor () != HexToColor (DBlime ()))
						autoFire.setColor (HexToColor (DBlime ()));
				}
			} else {
				if (autoFireOn) {
					if (autoFire.currentColor () != HexToColor (DBlime ()))
						autoFire.setColor (HexToColor (DBlime ()));
				} else {
					if (autoFire.currentColor () != HexToColor (DBred ()))
						autoFire.setColor (HexToColor (DBred ()));
				}
			}
				
		} else {
			if (autoFire.currentColor () != Color.white)
				autoFire.setColor (Color.white);
		}
		if (equippedGun != null && isEquipped) {
				updateCooldownData ();

				bool turnOn = false;

				if (Input.GetMouseButtonUp (0) && autoFire.boundingBox ().Contains (GetLocalMousePosition ()))
					turnOn = true;
				

				// The hotkey flag is consumed even when the gun has no power, so a press while
				// unpowered is dropped, not held.
				if (hotkeyTurnOn) {
					hotkeyTurnOn = false;
					turnOn = true;
				}



			if (turnOn && equippedGun.isPowered) {
				
					if (autoFireOn)
						turnOffAutoFires ();
					else
						turnOnAutoFire ();
					
					MouseManager.registerLeftUsed ();

			}
		

		}
			

	}


	public bool hotkeyTurnOn;

	private void updateCooldownData() {

		// Runs only until charge passes chargeTime + 1, so a fully charged gun stops updating the
		// meter and power text here.
		if (equippedGun.currentCharge < equippedGun.chargeTime + 1f)
		{
			// On losing power the label reads "no power", a red "-Power" floats up and the icon
			// goes to the no-power look.
			if(equippedGun != null && !equippedGun.isPowered && label.text != "no power"){
				label.text = "no power";
				if(label.container != null){
					TextFX newMessage = new TextFX("-Power", new Vector2(label.x+15, label.y), Color.red);
					newMessage.x = label.x+15;
					newMessage.y =  label.y;
					label.container.AddChild(newMessage);
					SpecialFX.runTextEffect(newMessage);
				}

				powerDownAutoFire();

			
				
			}else if(equippedGun.isPowered && label.text == "no power"){

				// Power is back: turnOffAutoFires leaves the no-power look for off, so auto fire
				// has to be switched on again.
				label.text = equippedGun.name;

				turnOffAutoFires();

				if(label.container != null){
					TextFX newMessage = new TextFX("+Power", new Vector2(label.x+15, label.y), Color.green);
					newMessage.x = label.x+15;
					newMessage.y =  label.y;
					label.container.AddChild(newMessage);
					SpecialFX.runTextEffect(newMessage);
				}
			}
			
			
			// Gives charge as a percent of chargeTime: chargeTime 200 and currentCharge 50 give
			// 200/100 = 2 and 50/2 = 25.
			float actualChargeTime = equippedGun.chargeTime / 100;
			float percent = equippedGun.currentCharge / actualChargeTime;
			if (!PauseManager.tacticalPause)
				updateCooldownMeter(percent);

		}
	}


	

	private void updateCooldownMeter(float percent) {

		// Caps overcharge at 100 so the full frame is used.
		if (percent > 100) {
			percent = 100;
		}

		// Skips redrawing when the value has not changed.
		if (prevPercent != percent) {
			prevPercent = percent;


			// The bands overlap and later blocks win, so the frames split as [0,9], (9,19],
			// (19,29] and so on up to (79,90), [90,100) and 100. For example, 25 gives frame 2 and
			// a red label. The label turns yellow only for values above 49 and below 60. From 60
			// to 99 it keeps its earlier color, and it turns green at 100. Negative values change
			// nothing.
			if (percent >= 0 && percent < 11) {
				charge.element = (loadFrames [0]);
					if (label.color != Color.red) {
						label.color = Color.red;
					}
			}
			if (percent > 9 && percent < 20) {
				charge.element = (loadFrames [1]);
					if (label.color != Color.red) {
						label.color = Color.red;
					}
			}
			if (percent > 19 && percent < 30) {
				charge.element = (loadFrames [2]);
					if (label.color != Color.red) {
						label.color = Color.red;
					}
			}
			if (percent > 29 && percent < 40) {
				charge.element = (loadFrames [3]);
					if (label.color != Color.red) {
						label.color = Color.red;
					}
			}
			if (percent > 39 && percent < 50) {
				charge.element = (loadFrames [4]);
					if (label.color != Color.red) {
						label.color = Color.red;
					}
			}
			if (percent > 49 && percent < 60) {
				charge.element = (loadFrames [5]);
				label.color = Color.yellow;
			}
			if (percent > 59 && percent < 70) {
				charge.element = (loadFrames [6]);
			}
			if (percent > 69 && percent < 80) {
				charge.element = (loadFrames [7]);
			}
			if (percent > 79 && percent < 90) {
				charge.element = (loadFrames [8]);
			}
			if (percent >= 90 && percent < 100) {
				charge.element = (loadFrames [9]);
			}
			if (percent >= 100) {
				charge.element = (loadFrames [10]);
					label.color = Color.green;
			}
		}
	}



	/// <summary>
	/// Rebinding the same gun does nothing; isEquipped is set only for a named gun, and auto fire
	/// is switched on only if the gun wants it and has power.
	/// </summary>
	public void equip(ShipGun gun) {
		if (gun != equippedGun) {
			equippedGun = gun;
			if (gun.name != string.Empty)
				isEquipped = true;
			if (gun.autoFire && gun.isPowered)
				turnOnAutoFire ();

			label.text = gun.name;
		}
	}

	/// <summary>
	/// Resets the meter to frame 0 and a red label.
	/// </summary>
	public void clearData() {
		equippedGun = null;
		isEquipped = false;
		turnOffAutoFires ();
		label.text = string.Empty;
		updateCooldownMeter (0f);
	}

	public ShipGun getGunData() {
		return equippedGun;
	}

	public bool fired() {
		return equippedGun.fired;
	
	}

	private bool autoFireOn;

	private CRInfoObject autoFire;

	private FAtlasElement onElement;

	public int buttonnumber;


	/// <summary>
	/// Needs the gun to be engaged; otherwise only an alert is shown.
	/// </summary>
	private void turnOnAutoFire() {
		if (!autoFireOn) {
			if (equippedGun.isEngaged) {
				autoFireOn = true;
				autoShowingNoPWR = false;
				autoFire.setElement (Futile.atlasManager.GetElementWithName ("autoON"));
				equippedGun.autoFire = true;
			} else {
				TextAlertManager.newSingleStringAlert ("Please activate tactical station to turn on gun");
			}
		}
	}

	/// <summary>
	/// Leaves autoFireOn as it is; turnOffAutoFires on power return clears it.
	/// </summary>
	private void powerDownAutoFire() {
		autoShowingNoPWR = true;
		autoFire.setElement (Futile.atlasManager.GetElementWithName ("autoPWR"));
		autoShowingNoPWR = true;
		if (equippedGun != null) {
			equippedGun.autoFire = false;
		}
	}

	/// <summary>
	/// Acts in the on state and in the no-power state, so it also serves to leave the no-power
	/// look.
	/// </summary>
	private void turnOffAutoFires() {

		if (autoFireOn || autoShowingNoPWR) {
			autoFireOn = false; 
			autoShowingNoPWR = false; 
			autoFire.setElement (Futile.atlasManager.GetElementWithName ("autoOFF"));
			autoFire.setColor (HexToColor (DBred ()));
			if (equippedGun != null) {
				equippedGun.autoFire = false;
			}
		}
	}










}
