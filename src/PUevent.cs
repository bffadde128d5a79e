/*
 * Shows a modal event popup with a title, a message box, up to three clickable option lines and an
 * optional animated portrait, all over a dimmed backdrop. setupNewEvent fills the popup from a
 * CRevent. Each frame, update highlights the hovered option, advances the text box and fades the
 * portrait overlays. Once clickToDismiss is set, the next mouse press hides the popup and reports
 * the event complete to EventsManager. useOption applies the game effect tied to the chosen option
 * index and then usually shows a follow-up message and arms dismissal. The static instance field
 * holds the single live popup, and itemsGot collects items awarded by events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PUevent : CRobject 
{

	/// <summary>
	/// Set in setupNewEvent to the music playing when the event opened, but only when off-planet or
	/// once the tutorial is complete; otherwise it keeps its previous value.
	/// </summary>
	public string currentMusic = string.Empty;
	public bool tempSave = false;


	/// <summary>
	/// The most recently constructed popup; constructing a new one empties and detaches the
	/// previous one before replacing it here.
	/// </summary>
	public static PUevent instance;
	public static bool pleaseDispay = false;
	private CRevent currentEvent;
	private FLabel eventTitle;
	private Portrait portrait;
	/// <summary>
	/// Covers the portrait after setCommData; commupdate fades this layer out before it starts
	/// fading the static layer beneath it.
	/// </summary>
	private FSprite blackk;
	private FSprite staticc;
	/// <summary>
	/// While true, the next left or right mouse press seen by update hides the popup and completes
	/// the event.
	/// </summary>
	private bool clickToDismiss = false;

	private CRTextBox textBox = null;

	private FLabel option1Label;
	private FLabel option2Label;
	private FLabel option3Label;
	
	/// <summary>
	/// Holds items generated by get-item options; nothing in this class removes entries, so hasItem
	/// stays true after the first award.
	/// </summary>
	public List<CRInventoryItem> itemsGot = new List<CRInventoryItem>();

	public PUevent()
	{

		// Only one popup is kept: the old one's children are removed and it is detached from its
		// container so it stops drawing.
		if(instance != null)
		{
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
		}

		instance = this;
		// This must come before the layout below, because every position there is computed from
		// this sprite's width and height.
		setSprite("uiEvent");

		textBox = new CRTextBox(1,13,31,.25f,FLabelAlignment.Left,false);
		textBox.top = height/2f - 22f;
		textBox.middle = -46f;
		AddChild(textBox);

		eventTitle = new FLabel("emulogic","Title");
		eventTitle.y = height/2f-8f;
		eventTitle.x = -(width/2) + 94;
		eventTitle.scale = .5f;
		AddChild(eventTitle);


		// The placeholder texts are overwritten by setupNewEvent. The three options are
		// left-aligned 4 units in from the left edge and stack downward 14 units apart, at y -35,
		// -49 and -63.
		option1Label = new FLabel("emulogic","Land");
		option1Label.alignment = FLabelAlignment.Left;
		option1Label.scale = .5f;
		option1Label.y = -35;
		option1Label.x = -(width/2) + 4;
		AddChild(option1Label);

		option2Label = new FLabel("emulogic","Run");
		option2Label.scale = .5f;
		option2Label.alignment = FLabelAlignment.Left;
		option2Label.y = option1Label.y-14;
		option2Label.x = option1Label.x;
		AddChild(option2Label);

		option3Label = new FLabel("emulogic","Poop");
		option3Label.scale = .5f;
		option3Label.alignment = FLabelAlignment.Left;
		option3Label.y = option2Label.y-14;
		option3Label.x = option1Label.x;
		AddChild(option3Label);
		


		// A full-screen black sprite, doubled in scale, at half alpha and moved behind everything
		// else, dims the scene under the popup.
		FSprite bg = new FSprite("Atlases/blackScreen1080");
		AddChild(bg);
		bg.MoveToBack();
		bg.scale = 2;
		bg.alpha = .5f;

		// The static and black overlays are created once here but are only added as children when
		// setCommData receives a portrait.
		staticc = new FSprite("potrait_static");


		blackk = new FSprite("potrait_black");

	}

	/// <summary>
	/// Lets other systems ask without holding a reference: false when no popup exists, otherwise
	/// the live popup's visibility.
	/// </summary>
	public static bool IsActive()
	{
		if(instance != null)
		{
			return instance.isActive();
		}

		return false;
	}

	public bool hasItem()
	{


		if(itemsGot.Count > 0)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Fades the black cover first and starts on the static layer only once the cover reaches zero,
	/// each at 0.2 alpha per second times modspeed; with modspeed 1, a layer starting at alpha 1
	/// takes 5 seconds.
	/// </summary>
	public void commupdate()
	{
		if(blackk.alpha > 0)
		{
			blackk.alpha -= .2f * SettingsManager.modspeed * Time.deltaTime;
		}else if(staticc.alpha > 0)
		{
			staticc.alpha -= .2f * SettingsManager.modspeed * Time.deltaTime;
		}

		if(portrait != null)
		{
			portrait.animate();
		}
	}

	/// <summary>
	/// Detaches only the text box, which setupNewEvent adds back, and writes a temporary save; the
	/// popup's own visibility is left unchanged here.
	/// </summary>
	public void hide()
	{
		TutorialManager.ClearMice();

		textBox.RemoveFromContainer();

		SaveDataManager.tempSaveGame(UIManager.GetInstance());
	}

	/// <summary>
	/// Pins the portrait to the top-left corner, 3 units in from the left edge and 20 down from the
	/// top. It then adds the static and black overlays at the same spot in that order, so black
	/// draws topmost. Passing null only clears the field and adds nothing.
	/// </summary>
	public void setCommData(Portrait p)
	{
		portrait = p;
		if(p != null)
		{
			portrait.x = -(width/2 - portrait.width / 2 - 3);
			portrait.y = height/2 - portrait.height/2 - 20;
			AddChild(portrait);

			staticc.x = portrait.x;
			staticc.y = portrait.y;
			AddChild(staticc);

			blackk.x = portrait.x;
			blackk.y = portrait.y;
			AddChild(blackk);

		}
	}

	public void setupNewEvent(CRevent events)
	{
		// The text box is re-added because hide removes it from the popup.
		AddChild(textBox);

		currentEvent = events;
		eventTitle.text = events.eventTitle;
		newMessage(events.eventText);
		
		option1Label.text = events.option1;
		option2Label.text = events.option2;
		option3Label.text = events.option3;
		// Only options with real text (not null, empty or a single space) get the "> " prefix and
		// the dark grey colour; blank options keep their raw text.
		if(option1Label.text != null && option1Label.text != string.Empty && option1Label.text != " ")
		{
			option1Label.text = "> " + events.option1;
			option1Label.color = HexToColor (DBdarkgrey());
		}
		if(option2Label.text != null && option2Label.text != string.Empty && option2Label.text != " ")
		{
			option2Label.text = "> " + events.option2;
			option2Label.color = HexToColor (DBdarkgrey());
		}

		if(option3Label.text != null && option3Label.text != string.Empty && option3Label.text != " ")
		{
			option3Label.text = "> " + events.option3;
			option3Label.color = HexToColor (DBdarkgrey());
		}

		// A non-empty animation name builds a single-animation portrait named "portrait_" plus
		// that name; for example, "alien" gives "portrait_alien".
		if(events.eventAnimation != string.Empty)
		{
			string an = "portrait_" + events.eventAnimation;
			Portrait p = new Portrait();
			p.setupSingleAnimation(an);
			setCommData(p);
		}

		if(!CrewmenManager.onPlanet || TutorialManager.TutorialComplete())
		{
			currentMusic = CRSoundManager.getCurrentMusicString();
		}
		if(events.soundString != string.Empty)
		{
			CRSoundManager.playSoundEffect(events.soundString);
		}

	}

	public bool isActive()
	{
		return isVisible;
	}


	/// <summary>
	/// For each option, the label turns lime and the hover sound plays only on the frame the mouse
	/// first lands on it, because the colour check stops the sound from repeating. The label
	/// returns to dark grey once the mouse leaves.
	/// </summary>
	private void HandleHover()
	{
		if(CheckOnOPtionForClick(option1Label))
		{
			if(HexToColor (DBlime()) != option1Label.color)
			{
				option1Label.color = HexToColor (DBlime());
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}else
		{
			if(option1Label.color != HexToColor (DBdarkgrey()))
			option1Label.color = HexToColor (DBdarkgrey());
		}

		if(CheckOnOPtionForClick(option2Label))
		{
			if(HexToColor (DBlime()) != option2Label.color)
			{
				option2Label.color = HexToColor (DBlime());
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}else
		{
			if(option2Label.color != HexToColor (DBdarkgrey()))
			option2Label.color = HexToColor (DBdarkgrey());
		}

		if(CheckOnOPtionForClick(option3Label))
		{
			if(HexToColor (DBlime()) != option3Label.color)
			{
				option3Label.color = HexToColor (DBlime());
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}else
		{
			if(option3Label.color != HexToColor (DBdarkgrey()))
			option3Label.color = HexToColor (DBdarkgrey());
		}
	}

	/// <summary>
	/// Order per frame: hover colours, text box advance, then portrait fade and animation, and last
	/// the dismissal check.
	/// </summary>
	public void update()
	{

		HandleHover();

		textBox.update();
		
		commupdate();


		if(clickToDismiss)
		{
			if(Input.GetMouseButton(0) || Input.GetMouseButton(1))
			{
				clickToDismiss = false;
				hide();
				EventsManager.registerEventcomplete();
			}
		}
	}

	/// <summary>
	/// True when the option's text is not empty and the mouse lies inside its approximate hit box.
	/// </summary>
	public bool clickedOption1()
	{
		if(option1Label.text != string.Empty && CheckOnOPtionForClick(option1Label))
		{
			return true;
		}

		return false;
	}

	public bool clickedOption2()
	{
		if(option2Label.text != string.Empty && CheckOnOPtionForClick(option2Label))
		{
			return true;
		}
		
		return false;
	}

	public bool clickedOption3()
	{
		if(option3Label.text != string.Empty && CheckOnOPtionForClick(option3Label))
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Applies the effect of option i. The brain-slug flag takes precedence regardless of i;
	/// otherwise the first flag whose option index equals i runs. Most branches either show the
	/// after-event text for i and wait for a click, or complete the event at once when that text is
	/// empty. The explore branch lands on a planet and returns before the final line.
	/// </summary>
	public void useOption(int i)
	{

		if(currentEvent.giveBrainsSlug)
		{
			MouseManager.registerLeftUsed();
			// Integer Random.Range excludes its upper bound, so the index runs from 0 to the
			// crewman count minus 1.
			int rand = UnityEngine.Random.Range(0,CrewmenManager.getAllCrewmen().Count);
			CrewmenManager.getCrewmanByIndex(rand).addBrainSlug();
			SteamConnector.SetAchievements("achievement_24");
		}else if(currentEvent.isLeave && currentEvent.leaveOPtion == i)
		{
			MouseManager.registerLeftUsed();
			if(currentEvent.getAfterEventForInt(i) != string.Empty)
			{
				
				clickToDismiss = true;
				newMessage(currentEvent.getAfterEventForInt(i));
			}else
			{
				
				EventsManager.registerEventcomplete();
			}
		}else
		{
			
			// The first entry of itemsOrLevelToGenerate names the planet level. Landing uses ship
			// 0 and the captain's items, then the scene switches to the planet, which is why this
			// branch returns early.
			if(currentEvent.isExplore && currentEvent.exploreOPtion == i)
			{
				MouseManager.registerLeftUsed();
				PlanetMap pm = MasterItemGenerator.generatePlanetLevelByString(currentEvent.itemsOrLevelToGenerate[0]);
				if(pm == null)
				{
					Debug.Log ("ugh");
				}else
				{
					Debug.Log (pm.saveString);
				}
				PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0),pm,UIManager.GetInstance().getCaptainsItems());
				SceneManager.switchToNewScene(PlanetManager.getInstance());
				EventsManager.registerEventcomplete();
				return;
			}else if(currentEvent.isDamagePlayer && currentEvent.damagePlayerOption == i)
			{
				MouseManager.registerLeftUsed();
				ShipManager.getCurrentlyVisibleShip().doDamageToShip(currentEvent.amountToDamage);
				ShipManager.getCurrentlyVisibleShip().setAndRattleShip(currentEvent.amountToDamage);
				// On a planet, a hit that leaves armour at zero or below is raised back to 1.
				if(CrewmenManager.onPlanet && ShipManager.getCurrentlyVisibleShip().armor <= 0)
				{
					ShipManager.getCurrentlyVisibleShip().armor = 1;
				}
				
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.isGetItem && currentEvent.getItemOption == i)
			{
				MouseManager.registerLeftUsed();
				CRInventoryItem cr = MasterItemGenerator.GenerateInventoryItemByString(currentEvent.thingToGenerate);
				
				itemsGot.Add(cr);
				clickToDismiss = true;
				newMessage(currentEvent.getAfterEventForInt(i));
			}else if(currentEvent.isNOthing && currentEvent.nothingOption == i)
			{
				MouseManager.registerLeftUsed();
				clickToDismiss = true;
				newMessage(currentEvent.getAfterEventForInt(i));
			}else if(currentEvent.isGenerateRandomCrewman && currentEvent.generateCrewmanOption == i)
			{
				MouseManager.registerLeftUsed();
				Crewmen cr = null;
				// Unique events build a named special NPC from thingToGenerate; otherwise a random
				// hireable crewman is built from it.
				if(currentEvent.isUnique)
				{
					cr = CrewGenerator.generateSpecialNPC(currentEvent.thingToGenerate);
				}else
				{
					cr = CrewGenerator.createRandomHireableCrewmen(currentEvent.thingToGenerate);
				}
				// Off-planet the crewman joins the hire list; on a planet it joins the game at
				// once with a level-up effect attached and a HUD notice.
				if(!CrewmenManager.onPlanet)
				{
					CrewmenManager.addCrewToHire(cr);
					
				}else
				{
					FXObject abc = new FXObject();
					abc.callLevelUpEffect();
					
					cr.AddChild(abc);
					SpecialFX.runSpecialEffect(abc);
					CrewmenManager.addCrewmanToGame(cr);
					TextAlertManager.newHUDdetailstring("Hired " + cr.firstName + cr.lastName);
					
				}
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.isGetMoney && currentEvent.moneyOption == i)
			{
				MouseManager.registerLeftUsed();
				// The money added is taken from amountToDamage.
				StatsAndModiferManager.addDy(currentEvent.amountToDamage);
				CRSoundManager.playSoundEffect("gotcoin");

				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.isKillCrewman && currentEvent.killCrewOption == i)
			{
				MouseManager.registerLeftUsed();
				Crewmen cr = null;
				// The target is either a random crewman or the fixed index crewmanToEffect, and
				// setting health to 0 is how the kill is applied.
				if(currentEvent.effectRandomCrewman)
				{
					int rand = UnityEngine.Random.Range(0,CrewmenManager.getAllCrewmen().Count);
					cr = CrewmenManager.getCrewmanByIndex(rand);
				}else
				{
					cr = CrewmenManager.getCrewmanByIndex(currentEvent.crewmanToEffect);
				}
				cr.setHealth(0);
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{

					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.isGiveSick && currentEvent.sickOPtion == i)
			{
				MouseManager.registerLeftUsed();
				Crewmen cr = null;
				if(currentEvent.effectRandomCrewman)
				{
					int rand = UnityEngine.Random.Range(0,CrewmenManager.getAllCrewmen().Count);
					cr = CrewmenManager.getCrewmanByIndex(rand);
				}else
				{
					cr = CrewmenManager.getCrewmanByIndex(currentEvent.crewmanToEffect);
				}
				// amountToDamage is reused here as the sick counter value.
				cr.sickCounter = currentEvent.amountToDamage;
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{

					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.generateEncounter && currentEvent.generateOption == i)
			{
				MouseManager.registerLeftUsed();
				// The whole itemsOrLevelToGenerate list is passed to start the combat.
				CombatManager.beginCombat(currentEvent.itemsOrLevelToGenerate,true);
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.isGiveCondition && currentEvent.conditionOption == i)
			{
				MouseManager.registerLeftUsed();

				// The event's condition is cloned onto each ship.
				foreach(Ship s in ShipManager.getAllShips())
				{
					s.CloneConditionToShip(currentEvent.condition);
				}
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.isGivePLAYERCondition && currentEvent.conditionPLAYEROption == i)
			{
				MouseManager.registerLeftUsed();

				foreach(Crewmen s in CrewmenManager.getAllCrewmen())
				{
					s.CloneConditionToActor(currentEvent.conditionPLAYER);
				}
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					EventsManager.registerEventcomplete();
				}

			}else if(currentEvent.isWormhole && currentEvent.wormholeOption == i)
			{
				MouseManager.registerLeftUsed();

				// Moves the map to a random star, offset by -32 to 31 units on each axis because
				// integer Range excludes 32, then sets SpaceManager to reset the stars.
				int rand = UnityEngine.Random.Range(0,UIManager.GetInstance().getAllStars().Count);
				Vector2 v = UIManager.GetInstance().getAllStars()[rand].GetPosition();
				v.x += UnityEngine.Random.Range(-32,32);
				v.y += UnityEngine.Random.Range(-32,32);
				UIManager.GetInstance().SetMapPosition(v);
				SpaceManager.ResetStars = true;

				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.leakLeadShip && currentEvent.leakLeadShipOption == i)
			{
				MouseManager.registerLeftUsed();
				
				// The random hull leak always goes to ship 0.
				ShipManager.AddRandomHullLeakToShip(ShipManager.getShipByIndex(0));
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.generatesPlanetEnemies && currentEvent.planetEnemyOPtion == i)
			{
				MouseManager.registerLeftUsed();
				// Each name spawns an enemy centred on the landed ship's bounding box and spread
				// randomly up to half the ship's width either side. Names that produce null are
				// skipped. desiredPosition.x is set to the new x so its target matches where it
				// was placed.
				foreach(string s in currentEvent.itemsOrLevelToGenerate)
				{
					Enemy e = EnemyCreator.createEnemyByString(s);
					if(e != null)
					{
						e.setTotallyAtPosition(PlanetManager.getship().ADJboundingBox().center);
						e.x += UnityEngine.Random.Range(-PlanetManager.getship().width/2f,PlanetManager.getship().width/2f);
						e.desiredPosition.x = e.x;
						
						PlanetManager.getLevel().area.map.AddChild(e);
						PlanetEnemyManager.addEnemyToTheList(e);
						e.sortZ = 4;
					}

				}
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.addsShip && currentEvent.addSHipOption == i)
			{
				MouseManager.registerLeftUsed();
				// The generated ship joins the bought ships, and the ship and cargo buttons are
				// recoloured red and white.
				Ship s = ShipGenerator.generateShipByString(currentEvent.thingToGenerate);
				
				ShipManager.boughtShips.Add(s);
				
				UIManager.GetInstance().GetMain().getButtons().shipmButton.SetColors(Color.red,Color.red);
				UIManager.GetInstance().GetMain().getButtons().cargoButton.SetColors(Color.white,Color.white);

				
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.scrambles && currentEvent.scrambleOption == i)
			{
				MouseManager.registerLeftUsed();
				// Sets the star map's scramble cooldown to 200.
				STUIstarmap.scrambleCooldown = 200f;
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.swapsGenders && currentEvent.swapGenderOption == i)
			{
				MouseManager.registerLeftUsed();
				// Male crewmen become female with "ina" appended to the first name, and female
				// crewmen become male with "son" appended. For Human and Anoa races the hair
				// colour key changes and the hair is rebuilt. Human keys gain an "f" prefix, or
				// lose their leading "f" going back; for example, "blue" becomes "fblue" and then
				// "blue" again. For Anoa a leading "m" is swapped for "f" and back.
				foreach(Crewmen s in CrewmenManager.getAllCrewmen())
				{
					if(s.isMale)
					{
						s.isFemale = true;
						s.isMale = false;
						s.firstName += "ina";
						if(s.race == "Human" || s.race == "human" || s.race == "Anoa" || s.race == "anoa")
						{
							if(s.race == "Human" || s.race == "human")
							{
								if(s.hairOrAccessory != null && !string.IsNullOrEmpty(s.hairColor))
								{
									s.RemoveChild(s.hairOrAccessory);
									s.hairColor = "f" + s.hairColor;

									CrewGenerator.createHair(s);

									s.AddChild(s.hairOrAccessory);
									// The rebuilt hair piece is re-added and sorted one step above
									// the head so it draws over it.
									s.hairOrAccessory.sortZ = s.head.sortZ + 1;
								}
							
							}else
							{
								if(s.hairOrAccessory != null && !string.IsNullOrEmpty(s.hairColor) && s.hairColor[0] == 'm')
								{
									s.RemoveChild(s.hairOrAccessory);
									string asdf = "f";
									for(int a = 1; a < s.hairColor.Length; a++)
									{
										asdf += s.hairColor[a];
									}

									s.hairColor = asdf;

									CrewGenerator.createHair(s);
									
									s.AddChild(s.hairOrAccessory);
									s.hairOrAccessory.sortZ = s.head.sortZ + 1;
								}
							
							}
						}

					}else if(s.isFemale)
					{
						s.isMale = true;
						s.isFemale = false;
						s.firstName += "son";
						if(s.race == "Human" || s.race == "human" || s.race == "Anoa" || s.race == "anoa")
						{
							if(s.hairOrAccessory != null && !string.IsNullOrEmpty(s.hairColor) && s.hairColor[0] == 'f')
							{
								s.RemoveChild(s.hairOrAccessory);
								string asdf = string.Empty;
								if(s.race == "Anoa" || s.race == "anoa")
								{
									asdf = "m";
								}
								for(int a = 1; a < s.hairColor.Length; a++)
								{
									asdf += s.hairColor[a];
								}
								
								s.hairColor = asdf;
								
								CrewGenerator.createHair(s);
								
								s.AddChild(s.hairOrAccessory);
								s.hairOrAccessory.sortZ = s.head.sortZ + 1;
							}
						}
					}
				}
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					
					EventsManager.registerEventcomplete();
				}
			}else if(currentEvent.killsHair && currentEvent.killHairOption == i)
			{
				MouseManager.registerLeftUsed();
				// Each crewman with hair has the hair piece emptied and detached and the colour
				// key cleared.
				foreach(Crewmen s in CrewmenManager.getAllCrewmen())
				{
					if(s.hairOrAccessory != null)
					{
						s.hairColor = string.Empty;
						s.hairOrAccessory.RemoveAllChildren();
						s.hairOrAccessory.RemoveFromContainer();
					}
				}
				if(currentEvent.getAfterEventForInt(i) != string.Empty)
				{
					
					clickToDismiss = true;
					newMessage(currentEvent.getAfterEventForInt(i));
				}else
				{
					
					EventsManager.registerEventcomplete();
				}
			}
		}

		// Every branch except explore reaches this line, so dismissal is armed even when no flag
		// matched i.
		clickToDismiss = true;

	}
	
	public void newMessage(string str)
	{
		textBox.NewMessage(str);

	}
	
	/// <summary>
	/// Approximates the label's hit box as 5 units per character wide and 10 tall, centred
	/// vertically on label.y and starting at label.x, which fits left-aligned labels. For example,
	/// "&gt; Run" (5 characters) spans 25 units. The mouse position is taken in this popup's local
	/// space.
	/// </summary>
	private bool CheckOnOPtionForClick(FLabel label)
	{
		bool toReturn = false;
		Rect r = new Rect((label.x),(label.y-5),(label.text.Length*5),10);
		Vector2 vec = GetLocalMousePosition();
		if(r.Contains(vec))
		{
			toReturn = true;
		}
		return toReturn;
	}
	
	
}
