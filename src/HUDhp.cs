/*
 * A HUD panel for the selected crewman. It shows a name row with two arrows that cycle through the
 * crew, health and armor meters with numbers, and inventory, log, take-off and save buttons.
 * Button handlers act only when nothing is paused and no quest log, trade or communications screen
 * is active; take-off and inventory just raise pleasePod and pleaseINv. updateStats, given the
 * current crewman, refreshes the name and meters, plays a one-time charge-up animation until
 * ranCharge is set, and runs the log button's flashing. UpdateSelections and HandleSwapping move
 * currentIndex through the crew, looking for crewmen whose ship index is 0.
 */
using System;
using UnityEngine;

public class HUDhp : MUIobject
{
	public HUDhp()
	{
		// disabled is static on MUIobject, so this clears it for every MUIobject, not only for
		// this panel.
		MUIobject.disabled = false;
		// The hover area starts with no size. updateStats sizes it over the name text each time
		// the name changes.
		base.AddChild(this.hover);
		this.setSprite("planetStatus");
		this.nameLabel = new FLabel("emulogic", string.Empty);
		this.nameLabel.scale = 0.5f;
		this.nameLabel.y = this.height / 2f - 5.5f;
		this.nameLabel.alignment = FLabelAlignment.Left;
		this.nameLabel.x = -(this.width / 2f) + 11f;
		base.AddChild(this.nameLabel);
		this.leftBTN = new UIArrow();
		this.leftBTN.setSprite("leftFileBTN");
		this.leftBTN.x = this.nameLabel.x - 1f - this.leftBTN.width / 2f;
		this.leftBTN.y = this.nameLabel.y;
		base.AddChild(this.leftBTN);
		this.rightBTN = new UIArrow();
		this.rightBTN.setSprite("rightFileBTN");
		this.rightBTN.x = this.nameLabel.x + 135f;
		this.rightBTN.y = this.leftBTN.y;
		base.AddChild(this.rightBTN);
		this.hover.hoverInfo = "Current Crewmen (tab)";
		this.leftBTN.hoverInfo = "Current Crewmen (tab)";
		this.rightBTN.hoverInfo = "Current Crewmen (tab)";
		// The meters start on frame 0 of the garmor and gshields sets, which runMeterCharge steps
		// through. After the charge-up, updateArmor and updateShields use the armor and shields
		// sets instead.
		this.shieldMeter = new FSprite("gshields0");
		this.healthMeter = new FSprite("garmor0");
		this.shieldMeter.x = -(this.shieldMeter.width / 2f) - 6f - 11f;
		this.shieldMeter.y = this.height / 2f - this.shieldMeter.height / 2f - 13f;
		this.healthMeter.x = this.shieldMeter.x;
		this.healthMeter.y = this.shieldMeter.y - 12f;
		base.AddChild(this.healthMeter);
		base.AddChild(this.shieldMeter);
		// The labels are paired by position: Health sits beside healthMeter and Armor beside
		// shieldMeter, each right-aligned 13 units left of the meter's left edge.
		this.healthLabel = new FLabel("emulogic", "Health");
		this.shieldLabel = new FLabel("emulogic", "Armor");
		this.healthLabel.scale = 0.5f;
		this.shieldLabel.scale = 0.5f;
		this.healthLabel.alignment = FLabelAlignment.Right;
		this.shieldLabel.alignment = FLabelAlignment.Right;
		this.shieldLabel.x = this.shieldMeter.x - 2f - this.shieldMeter.width / 2f - 11f;
		this.shieldLabel.y = this.shieldMeter.y;
		this.healthLabel.y = this.healthMeter.y;
		this.healthLabel.x = this.shieldLabel.x;
		base.AddChild(this.shieldLabel);
		base.AddChild(this.healthLabel);
		this.shieldNumbers = new FLabel("emulogic", "0");
		this.shieldNumbers.scale = 0.5f;
		this.shieldNumbers.alignment = FLabelAlignment.Left;
		this.shieldNumbers.x = this.shieldMeter.x + this.shieldMeter.width / 2f + 3f;
		this.shieldNumbers.y = this.shieldLabel.y;
		base.AddChild(this.shieldNumbers);
		this.healthNumbers = new FLabel("emulogic", "0");
		this.healthNumbers.scale = 0.5f;
		this.healthNumbers.alignment = FLabelAlignment.Left;
		this.healthNumbers.x = this.shieldNumbers.x;
		this.healthNumbers.y = this.shieldNumbers.y - 12f;
		base.AddChild(this.healthNumbers);
		this.invbtn = new FButton("gcargobtnUP", "gcargobtnDOWN");
		// The inventory button's right edge lands at x = 50. The log, take-off and save buttons
		// follow to its right with 1-unit gaps.
		this.invbtn.x = 50f - this.invbtn.sprite.width / 2f;
		this.invbtn.y += this.invbtn.sprite.height / 2f - 0.5f + 5f - 0.5f;
		base.AddChild(this.invbtn);
		this.logButton = new FButton("logBTNUP", "logBTNDOWN");
		this.logButton.x = this.invbtn.x + this.invbtn.sprite.width + 1f;
		this.logButton.y = this.invbtn.y;
		base.AddChild(this.logButton);
		this.logButton.SignalRelease += this.HandleLogSignalRelease;
		this.podbtn = new FButton("launchBTNUP", "launchBTNDOWN");
		this.podbtn.x = this.logButton.x + this.logButton.sprite.width + 1f;
		this.podbtn.y = this.logButton.y;
		base.AddChild(this.podbtn);
		this.saveButton = new FButton("psaveBTNUP", "psaveBTNDOWN");
		this.saveButton.x = this.podbtn.x + this.podbtn.sprite.width + 1f;
		this.saveButton.y = this.podbtn.y;
		base.AddChild(this.saveButton);
		this.invbtn.SignalRelease += this.HandleInvSignalRelease;
		this.podbtn.SignalRelease += this.HandlePodSignalRelease;
		// Save reacts on press; the other three buttons react on release.
		this.saveButton.SignalPress += this.HandleSaveSignalPress;
		// These are invisible overlays at each button's position that carry hover text for
		// hovercheck. The index order is inventory, take-off, log, save, which is not the order on
		// screen.
		this.objects = new CRInfoObject[4];
		this.objects[0] = new CRInfoObject();
		this.objects[0].x = this.invbtn.x;
		this.objects[0].y = this.invbtn.y;
		this.objects[0].setSprite("gcargobtnUP");
		this.objects[0].hoverInfo = "Inventory (I)";
		this.objects[0].isVisible = false;
		base.AddChild(this.objects[0]);
		this.objects[1] = new CRInfoObject();
		this.objects[1].x = this.podbtn.x;
		this.objects[1].y = this.podbtn.y;
		this.objects[1].setSprite("launchBTNUP");
		this.objects[1].hoverInfo = "Take Off (O)";
		this.objects[1].isVisible = false;
		base.AddChild(this.objects[1]);
		this.objects[2] = new CRInfoObject();
		this.objects[2].x = this.logButton.x;
		this.objects[2].y = this.logButton.y;
		this.objects[2].setSprite("logBTNUP");
		this.objects[2].hoverInfo = "Log (L)";
		this.objects[2].isVisible = false;
		base.AddChild(this.objects[2]);
		this.objects[3] = new CRInfoObject();
		this.objects[3].x = this.saveButton.x;
		this.objects[3].y = this.saveButton.y;
		this.objects[3].setSprite("psaveBTNUP");
		this.objects[3].hoverInfo = "Save/Load (esc)";
		this.objects[3].isVisible = false;
		base.AddChild(this.objects[3]);
	}

	private void HandleSaveSignalPress(FButton button)
	{
		// Save/load opens only while landed and not taking off, with no pause or overlay screen
		// active. Setting pause then blocks all four button handlers until something else clears
		// it.
		if (PlanetManager.getInstance().landed && !PlanetManager.getInstance().takeOff && !PauseManager.softPause && !PauseManager.pause && !PUquestlog.Active() && !PUtrade.active() && !CommunicationsScreen.active())
		{
			MouseManager.registerLeftUsed();
			IGmainMenu igmainMenu = new IGmainMenu(null);
			// The menu is added to this panel's grandparent container, so both container levels
			// must exist when the button is pressed.
			base.container.container.AddChild(igmainMenu);
			igmainMenu.sortZ = 1000f;
			PauseManager.pause = true;
		}
	}

	private void HandleLogSignalRelease(FButton button)
	{
		if (!PauseManager.softPause && !PauseManager.pause && !PUquestlog.Active() && !PUtrade.active() && !CommunicationsScreen.active())
		{
			MouseManager.registerLeftUsed();
			this.logButton.SetColors(Color.white, Color.white);
			// This only requests the quest log through its static flag; the log is not opened
			// here.
			PUquestlog.pleaseDisplay = true;
		}
	}

	private void HandlePodSignalRelease(FButton button)
	{
		// This tutorial check runs before the pause checks. Through tutorial level 8, take-off is
		// refused with an alert while any crewman is still in the level's area map container.
		if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 8)
		{
			foreach (Crewmen crewmen in CrewmenManager.getAllCrewmen())
			{
				if (crewmen.container == PlanetManager.getLevel().area.map)
				{
					TextAlertManager.newHUDdetailstring("All crewmen must be on ship to take off");
					return;
				}
			}
		}
		if (!PauseManager.softPause && !PauseManager.pause && !PUquestlog.Active() && !PUtrade.active() && !CommunicationsScreen.active())
		{
			MouseManager.registerLeftUsed();
			// This is only a request; HUDmain copies it into its own pleasePod and clears this
			// one.
			this.pleasePod = true;
		}
	}

	private void HandleInvSignalRelease(FButton button)
	{
		if (!PauseManager.softPause && !PauseManager.pause && !PUquestlog.Active() && !PUtrade.active() && !CommunicationsScreen.active())
		{
			MouseManager.registerLeftUsed();
			this.pleaseINv = true;
			TutorialManager.ClearArrows();
		}
	}

	public void clearStats()
	{
		// ranCharge is set true first so updateArmor and updateShields write final frames. With
		// {0, 100}, the percent is 0 and the step is 0, giving armor0 and shields0.
		this.ranCharge = true;
		float[] emptyStats = new float[2];
		emptyStats[1] = 100f;
		this.updateArmor(emptyStats);
		this.updateShields(emptyStats);
		// The numbers are set directly because the update methods do nothing when the stored value
		// is already 0.
		this.shieldNumbers.text = "0";
		this.healthNumbers.text = "0";
		// This goes back to false so the next crewman's values replay the charge-up from frame 0,
		// with both charge counters reset below.
		this.ranCharge = false;
		this.nameLabel.text = string.Empty;
		this.nameString = string.Empty;
		this.counter = 20;
		this.shieldPercent = 0;
		this.healthPercent = 0;
		this.currentIndex = 999;
		this.chargeShield = 0;
		this.chargehealth = 0;
	}

	public void hovercheck()
	{
		for (int i = 0; i < this.objects.Length; i++)
		{
			if (this.objects[i].boundingBox().Contains(base.GetLocalMousePosition()))
			{
				HoverInfoManager.checkIfHovering(this.objects[i]);
			}
		}
	}

	public void HandleSwapping()
	{
		// Clearing this lets the next arrow click in UpdateSelections trigger another swap.
		this.adjustedIndex = false;
		if (CrewmenManager.getAllCrewmen().Count <= 0)
		{
			this.currentIndex = 999;
			CrewmenManager.clearSelection();
		}
		else
		{
			// With one crewman, that crewman is selected whatever its ship index, and the camera
			// does not move.
			if (CrewmenManager.getAllCrewmen().Count == 1)
			{
				CrewmenManager.clearSelection();
				CrewmenManager.getCrewmanByIndex(0).isSelected = true;
				CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(0));
				this.currentIndex = 0;
				return;
			}
			CrewmenManager.clearSelection();
			// A single wrap brings the index back into range; the 999 sentinel lands on index 0.
			if (this.currentIndex >= CrewmenManager.getAllCrewmen().Count)
			{
				this.currentIndex = 0;
			}
			else if (this.currentIndex < 0)
			{
				this.currentIndex = CrewmenManager.getAllCrewmen().Count - 1;
			}
			int attempts = 0;
			// This searches from currentIndex in direction whichWay for a crewman at ship index 0.
			// The attempts cap of Count + 3 ends the search before Count × 3. With 3 crewmen and
			// none at ship index 0, attempt 7 exceeds 6 and sets 999, and nobody stays selected
			// because the selection was cleared above.
			for (int i = 0; i < CrewmenManager.getAllCrewmen().Count * 3; i++)
			{
				attempts++;
				if (CrewmenManager.getCrewmanByIndex(this.currentIndex).getCurrentShipIndex() == 0)
				{
					// If the crewman is on the map, the camera centers on and follows them.
					// Otherwise the camera centers on the drop point and currentSelections becomes
					// 9999.
					if (CrewmenManager.getCrewmanByIndex(this.currentIndex).container == PlanetManager.getLevel().area.map)
					{
						for (int j = 0; j < 100; j++)
						{
							PlanetManager.getLevel().centerCamera(CrewmenManager.getCrewmanByIndex(this.currentIndex).GetPosition());
						}
						CrewmenManager.SetCurrentFollow(CrewmenManager.getCrewmanByIndex(this.currentIndex));
					}
					else
					{
						for (int k = 0; k < 100; k++)
						{
							PlanetManager.getLevel().centerCamera(PlanetManager.getLevel().area.dropPoint);
						}
						PlanetManager.currentSelections = 9999;
					}
					CrewmenManager.getCrewmanByIndex(this.currentIndex).isSelected = true;
					CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.currentIndex));
					return;
				}
				this.currentIndex += this.whichWay;
				if (this.currentIndex >= CrewmenManager.getAllCrewmen().Count)
				{
					this.currentIndex = 0;
				}
				else if (this.currentIndex < 0)
				{
					this.currentIndex = CrewmenManager.getAllCrewmen().Count - 1;
				}
				if (attempts > CrewmenManager.getAllCrewmen().Count + 3)
				{
					this.currentIndex = 999;
					return;
				}
			}
		}
	}

	public void UpdateSelections()
	{
		// The left arrow steps +1 and the right arrow -1. whichWay keeps that direction so
		// HandleSwapping's search continues the same way.
		if (!this.adjustedIndex && Input.GetMouseButtonUp(0))
		{
			if (this.leftBTN.Clicked())
			{
				MouseManager.registerLeftUsed();
				this.adjustedIndex = true;
				this.currentIndex++;
				this.whichWay = 1;
			}
			else if (this.rightBTN.Clicked())
			{
				MouseManager.registerLeftUsed();
				this.adjustedIndex = true;
				this.currentIndex--;
				this.whichWay = -1;
			}
		}
		if (this.adjustedIndex)
		{
			this.HandleSwapping();
		}
	}

	public void HandleHover()
	{
		HoverInfoManager.checkIfHovering(this.hover);
		if (!this.rightBTN.Unclickable())
		{
			HoverInfoManager.checkIfHovering(this.rightBTN);
		}
		if (!this.leftBTN.Unclickable())
		{
			HoverInfoManager.checkIfHovering(this.leftBTN);
		}
	}

	public void updateStats(Crewmen player)
	{
		// MUIbuttons.flashLog sets alpha to 0, and the button fades in at 1.5 per second. Each
		// time alpha reaches 1, flashAmount drops, and while it is still above 0 alpha restarts at
		// 0. Starting from 5, this gives five fade-ins of about 0.67 s each; then the count
		// returns to 5 and alpha stays at 1.
		if (this.logButton.alpha < 1f)
		{
			this.logButton.alpha += 1.5f * Time.deltaTime;
			if (this.logButton.alpha >= 1f)
			{
				this.flashAmount--;
				if (this.flashAmount <= 0)
				{
					this.flashAmount = this.flashAmountOG;
				}
				else
				{
					this.logButton.alpha = 0f;
				}
			}
		}
		if (MUIbuttons.flashLog)
		{
			this.logButton.alpha = 0f;
			MUIbuttons.flashLog = false;
		}
		// Arrow clickability is recomputed only when the crew count changes. Counting stops at 2
		// because only "more than one at ship index 0" matters.
		if (this.crewAMT != CrewmenManager.getAllCrewmen().Count)
		{
			this.crewAMT = CrewmenManager.getAllCrewmen().Count;
			int onShipCount = 0;
			for (int i = 0; i < CrewmenManager.getAllCrewmen().Count; i++)
			{
				if (CrewmenManager.getCrewmanByIndex(i).getCurrentShipIndex() == 0)
				{
					onShipCount++;
					if (onShipCount > 1)
					{
						break;
					}
				}
			}
			if (onShipCount <= 1)
			{
				this.rightBTN.SwitchToNoClick();
				this.leftBTN.SwitchToNoClick();
			}
			else
			{
				this.rightBTN.SwitchToOkToClick();
				this.leftBTN.SwitchToOkToClick();
			}
		}
		if (player != null)
		{
			// When the name changes, the label, hover box and currentIndex follow the new crewman.
			// The hover width is 5 units per character: 7 characters give width 35 and an x offset
			// of 35/2 = 17 in integer division.
			if (player.firstName + " " + player.lastName != this.nameString)
			{
				this.nameString = player.firstName + " " + player.lastName;
				this.nameLabel.text = this.nameString;
				this.hover.x = this.nameLabel.x + (this.nameString.Length * 5 / 2);
				this.hover.y = this.nameLabel.y;
				this.hover.width = this.nameString.Length * 5;
				this.hover.height = 6f;
				this.currentIndex = CrewmenManager.getCrewmansIndex(player);
			}
			float[] healthAmount = new float[]
			{
				player.getHealth(),
				player.GetHpOriginal()
			};
			float[] armorAmount = new float[]
			{
				player.getCurrentArmor(),
				player.getMaxArmor()
			};
			// Health values go to updateArmor, which drives the health meter; armor values go to
			// updateShields, which drives the shield meter.
			this.updateArmor(healthAmount);
			this.updateShields(armorAmount);
			if (!this.ranCharge)
			{
				this.runMeterCharge();
			}
		}
	}

	private void updateArmor(float[] amount)
	{
		// This runs only when health changed; the starting 1E+09 makes the first real value always
		// count.
		if (this.currenthealth != amount[0])
		{
			this.currenthealth = amount[0];
			if (amount[1] > 0f)
			{
				// The step is floor(percent / 5), from 0 to 20 over 0–100%. For 37 of 50 health,
				// onePercent is 0.5, percent is 74 and the step is 14. healthPercent keeps the
				// unclamped step, so negative health leaves it below 0 and runMeterCharge skips
				// this meter.
				float onePercent = amount[1] / 100f;
				float percent = amount[0] / onePercent;
				int step = (int)Mathf.Floor(percent / 5f);
				this.healthPercent = step;
				if (step < 0)
				{
					step = 0;
				}
				// Until the charge-up finishes, runMeterCharge owns the meter frame and only the
				// number changes here.
				if (this.ranCharge)
				{
					this.healthMeter.element = Futile.atlasManager.GetElementWithName("armor" + step);
				}
				this.healthNumbers.text = ((int)Mathf.Floor(this.currenthealth)).ToString();
			}
			else
			{
				// A max of 0 or less shows the empty frame and "0.0", whatever ranCharge is.
				this.healthMeter.element = Futile.atlasManager.GetElementWithName("armor0");
				this.healthNumbers.text = "0.0";
			}
		}
	}

	public void runMeterCharge()
	{
		// cooldown falls by 0.1 × modspeed per second, so each 0.5 tick takes 5 / modspeed
		// seconds.
		this.cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		if (this.cooldown <= 0f)
		{
			this.cooldown = this.cooldownOG;
			bool charged = false;
			// Each tick moves each unfinished meter one frame, clamped at 20. With healthPercent
			// 14 and shieldPercent 0, garmor0 through garmor14 show over 15 ticks, each with the
			// powerup sound, and then ranCharge is set.
			if (this.chargehealth <= this.healthPercent && this.healthPercent > 0)
			{
				if (this.chargehealth > 20)
				{
					this.chargehealth = 20;
				}
				this.healthMeter.element = Futile.atlasManager.GetElementWithName("garmor" + this.chargehealth);
				this.chargehealth++;
				charged = true;
			}
			if (this.chargeShield <= this.shieldPercent && this.shieldPercent > 0)
			{
				if (this.chargeShield > 20)
				{
					this.chargeShield = 20;
				}
				this.shieldMeter.element = Futile.atlasManager.GetElementWithName("gshields" + this.chargeShield);
				this.chargeShield++;
				charged = true;
			}
			if (charged)
			{
				CRSoundManager.playSoundEffect("powerup");
			}
			if ((this.chargehealth > this.healthPercent || this.healthPercent <= 0) && (this.chargeShield > this.shieldPercent || this.shieldPercent <= 0))
			{
				this.ranCharge = true;
			}
		}
	}

	private void updateShields(float[] amount)
	{
		// This follows the same steps as updateArmor, applied to armor values, the shield meter
		// and the shields frame set.
		if (this.currentShield != amount[0])
		{
			this.currentShield = amount[0];
			if (amount[1] > 0f)
			{
				float onePercent = amount[1] / 100f;
				float percent = amount[0] / onePercent;
				int step = (int)Mathf.Floor(percent / 5f);
				this.shieldPercent = step;
				if (step < 0)
				{
					step = 0;
				}
				if (this.ranCharge)
				{
					this.shieldMeter.element = Futile.atlasManager.GetElementWithName("shields" + step);
				}
				this.shieldNumbers.text = ((int)Mathf.Floor(this.currentShield)).ToString();
			}
			else
			{
				this.shieldMeter.element = Futile.atlasManager.GetElementWithName("shields0");
				this.shieldNumbers.text = "0.0";
			}
		}
	}

	private FLabel healthLabel;

	private FLabel shieldLabel;

	private int crewAMT;

	private FLabel healthNumbers;

	private FLabel shieldNumbers;

	private FSprite healthMeter;

	private FSprite shieldMeter;

	/// <summary>
	/// 999 means no crewman is selected.
	/// </summary>
	private int currentIndex = 999;

	private CRInfoObject[] objects;

	private string nameString;

	private int whichWay = 1;

	private UIArrow leftBTN;

	private UIArrow rightBTN;

	public bool ranCharge;

	private float currenthealth = 1E+09f;

	private float currentShield = 1E+09f;

	private int shieldPercent;

	private int healthPercent;

	/// <summary>
	/// Counts down to the next charge-up tick and is refilled from cooldownOG.
	/// </summary>
	private float cooldown = 0.5f;

	private float cooldownOG = 0.5f;

	private int chargeShield;

	private int chargehealth;

	public int counter = 20;

	public bool pleaseINv;

	public bool pleasePod;

	public FButton invbtn;

	public FButton podbtn;

	public FButton logButton;

	public FButton saveButton;

	private FLabel nameLabel;

	private bool adjustedIndex;

	private CRInfoObject hover = new CRInfoObject();

	private int flashAmount = 5;

	private int flashAmountOG = 5;
}
