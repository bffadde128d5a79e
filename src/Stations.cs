/*
 * Holds the shared state and per-frame behaviour of ship stations: each subclass constructor fills
 * in keys, type flags, modifier and cost, then calls setupAnimationAndImage to load frames and the
 * selector. Each frame, update builds the darkening overlay and icon, swaps the status sprite
 * between power-out and needs-repair, drives the options menu and runs the use animation. powerUp,
 * powerDown, damageStation and repaired move the station between states and rebuild its option
 * list, while clearUser releases the crewman and resets the crewman modifier.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Stations :CRinteractable
{
	public string saveString;
	public string inventoryItemString = String.Empty;
	public int mapReq;
	public bool givesFleetBonus;
	public bool changedOptions;
	public bool pleaseSalvage;
	public bool newUserPoweredUp;
	public bool newUserPoweredDown;

	public List<string> sounds;

	/// <summary>
	/// Overlay whose element is switched between powerOut, powerIn and needsRepair by update and
	/// the power methods.
	/// </summary>
	FSprite statusSprite;
	bool powered = false;
	/// <summary>
	/// isShowingDamaged and isShowingNoPower record which status element update last showed, so it
	/// swaps only on a change; setting one clears the other.
	/// </summary>
	bool isShowingDamaged = false;
	bool damaged = false;
	bool isShowingNoPower = false;
	public bool tookPower;
	CrewIcon icon;
	public string name;
	public string iconString = String.Empty;
	public string information;
	public bool foundSpot = false;
	public bool intersectsWall;

	public int roomNo = 0;
	public meter repairMeter;
	public float modifier;
	
	public bool isScanner;
	public bool isTactical;
	public bool isEngineering;
	public bool isNavigation;
	
	public bool isFood;
	public bool isEntertainment;
	public bool isSleep;
	public bool isMedical;
	public bool userOfflined;

	/// <summary>
	/// Bonus from the crewman using the station; getFullModifiers adds it to modifier and clearUser
	/// zeroes it.
	/// </summary>
	float crewmanModifer;
	
	public int stationLevel;
	public int powerCost;

	protected bool coversPlayer = false;
	public FSprite darkSprite;
	protected bool idlePlayer = false;
	
	public Stations()
	{
		// The status sprite starts hidden, but update shows powerOut on its first pass because
		// powered starts false.
		shouldSortByZ = true;
		isStation = true;
		statusSprite = new FSprite("powerOut");
		statusSprite.sortZ = 100;
		statusSprite.isVisible = false;
		
		AddChild(statusSprite);

		repairMeter = new meter();
		AddChild(repairMeter);
		repairMeter.isVisible = false;

		// New stations start unpowered, so the first menu offers power up and demolish.
		SELoption powerUp = new SELoption();
		powerUp.setAsPowerUp();
		
		SELoption demolish = new SELoption();
		demolish.setAsDemolish();

		options.addOption(powerUp);
		options.addOption(demolish);

	}

	public bool idlesPlayer()
	{
		return idlePlayer;
	}

	public float getUserModifier()
	{
		return crewmanModifer;
	}

	/// <summary>
	/// Example: a level-2 food station (0.25) with a crewman modifier of 0.1 returns 0.35.
	/// </summary>
	public float getFullModifiers()
	{
		return crewmanModifer + modifier;
	}

	public void setUserModifier(float f)
	{
		crewmanModifer = f;
	}
	
	public string getSoundString()
	{
		return soundString;
	}

	public bool isDamaged()
	{
		return damaged;
	}
	
	public void clearUser()
	{
		float temp = crewmanModifer + modifier;
		crewmanModifer = 0;
		inUse = false;
		user = String.Empty;
		isBeingRepaired = false;
		// One-shot stations get finishedSingleAnimation cleared so the next user sees the frames
		// play again.
		if(animateOnce)
		{
			finishedSingleAnimation = false;
		}
	}

	public bool covers()
	{
		return coversPlayer;
	}

	/// <summary>
	/// Releases the user first, then shows the idle frame and cuts the menu to demolish alone; the
	/// explosion sound plays only when crewmen exist.
	/// </summary>
	public void damageStation()
	{
		damaged = true;
		clearUser();
		if (container != null)
		{
			// One spark per unit of width, e.g. a width of 32 gives 32 sparks.
			for(int x = 0; x < (int)width; x++)
			{
				SpecialFX.GenerateSpark(GetPosition(),container,0.1f, false, null);
			}
		}
		setElement(standSprite);
		options.clearOptions();
		
		SELoption demolish = new SELoption();
		demolish.setAsDemolish();
		options.addOption(demolish);
		
		FXObject fireFX = new FXObject();
		fireFX.callmetalxplodeSPACE();
		AddChild(fireFX);
		SpecialFX.runSpecialEffect(fireFX);
		if(CrewmenManager.getAllCrewmen() != null && CrewmenManager.getAllCrewmen().Count > 0)
		{

			CRSoundManager.playSoundEffect("stationexplode");
		}

		if (container != null)
		{
			SpecialFX.generateExplosions(GetPosition(), container, 2, width);
		}

		// Crewmen in the same container closer than width - 1 are knocked back and hit for 2.
		float range = width - 1;
		
		if(CrewmenManager.getAllCrewmen() != null)
		{
			foreach (Crewmen c in CrewmenManager.getAllCrewmen())
			{
				if (c.container == container)
				{
					float distance = UnityEngine.Vector2.Distance(c.GetPosition(), GetPosition());
					if (distance < range)
					{
						c.addKnockBack(this.GetPosition(), 2f);
						c.gotHit(2, GetPosition());
						// Random.Range(0, 100) gives 0 to 99, so a 7 is a 1-in-100 chance; the
						// second roll gives weak for 51 to 99 and sturdy for 0 to 50.
						int temp = UnityEngine.Random.Range(0, 100);
						
						if (temp == 7)
						{
							temp = UnityEngine.Random.Range(0, 100);
							
							if (temp > 50)
							{
								c.addTrait(new Trait_weak());
							}
							else
							{
								c.addTrait(new Trait_sturdy());
							}
						}

					}
				}
			}
		}
	}

	/// <summary>
	/// Called repeatedly with a rate; the meter is placed above the station on the first call.
	/// </summary>
	public void repairing(float repairRate)
	{
		if (!isBeingRepaired)
		{
			isBeingRepaired = true;
		}

		if (!repairMeter.isVisible)
		{
			repairMeter.isVisible = true;
			repairMeter.y = height / 2 + repairMeter.sprite.height / 2;
		}

		var repairString = "repair_simple_0";
		// r is 1, 2 or 3, so the key passed to updateMeter is one of repair_simple_01 to
		// repair_simple_03.
		int r = UnityEngine.Random.Range(1, 4);
		if (r < 1)
		{
			r = 1;
		}
		else if (r > 3)
		{
			r = 3;
		}
		repairString = repairString + r;
		repairMeter.updateMeter(repairRate, repairString);

		// On completion, health is restored, the meter hidden and reset, and the repairing crewman
		// released.
		if (repairMeter.isComplete)
		{
			repaired();
			repairMeter.isVisible = false;
			repairMeter.reset();
			clearUser();
		}
	}

	public void repaired()
	{
		health = hpOriginal;
		damaged = false;
		isBeingRepaired = false;
		SELoption p = new SELoption();
		SELoption d = new SELoption();
		d.setAsDemolish();
		// The power option offered matches the current power state.
		if (isPowered())
		{
			p.setAsPowerDown();
		}
		else
		{
			p.setAsPowerUp();
		}
		options.addOption(p);
		options.addOption(d);

		// During the tutorial up to level 9, removes the first arrow attached to this station;
		// break stops the loop right after Remove so indices stay valid.
		if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 9 && TutorialManager.GetArrowCount() > 0)
		{
			for (int i = 0; i < TutorialManager.GetArrows().Count; i++)
			{
				if(TutorialManager.GetArrows()[i].container == this)
				{
					TutorialManager.GetArrows()[i].RemoveAllChildren();
					TutorialManager.GetArrows()[i].RemoveFromContainer();
					TutorialManager.GetArrows().Remove(TutorialManager.GetArrows()[i]);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Frame 1 becomes both the shown sprite and standSprite; frames 2 to numberOfFrames fill an,
	/// e.g. with 5 frames an holds the elements ending 2, 3, 4 and 5 in slots 0 to 3.
	/// </summary>
	public void setupAnimationAndImage(String animName, int numberOfFrames, bool loop)
	{
		an = new FAtlasElement[numberOfFrames - 1];
		runFrames = numberOfFrames;
		setSprite(animName + 1);
		standSprite = Futile.atlasManager.GetElementWithName(animName + 1);
		
		if(!loop)
		{
			animateOnce = true;
		}
		
		for (int i = 1; i < numberOfFrames; i++)
		{
			an[i - 1] = Futile.atlasManager.GetElementWithName(animName + (i+1));
		}
		
		addSelector();
		selectSprite.SwapToGreenSelector();
	}
	
	/// <summary>
	/// Returns name, an empty line and information, in that order.
	/// </summary>
	public System.Collections.Generic.List<string> details()
	{
		System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
		
		string a = name;
		string b = String.Empty;
		string c = information;
		
		list.Add(a);
		list.Add(b);
		list.Add(c);
		
		return list;
	}
	
	
	
	public void checkForCursorUpdate()
	{
		// Only changes the cursor while the mouse is over the station and the game is not
		// soft-paused.
		if (container != null && !PauseManager.softPause)
		{
			Vector2 touchPos = container.GetLocalMousePosition();
			
			if (boundingBox().Contains(touchPos))
			{
				if (CrewmenManager.hasSelectedACrewman() && CrewmenManager.getAllCrewmen() != null && CrewmenManager.getAllCrewmen().Count > 0)
				{

					// On a planet, a selected crewman outside the visible ship's map leaves the
					// cursor unchanged.
					if (CrewmenManager.onPlanet && CrewmenManager.getSelectedCrewmen()[0].container != ShipManager.getCurrentlyVisibleShip().map)
					{
						return;
					}

					// Undamaged stations highlight when powered and free, and pick a cursor by
					// type, tested in this order; damaged ones show the repair cursor.
					if (!isDamaged())
					{
						if (isPowered() && inUse == false)
						{
							isSelected = true;
							selectSprite.ShowRightClicks();
							selectSprite.animate();
						}
					
						if (isSleep)
						{
							MouseManager.sleepCursor();
						}
						else if (isFood)
						{
							MouseManager.eatCursor();
						}
						else if (isEntertainment)
						{
							MouseManager.funCursor();
						}
						else if (isEngineering)
						{
							MouseManager.gearCursor();
						}
						else if (isMedical)
						{
							MouseManager.healCursor();
						}
						else if (isScanner)
						{
							MouseManager.scanCursor();
						}
						else if (isTactical)
						{
							MouseManager.tactCursor();
						}
						else if (isNavigation)
						{
							MouseManager.mapCursor();
						}

					}
					else
					{
						MouseManager.repairCursor();
					}
				}
				else
				{
					MouseManager.selectorCursor();
				}
			}
		}
	}

	public bool checkSelection()
	{
		if (container != null)
		{
			if (boundingBox().Contains(container.GetLocalMousePosition()))
			{
				return true;
			}
		}
		return false;
	}
	
	public void update()
	{

		if(icon != null)
		{
			// The overlay is built one frame after the icon, from the station sprite in solid
			// black just below the icon, and sits at 0.75 alpha while damaged or unpowered.
			if(darkSprite == null)
			{
				darkSprite = new FSprite (getSpriteString ());
				darkSprite.alpha = 0;
				darkSprite.shader = FShader.SolidColored;
				darkSprite.color = HexToColor (DBblack ());
				AddChild (darkSprite);
				darkSprite.sortZ = icon.sortZ - 0.1f;
			}
			if (isDamaged () || !isPowered ()) 
			{
				if(darkSprite.alpha != .75f)
				{
					darkSprite.alpha = .75f;
				}
			} 
			else 
			{
				if(darkSprite.alpha > 0)
					darkSprite.alpha = 0;
			}
		}

		// SetIcon runs before icon.isVisible is read below, so icon is set there.
		if(icon == null)
		{
			SetIcon();
		}
		// The icon hides on damage and reappears only once powered and undamaged, which also hides
		// the status sprite.
		if(icon.isVisible)
		{
			if(isDamaged())
			{
				icon.isVisible = false;
			}
		}
		else
		{
			if(isPowered() && !isDamaged())
			{
				statusSprite.isVisible = false;
				icon.isVisible = true;

			}
		}

		if(isDamaged())
		{
			// Range(0, 50) gives 0 to 49, so a smoke puff appears on about 1 frame in 50 while
			// damaged.
			int roll = UnityEngine.Random.Range(0,50);
			if(roll == 25)
			{
				SpecialFX.generateSmokePuff(Vector2.zero, new Vector2(0, 16), 0.5f, this, 0, 0, null);
			}
		}
		
		if (isSelected)
		{
			if (options.active() == false)
			{
				options.displayOption(this);
			}
			
			if (selectSprite.isVisible == false)
			{
				selectSprite.isVisible = true;
			}
			else
			{
				selectSprite.animate();
			}
		}
		else
		{
			// A red selector stays visible after deselection.
			if (selectSprite.isVisible && selectSprite.currentColor() != Color.red)
			{
				selectSprite.isVisible = false;
			}
			
			if (options.active() == true)
			{
				options.hide();
			}
		}
		
		if (inUse == true && !damaged)
		{
			animate();
		}

		if (inUse == false && isAnimating)
		{
			endAnimations();
		}

		// A station marked in use with no user name is released.
		if (inUse && user == String.Empty)
		{
			clearUser();
		}

		// Power-out shows only when undamaged; needs-repair overrides it, and the sprite hides
		// once repaired and powered.
		if (!powered && !isShowingNoPower && !damaged)
		{
			statusSprite.element = Futile.atlasManager.GetElementWithName("powerOut");
			isShowingNoPower = true;
			statusSprite.isVisible = true;
			isShowingDamaged = false;
		}
		
		if (damaged && !isShowingDamaged)
		{
			statusSprite.element = Futile.atlasManager.GetElementWithName("needsRepair");
			statusSprite.x = 0;
			statusSprite.y = 0;
			isShowingDamaged = true;
			isShowingNoPower = false;
			statusSprite.isVisible = true;
		}

		if(isShowingDamaged && !damaged && powered)
		{
			statusSprite.isVisible = false;
			isShowingDamaged = false;
		}
	}
	
	public bool isPowered()
	{
		return powered;
	}

	public void userPoweredDown()
	{
		// userOfflined records that the player, not the game, shut the station down.
		userOfflined = true;
		powerDown();
		
		options.clearOptions();
		SELoption p = new SELoption();
		p.setAsPowerUp();
		SELoption d = new SELoption();
		d.setAsDemolish();
		options.addOption(p);
		options.addOption(d);
	}

	public void userPowerUp()
	{
		userOfflined = false;
		powerUp();
		
		options.clearOptions();
		SELoption p = new SELoption();
		p.setAsPowerDown();
		SELoption d = new SELoption();
		d.setAsDemolish();
		options.addOption(p);
		options.addOption(d);
	}
	
	public void powerUp()
	{
		if(icon == null)
		{
			SetIcon();
		}
		powered = true;
		statusSprite.element = Futile.atlasManager.GetElementWithName("powerIn");
		// powerIn is centred in the station, unlike powerOut, which powerDown places at the left
		// edge at half height.
		statusSprite.x = width / 2 - statusSprite.width / 2;
		statusSprite.y = height / 2 - statusSprite.height / 2;

		options.clearOptions();
		SELoption p = new SELoption();
		p.setAsPowerDown();
		SELoption d = new SELoption();
		d.setAsDemolish();
		options.addOption(p);
		options.addOption(d);
		changedOptions = true;

		SetIcon();
	}

	private void SetIcon()
	{
		// The icon is created once at half height; the first matching flag in the order tactical,
		// navigation, scanner, engineering, food, medical, sleep, entertainment picks its type.
		if(icon == null)
		{
			icon = new CrewIcon();
			icon.SetAsPoweredUp();
			icon.y = height / 2;
			AddChild(icon);
		}
		if(isTactical)
		{
			icon.SetAsTact();
		}
		else if(isNavigation)
		{
			icon.SetAsNav();

		}
		else if(isScanner)
		{
			icon.SetAsScan();

		}
		else if(isEngineering)
		{
			icon.SetAsEng();
		}
		else if(isFood)
		{
			icon.SetAsFood();
		}
		else if(isMedical)
		{
			icon.SetAsMed();
		}
		else if(isSleep)
		{
			icon.SetAsSleep();
		}
		else if(isEntertainment)
		{
			icon.SetAsEntertainment();
		}
		icon.MoveToFront();
		icon.sortZ = 5;
	}
	
	public void powerDown()
	{
		if(icon == null)
		{
			SetIcon();
		}
		powered = false;
		options.clearOptions();
		
		// A crewman repairing the station keeps it through a power loss; otherwise the user is
		// released.
		if (isBeingRepaired == false)
		{
			clearUser();
		}

		SELoption p = new SELoption();
		p.setAsPowerUp();
		SELoption d = new SELoption();
		d.setAsDemolish();
		options.addOption(p);
		options.addOption(d);
		icon.setAsPoweredDown();

		changedOptions = true;

		// Moves the power-out sprite only when needs-repair is not showing, so damage stays
		// displayed.
		if (!isShowingDamaged)
		{
			statusSprite.element = Futile.atlasManager.GetElementWithName("powerOut");
			statusSprite.x = 0;
			statusSprite.y = height / 2;
		}
	}

	private void endAnimations()
	{
		isAnimating = false;
		setElement(standSprite);
	}

	private void animate()
	{
		// Four frames match the four slots of an when five frames are loaded; a frame advances
		// once frameCount reaches 6, e.g. adding 1.5 per call advances every 4 calls.
		var maxFrames = 4;
		if(animateOnce)
		{

			if ((frameIndex + 1 != maxFrames) && !finishedSingleAnimation)
			{
				if (frameCount >= 6)
				{
					if (!isAnimating)
					{
						isAnimating = true;
					}
			
					frameIndex = (frameIndex + 1) % maxFrames;
					setElement(an[frameIndex]);
					frameCount = 0;
				}
				frameCount += SettingsManager.modspeed * Time.deltaTime;
			}
			// Reaching the last slot sets finishedSingleAnimation and resets frameIndex, leaving
			// that frame shown until clearUser and endAnimations run.
			if(frameIndex + 1 == maxFrames)
			{
				finishedSingleAnimation = true;
				frameIndex = 0;
			}

		}


		if(!animateOnce)
		{
			if (frameCount >= 6)
			{
				if (!isAnimating)
				{
					isAnimating = true;
				}

				frameIndex = (frameIndex + 1) % maxFrames;
				setElement(an[frameIndex]);
				frameCount = 0;
			}
			frameCount += SettingsManager.modspeed * Time.deltaTime;
		}

	}
}
