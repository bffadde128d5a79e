/*
 * Runs the fleet screen: a single menu that slides in, shows up to five ship entries, a technical
 * view of the selected ship with six weapon slots, and an inventory. The static display() builds
 * the menu, the static update() calls updateMenu each frame, and hide() slides it back out and
 * tears it down. Each frame, updateMenu animates the menu, rebuilds the technical view when
 * needed, and then sends mouse input to several handlers. These handlers cover the ship-name text
 * input, dragging stations and guns between the inventory and the ship, healing items, moving crew
 * between ships, and the repair and sell selection modes. Shared static flags such as
 * pleaseSortAllCrewmen, pleaseReset, skipIntro and usingWriter are set here and exposed to the
 * rest of the program.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class ShipMenu : CRobject
{


	/// <summary>
	/// The one live menu. display() replaces it and hide() sets it to null once the slide-out
	/// finishes. sortEntriesToShips, sellScreen, repairScreen, inSellMode and showSell use it
	/// directly.
	/// </summary>
	private static ShipMenu instance;

	/// <summary>
	/// Set to true on every frame while the ship-name text input is open, and to false otherwise
	/// and when the menu is hidden.
	/// </summary>
	public static bool usingWriter;
	private CRTextBox textBox;

	/// <summary>
	/// Set when a healing item is used on a ship entry or the technical view. The same mouse
	/// release then does not also change the current ship through ClickedPicture. It is cleared in
	/// the arrow/picture block of updateMenu.
	/// </summary>
	private bool skipClick=false;
	/// <summary>
	/// When true, the next frame of the slide-in snaps the menu to its resting height and builds
	/// the technical view at once.
	/// </summary>
	public static bool skipIntro=false;
	public CRTextInput textWriter;
	int currentIndex = 0;
	/// <summary>
	/// Five slots, each at the index of the fleet ship it shows. Slots past the number of ships
	/// stay null.
	/// </summary>
	public ShipScreenEntry[] ships;
	ShipTechnical techView;

	/// <summary>
	/// 99 means no vessel is selected. The sell and repair entry points and deselection reset it to
	/// 99.
	/// </summary>
	private int selectedVessel=99;

	/// <summary>
	/// An equipped gun that the player is dragging out of its weapon slot. It is null when no gun
	/// is being dragged.
	/// </summary>
	public CRInventoryItem grabbedGun;

	private void HandleSignalRelease(FButton button)
	{
		hide ();
	}
	/// <summary>
	/// Returns true only while a menu exists and is visible.
	/// </summary>
	public static bool active(){
		if(ShipMenu.instance!=null && ShipMenu.instance.isVisible)
		{
			return true;
		}
		return false;
	}
	FLabel gunLabel;
	private List<CRobject> gunSpots;
	private SMrepairOptions repair;

	/// <summary>
	/// Holds the gun items drawn on the six weapon slots. DisplayGuns fills it from the technical
	/// view's guns.
	/// </summary>
	CRInventoryItem[] equippedGuns;
	/// <summary>
	/// A preview StationEntry that follows a station item dragged from the inventory, so it can be
	/// snapped to the technical view's tiles before it is installed.
	/// </summary>
	StationEntry abstactItem;

	/// <summary>
	/// Builds the whole layout. The menu starts above the screen (y = height/2 + halfHeight), so
	/// updateMenu slides it down. hide() also uses this same height as its point of removal.
	/// </summary>
	public ShipMenu(){
		gunSpots = new List<CRobject>();
		equippedGuns = new CRInventoryItem[6];
		setSprite ("shipUI");
		y = height / 2 + Futile.screen.halfHeight;



		leftArrow = new CRobject();
		rightArrow = new CRobject();
		// The arrow sprites differ between landed and in-space play.
		if (CrewmenManager.onPlanet) {
			leftArrow.setSprite ("leftFileBTN");
			rightArrow.setSprite ("rightFileBTN");
		} else {
			leftArrow.setSprite("SPACEleftFileBTN");
			rightArrow.setSprite("SPACErightFileBTN");
		}

		currentShipIndex = ShipManager.getCurrentIndex ();

		// A dark, 70% opaque overlay, scaled up so it covers the screen behind the menu.
		FSprite out1 = new FSprite("Atlases/blackScreen1080");
		AddChild (out1);
		out1.MoveToBack ();
		out1.scale = 2;
		out1.alpha = .7f;


		textBox = new CRTextBox (1,8, 27,.2f, FLabelAlignment.Left, false);
		textBox.x = -(width/2)+9;
		textBox.top = height/2-36;
		AddChild (textBox);

		current = new FLabel ("emulogic", "Flagship");
		current.alignment = FLabelAlignment.Left;
		current.scale = .5f;
		current.y = height/2-current.textRect.height/4-6;
		current.x = -(width/2)+16;
		AddChild (current);


		// With one ship or none, the arrows are tinted red. The arrow click handler in updateMenu
		// also ignores clicks unless there is more than one ship.
		if(ShipManager.getAllShips().Count<=1)
		{
			leftArrow.setColor(HexToColor(DBred()));
			rightArrow.setColor(HexToColor(DBred()));
		}


		leftArrow.y = current.y;
		leftArrow.x = current.x-4;

		rightArrow.y = leftArrow.y;
		rightArrow.x = leftArrow.x+153;
		AddChild (rightArrow);
		AddChild (leftArrow);

		grabbedEntry = new List<ShipCrewEntry>();
		repair = new SMrepairOptions ();
		repair.x = -6;

		// The repair panel sits under the bottom edge of the menu. It stays hidden until
		// showRepair, and updateMenu lowers the menu's resting height by its height plus 30 while
		// repairing.
		repair.y = -repair.height/2-height/2;
		AddChild (repair);
		repair.isVisible = false;


		BackButton b = new BackButton ();
		b.x = width/2+(b.width/2);
		b.y = -(height/2)+b.height/2;
		AddChild (b);
		grid = new CRobject ();
		grid.setSprite ("shipGrid");
		grid.x =  94;
		grid.y = 97.5f;
		AddChild (grid);
		grid.MoveToBack ();
		// The overlay is sent to the back again after the grid, so the grid is drawn above the
		// overlay.
		out1.MoveToBack ();


		inventory = new CUIinv ();
		inventory.swapped = true;
		AddChild (inventory);
		inventory.x -= inventory.width/2;
		inventory.x -= 55;
		inventory.y += 10;
		instance = this;

		currentShipIndex = ShipManager.getCurrentIndex ();
		float gunY = 1.5f;
		float fun = 36;
		// Lays out six slot outlines from left to right, starting at x = 36, with a 4-unit gap
		// between them. For a sprite 32 wide, the slots sit at 36, 72, 108, 144, 180 and 216.
		// Slots beyond the ship's maximum are hidden later by CheckHover.
		for (int i =0; i<6; i++) {
			CRobject g = new CRobject ();
			g.setSprite ("32x32hollowyellow");
			g.x = fun;
			g.y = gunY;
			fun += 4 + g.width;
			gunSpots.Add (g);
			AddChild (g);
		}
		gunLabel = new FLabel ("emulogic", "WEAPON SLOTS");
		gunLabel.scale = .5f;
		gunLabel.alignment = FLabelAlignment.Left;
		gunLabel.x = (width / 2) - 96;
		gunLabel.y = 27;
		AddChild (gunLabel);
	}

	/// <summary>
	/// Handles dragging a station that is already installed in the technical view. While an entry
	/// is held, it follows the mouse and is snapped to the tiles every frame. On release over an
	/// inventory with room, the station is removed from the ship and added to the inventory as a
	/// new item. Otherwise it is moved to its new spot if that spot is valid and clear of walls, or
	/// snapped back. When nothing is held and no inventory item is grabbed, a new grab is checked
	/// for.
	/// </summary>
	private void handleItemFromTechViewSwap()
	{
		if (techView == null) {
			return;
		}
		if (techView.GetEntry () != null)
		{
			// Moves the entry into this menu, so its x and y are in the same space as
			// GetLocalMousePosition.
			if (techView.GetEntry().container != this) {
				techView.GetEntry().RemoveFromContainer ();
				AddChild (techView.GetEntry());
			}
			techView.GetEntry().x = GetLocalMousePosition().x;
			techView.GetEntry().y = GetLocalMousePosition().y;
			techView.alignStationToTilesandCheckintersect(techView.GetEntry());
			if (Input.GetMouseButtonUp (0)) {
				if (inventory.boundingBox().Contains(GetLocalMousePosition()) && !IUI.isInventoryFull()) {
					ShipManager.getShipByIndex(currentShipIndex).RemoveStation(techView.GetEntry().currentStation);
					TextAlertManager.newShipScreenString("Removed "+techView.GetEntry().currentStation.name);
					IUI.addItemTotheInventory (MasterItemGenerator.GenerateInventoryItemByString (techView.GetEntry().currentStation.inventoryItemString));
					techView.GetEntry().RemoveFromContainer ();
					techView.ClearEntry ();
					inventory.swapped = true;
					// Setting reset makes updateMenu rebuild the technical view from the updated
					// ship on this same frame.
					techView.reset = true;
				} else {
					if (techView.GetEntry ().foundSpot && !techView.GetEntry().intersectsWall) {
						techView.AlignStation (techView.GetEntry(), ShipManager.getShipByIndex (currentShipIndex));
						techView.ClearEntry ();
					} else {
						techView.SnapBackEntry ();
						techView.ClearEntry ();
					}
				}
			}
		} else {
			if(!inventory.hasInventoryGrabbed())
			{
				techView.CheckForEntryGrab();
			}
		}
	}

	/// <summary>
	/// Puts every equipped gun back at its slot's position and shows that slot at full alpha. It
	/// runs after a dragged gun is dropped, so a gun that was not removed returns to its slot.
	/// </summary>
	public void ResetGuns()
	{
		for (int i =0; i<6; i++) {
			if (equippedGuns[i] != null) {
				CRInventoryItem g = equippedGuns[i];
				g.RemoveFromContainer ();
				g.SetPosition (gunSpots [i].GetPosition ());
				gunSpots [i].alpha = 1;
				AddChild (g);
			}
		}
	}
	/// <summary>
	/// Handles drags that involve the inventory, in three parts. First, a gun dragged out of a slot
	/// can be dropped into the inventory. Second, an item grabbed in the inventory can be installed
	/// as a station or gun, or used to heal. Third, when no inventory item is held, pressing the
	/// mouse on an equipped gun starts a gun drag.
	/// </summary>
	private void handleItemFromInventorySwap()
	{
		if (grabbedGun != null) {
			if (Input.GetMouseButton (0)) {
				grabbedGun.x = GetLocalMousePosition ().x;
				grabbedGun.y = GetLocalMousePosition ().y;
				// While a gun is dragged, all slots the ship can use are shown at full alpha,
				// which overrides the fading in CheckHover.
				for (int i =0; i<ShipManager.getShipByIndex(currentShipIndex).getMaxGunSlots(); i++) {
					gunSpots[i].alpha = 1;
				}
			}
			if (Input.GetMouseButtonUp (0)) {
				if (inventory.boundingBox().Contains(GetLocalMousePosition())) {
					if(!IUI.isInventoryFull())
					{
						// Finds the slot holding the dragged gun, removes that gun from the ship,
						// and moves it into the inventory. Only that one slot is cleared.
						for (int i =0; i<6; i++) {
							if (equippedGuns[i] != null && equippedGuns[i] == grabbedGun) {
								ShipManager.getShipByIndex(currentShipIndex).removeGun (i);
								equippedGuns[i].RemoveFromContainer();
								IUI.addItemTotheInventory( equippedGuns[i]);
								inventory.swapped = true;
								TextAlertManager.newShipScreenString("Removed "+equippedGuns[i].itemName);
								equippedGuns[i] = null;
								break;
							}
						}
					}
					else
					{
						TextAlertManager.newShipScreenString("Inventory Full");
					}
				}
				grabbedGun = null;
				ResetGuns();
			}

		}
		if (inventory.hasInventoryGrabbed())
		{
			// On the first frame a station item is grabbed, the item is hidden and replaced by a
			// StationEntry preview with a bling effect. On later frames the preview follows the
			// item, snaps to the tiles, and the hidden item is moved to the snapped position.
			if (abstactItem == null && inventory.getGrabbedItem().isaStation()) {
				inventory.getGrabbedItem().isVisible = false;
				abstactItem = new StationEntry(inventory.getGrabbedItem());
				abstactItem.x = inventory.getGrabbedItem().x;

				abstactItem.y = inventory.getGrabbedItem().y;
				inventory.getGrabbedItem().container.AddChild(abstactItem);
				FXObject fx = new FXObject();
				fx.callBling();
				fx.x = fx.x + abstactItem.width/4;
				fx.y = abstactItem.height/4;
				abstactItem.AddChild(fx);
				SpecialFX.runSpecialEffect(fx);
			}
			else if (abstactItem != null) {
				abstactItem.x = inventory.getGrabbedItem().x;
				abstactItem.y = inventory.getGrabbedItem().y;
				techView.alignStationToTilesandCheckintersect(abstactItem);
				inventory.getGrabbedItem().SetPosition(abstactItem.GetPosition());
			}
			else if(inventory.getGrabbedItem().isEquipment())
			{
				for (int i =0; i<ShipManager.getShipByIndex(currentShipIndex).getMaxGunSlots(); i++) {
					gunSpots[i].alpha = 1;
				}
			}
			if (Input.GetMouseButtonUp (0)) {
				// A station is installed only when its preview found a spot and does not touch a
				// wall. Its stack is then reduced by one. When the stack drops below 1 the item is
				// removed from the inventory; otherwise the item is returned to its inventory
				// spot.
				if (abstactItem != null && abstactItem.foundSpot && !abstactItem.intersectsWall) {
					techView.InstallStation(abstactItem, ShipManager.getShipByIndex (currentShipIndex));
					FXObject fx = new FXObject();
					fx.callBling();
					Vector2 p = GetLocalMousePosition();
					fx.SetPosition(p);
					AddChild(fx);
					SpecialFX.runSpecialEffect(fx) ;
					TextAlertManager.newShipScreenString("Installed "+abstactItem.currentStation.name);
					techView.reset = true;
					if(abstactItem.GetItem() != null)
					{
						abstactItem.GetItem().updateStacks(-1);
						if(abstactItem.GetItem().numberInStack<1)
						{
							IUI.removeItemFromTheInventory(abstactItem.GetItem());
							inventory.swapped = true;
						}
						else
						{
							Debug.Log("reset equip");
							inventory.mouseReleasedItemAndStillInInventory();
						}
					}
					techView.ClearEntry();
					inventory.clearGrabbedItem();
					abstactItem = null;
				} else {
					// Equipment dropped on an empty usable slot becomes a ship gun generated from
					// the item's string, and the stack is reduced by one. Only the first matching
					// slot is filled.
					if(inventory.getGrabbedItem().isEquipment())
					{
						for(int i =0; i<ShipManager.getShipByIndex(currentShipIndex).getMaxGunSlots(); i++)
						{
							if(gunSpots[i].boundingBox().Contains(GetLocalMousePosition()) && ShipManager.getShipByIndex(currentShipIndex).getGuns()[i]==null)
							{
								ShipManager.getShipByIndex(currentShipIndex).addGunToShip(MasterItemGenerator.generateShipGunByString(inventory.getGrabbedItem().stringForItem()), i);
								FXObject fx = new FXObject();
								fx.callBling();
								fx.SetPosition(container.GetLocalMousePosition());
								container.AddChild(fx);
								SpecialFX.runSpecialEffect(fx);
								inventory.getGrabbedItem().updateStacks(-1);
								TextAlertManager.newShipScreenString("Installed "+inventory.getGrabbedItem().itemName);
								techView.reset = true;
								break;
							}
						}
					}
					else if(inventory.getGrabbedItem().heals)
					{
						bool healedAnybody = false;
						Debug.Log("searching");
						for (int i =0; i<ships.Length; i++) {
							if(ships[i]!=null)
								if(ShipManager.getShipByIndex(ships[i].fleetindex).armor<ShipManager.getShipByIndex(ships[i].fleetindex).armorOrig)
								{
									
									if(ships[i].boundingBox().Contains(ships[i].container.GetLocalMousePosition()))
									{
										float healAmount = ShipManager.getShipByIndex(ships[i].fleetindex).armor;
										ShipManager.getShipByIndex(ships[i].fleetindex).armor +=inventory.getGrabbedItem().healAmount;
										if(ShipManager.getShipByIndex(ships[i].fleetindex).armor>ShipManager.getShipByIndex(ships[i].fleetindex).armorOrig)
										{ShipManager.getShipByIndex(ships[i].fleetindex).armor = ShipManager.getShipByIndex(ships[i].fleetindex).armorOrig;}
										
										
										inventory.getGrabbedItem().updateStacks(-1);
										healAmount = ShipManager.getShipByIndex(ships[i].fleetindex).armor-healAmount;
										healAmount*=100;
										healAmount = Mathf.Floor(healAmount);
										healAmount /=100;
										// Hides the technical view. The fade-in in updateMenu
										// brings it back over the next frames.
										techView.alpha = 0;
										TextFX txt = new TextFX("+ "+healAmount+" armor" ,new Vector2(0, 30), HexToColor(DBlime()));
										ships[i].AddChild(txt);
										txt.y = 30;
										SpecialFX.runTextEffect(txt);
										healedAnybody = true;
										skipClick = true;
										break;
									}
								}
						}

						// If no entry was healed and the drop is outside the inventory, a drop
						// within techView.width of the technical view heals the current ship in
						// the same way. skipClick is set even when that ship already has full
						// armor.
						if(!healedAnybody)
						{
							if(!inventory.boundingBox().Contains(inventory.container.GetLocalMousePosition()))

							{
								if(techView!=null && Vector2.Distance(OtherToLocal(techView.container, techView.GetPosition()), GetLocalMousePosition())<=techView.width)
								{
									Debug.Log ("going");
									if(ShipManager.getShipByIndex(currentShipIndex).armor<ShipManager.getShipByIndex(currentShipIndex).armorOrig)
									{
										
										float healAmount = ShipManager.getShipByIndex(currentShipIndex).armor;
										ShipManager.getShipByIndex(currentShipIndex).armor +=inventory.getGrabbedItem().healAmount;
										if(ShipManager.getShipByIndex(currentShipIndex).armor>ShipManager.getShipByIndex(currentShipIndex).armorOrig)
										{ShipManager.getShipByIndex(currentShipIndex).armor = ShipManager.getShipByIndex(currentShipIndex).armorOrig;}
										
										
										inventory.getGrabbedItem().updateStacks(-1);
										healAmount = ShipManager.getShipByIndex(currentShipIndex).armor-healAmount;
										healAmount*=100;
										healAmount = Mathf.Floor(healAmount);
										healAmount /=100;
										techView.alpha = 0;
										TextFX txt = new TextFX("+ "+healAmount+" armor" ,new Vector2(0, 30), HexToColor(DBlime()));
										txt.y = 30;
										techView.AddChild(txt);
										SpecialFX.runTextEffect(txt);
									}
									skipClick = true;
								}
							}
						}
					}
					// Any release that did not install a station comes here. The item goes back to
					// the inventory if a new spot was found (unless cargoPodIndex is 1) or if its
					// stack is not empty; otherwise it is removed. A preview left from a failed
					// station drop is removed on the next frame by the branch below.
					bool foundNewSpot = inventory.checkForAnewSpotToUse(inventory.getGrabbedItem());
						if (foundNewSpot && inventory.getGrabbedItem().cargoPodIndex != 1) {
							Debug.Log ("found spot!");
						inventory.mouseReleasedItemAndStillInInventory();
						} else if (inventory.getGrabbedItem().numberInStack > 0) {
							inventory.mouseReleasedItemAndStillInInventory();
						} else {
							IUI.removeItemFromTheInventory (inventory.getGrabbedItem ());

							inventory.swapped = true;

						}

						inventory.clearGrabbedItem();


					}		
				}
		}
		else
		{
			
			// With no inventory grab, any leftover station preview is discarded, and a mouse press
			// on an equipped gun starts dragging that gun.
			if(abstactItem!=null)
			{
				abstactItem.RemoveAllChildren();
				abstactItem.RemoveFromContainer();
				abstactItem = null;
			}
			if(Input.GetMouseButtonDown(0))
			{
				for(int i = 0; i<6; i++)
				{
					if(equippedGuns[i]!=null)
					{
						if( equippedGuns[i].boundingBox().Contains(GetLocalMousePosition()))
						{
							grabbedGun = equippedGuns[i];
							grabbedGun.MoveToFront();
						}
					}
				}		
				
			}	
			
		}
	}

	/// <summary>
	/// For each ship, every crewman shown on that ship's map is assigned to that ship, and his
	/// movement and station use are cleared. It only reads the crewmen's current containers.
	/// </summary>
	public static void manuallySortCrewToShipsBasedOnContainer()
	{
		foreach(Ship ship in ShipManager.getAllShips())
		{
			for(int i = 0; i<CrewmenManager.getAllCrewmen().Count; i++)
			{
				if(CrewmenManager.getCrewmanByIndex(i).container!=null
				   &&CrewmenManager.getCrewmanByIndex(i).container == ship.map)
				{
					CrewmenManager.getCrewmanByIndex(i).setCurrentShip(ship, ship.currentIndex);
					CrewmenManager.getCrewmanByIndex(i).stopAll();
					CrewmenManager.getCrewmanByIndex(i).clearUsing();
				}
			}
		}
	}
	/// <summary>
	/// Crewmen whose ship index no longer matches a ship are assigned to ships[0]. Crewmen not
	/// shown on their ship's map are moved onto it at (32, 32) and stopped. Indexing the given list
	/// by getCurrentShipIndex expects the list to be in the same order as ShipManager and to have
	/// at least one ship.
	/// </summary>
	public static void sortCrewToShips(List<Ship> ships)
	{
		List<Crewmen> allCrew = CrewmenManager.getAllCrewmen ();
		foreach (Crewmen man in allCrew) {
			if(ShipManager.getShipByIndex(man.getCurrentShipIndex())==null)
			{
				man.setCurrentShip(ships[0], 0);
			}
			else if (man.container != ships [man.getCurrentShipIndex()].map) {
				man.RemoveFromContainer ();
				man.desiredPosition.x = 32;
				man.desiredPosition.y = 32;
				man.x = 32;
				man.y = 32;
				man.stopAll ();
				man.clearUsing ();
				ships[man.getCurrentShipIndex()].map.AddChild(man);
			}
		}
	}

	/// <summary>
	/// Refreshes each of the five entries with the ship at the same position in the fleet list,
	/// then re-sorts the crewmen onto the ship maps.
	/// </summary>
	public static void sortEntriesToShips()
	{
		List<Ship> ships = ShipManager.getAllShips ();
		for (int i =0; i<5; i++) {
			if(instance.ships[i]!=null)
			{
				instance.ships[i].updateCrewShip(ships[i]);
			}
		}
		sortCrewToShips(ships);
	}

	/// <summary>
	/// Enters sell mode with nothing selected. The choice is then made through
	/// handleSelectionOptions and confirmed in handleSell.
	/// </summary>
	public static void sellScreen()
	{
		instance.isSelling = true;
		instance.needsSelection = true;
		instance.selectedVessel = 99;
	}
	public static bool inSellMode()
	{
		return instance.isSelling;
	}
	/// <summary>
	/// Enters repair mode. Unlike sell mode, it also shows the repair panel and lowers the menu's
	/// resting height.
	/// </summary>
	public static void repairScreen()
	{
		instance.isReparing = true;
		instance.needsSelection = true;
		instance.selectedVessel = 99;
		instance.showRepair ();
	}

	/// <summary>
	/// Called for each entry on every frame. The entry's color holds its state: white is idle,
	/// yellow is hovered and blue is selected. Pressing on a yellow entry selects it, then either
	/// shows repair options or asks to sell it at its cost minus 25%. For example, a cost of 1000
	/// gives 1000/100*25 = 250, so the offer is $750. Pressing outside a blue entry and outside the
	/// repair panel deselects it.
	/// </summary>
	void handleSelectionOptions(ShipScreenEntry ship, Vector2 v)
	{
		if (needsSelection) {

			if (Input.GetMouseButton (0)) {

				if (ship.currentColor () == Color.yellow) {
					selectedVessel = ship.index;
					ship.setColor (Color.blue);
					if (isReparing) {
						repair.showOptions (ShipManager.getShipByIndex(ship.index));
					} else if (isSelling) {
						// The last ship can't be sold, so the selection is undone at once.
						if (ShipManager.getAllShips ().Count > 1) {
							YesNoPrompt.show (this);
							YesNoPrompt.newMessages ("Sell " + ShipManager.getShipByIndex(ship.fleetindex).shipName + "  for $" + (ShipManager.getShipByIndex(ship.fleetindex).cost-(ShipManager.getShipByIndex(ship.fleetindex).cost/100*25))+"?");
						}
						else
						{
							TextAlertManager.newShipScreenString("you can't sell your last ship");
							selectedVessel = 99;
							ship.setColor(Color.white);
						}
					}
				} else if (ship.currentColor () == Color.blue) {
					if (!ship.boundingBox ().Contains (v)) {
						if (!repair.boundingBox().Contains(v)) {
							if (selectedVessel == ship.index) {
								selectedVessel = 99;
								repair.hideOptions();
							}
						ship.setColor (Color.white);
						}
					}
				}
			}
			if (ship.boundingBox ().Contains (v) && ship.currentColor () != Color.yellow && ship.currentColor () != Color.blue) {
				ship.setColor (Color.yellow);
			} else if (!ship.boundingBox ().Contains (v) && ship.currentColor () != Color.white && ship.currentColor () != Color.blue) {
				ship.setColor (Color.white);
			}
		}
	}
	/// <summary>
	/// Runs only while the yes/no prompt is open in sell mode. On yes, the sold ship's crew move to
	/// fleet ship 0, or to ship 1 when ship 0 is the one being sold. The ship is marked for removal
	/// and the player gets the sale price. On no, the selection is cleared.
	/// </summary>
	public void handleSell()
	{
		if (YesNoPrompt.isYes) {
			int otherVesselIndex = 0;
			if(selectedVessel==0)
			{
				otherVesselIndex = 1;
			}
			// The crew are copied to a new list first, because removeEntryFromList changes the
			// entry's own list while the loop runs.
			List<ShipCrewEntry> crew = new List<ShipCrewEntry>();
			foreach(ShipCrewEntry man in ships[selectedVessel].getALlCrew())
			{
				crew.Add(man);
			}
			foreach(ShipCrewEntry man in crew)
			{
				ships[otherVesselIndex].addCrewEntry(man);
				ships[selectedVessel].removeEntryFromList(man);
			}
			pleaseReset = true;
			pleaseSortAllCrewmen = true;
			ShipManager.getShipByIndex(selectedVessel).pleaseRemove = true;
			StatsAndModiferManager.addDy(ShipManager.getShipByIndex(selectedVessel).cost-(ShipManager.getShipByIndex(selectedVessel).cost/100*25));
			CRSoundManager.playSoundEffect("sell");
			YesNoPrompt.hide();
		} else if (YesNoPrompt.isNo) {
			YesNoPrompt.hide ();
			ships [selectedVessel].setColor (Color.white);
			selectedVessel = 99;
		}
	}

	public static void showSell()
	{
		instance.showwSell ();
	}
	/// <summary>
	/// Slots past the ship's maximum are set to alpha 0. A usable slot under the mouse is shown at
	/// full alpha and gives hover info for its gun. Other usable slots fade while no gun is being
	/// dragged.
	/// </summary>
	public void CheckHover()
	{
		for(int i = 0; i<gunSpots.Count; i++)
		{
			if(i<ShipManager.getShipByIndex(currentShipIndex).getMaxGunSlots())
			{
				if(gunSpots[i].boundingBox().Contains(GetLocalMousePosition()))
				{
					gunSpots[i].alpha = 1;
					//if gun exists hover over it
					if(equippedGuns!=null&&equippedGuns[i]!=null)
					{
						HoverInfoManager.checkIfHovering(equippedGuns[i]);

						MouseManager.grabberCursor();
					}
				}
				else if(grabbedGun == null)
				{
					gunSpots[i].alpha-=.1f*SettingsManager.modspeed*Time.deltaTime;

				}
			}
			else if(gunSpots[i].alpha>0)
			{
					gunSpots[i].alpha =0;
			}
		}
	}



	/// <summary>
	/// Updates every ship entry, then handles dragging crew. A press outside repair or sell mode
	/// grabs the first crew entry an entry offers. In combat, crewman 0 (the captain) can't be
	/// grabbed. On release over a different ship with armor above 0, the crewman moves to that
	/// ship. A destroyed ship refuses him, and any other drop snaps him back.
	/// </summary>
	private void handleMouseEvents()
	{
		Vector2 v = GetLocalMousePosition ();
		for (int i =0; i<5; i++) {
			if(ships[i]!=null)
			{
				ships[i].HandleHover();
				ships[i].updateStats(ShipManager.getShipByIndex(i));
				handleSelectionOptions(ships[i], v);
			}
		}
		if (Input.GetMouseButton (0)) {

			if(!grabbedAnEntry && !isReparing && !isSelling)
			{
				for(int i =0; i<5; i++)
				{
					if(ships[i]!=null&&!grabbedAnEntry)
					{
						ShipCrewEntry entry = ships[i].checkForEntryGrab();
						if(entry!=null)
						{
							if(CombatManager.inCombat&&CrewmenManager.getCrewmanByIndex(0)==entry.crewman)
							{
								TextAlertManager.newShipScreenString("Your captain must stay on his ship during combat");
								return;
							}
							pleaseSortAllCrewmen = true;
							entry.setSnapData();
							grabbedAnEntry = true;
							grabbedEntry.Add(entry);
							// The grabbed entry is moved into the menu so that the mouse
							// coordinates v can place it directly.
							entry.RemoveFromContainer();
							grabbedEntry[0].x = v.x;
							grabbedEntry[0].y = v.y;
							AddChild (entry);
						}
					}
				}
			}
			else if(grabbedEntry!=null && grabbedEntry.Count>0)
			{
				grabbedEntry[0].x = v.x;
				grabbedEntry[0].y = v.y;
				if(grabbedEntry[0].boundingBox().Contains(grabbedEntry[0].container.GetLocalMousePosition()))
				{
					
					MouseManager.grabberCursor();
				}
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			if(grabbedAnEntry)
			{
				for(int i =0; i<5; i++)
				{
					if(ships[i]!=null)
					{
						if(ships[i].boundingBox().Contains(GetLocalMousePosition()))
						{
							if(ShipManager.getShipByIndex(ships[i].fleetindex).armor>0)
							{
								// fleetindex of the crew entry is used as the index of the ship he
								// came from in ships.
								int oldIndex = grabbedEntry[0].fleetindex;
								if(oldIndex != i)
								{
									ships[i].addCrewEntry(grabbedEntry[0]);
									ships[oldIndex].removeEntryFromList(grabbedEntry[0]);
									grabbedEntry[0].snap();
									grabbedAnEntry = false;
									grabbedEntry.Clear();
									ships[oldIndex].resetDisplay();
									pleaseSortAllCrewmen = true;
									return;
								}
							}
							else
							{
								TextAlertManager.newShipScreenString("That ship has been destroyed");
								grabbedEntry[0].snap();
								grabbedAnEntry = false;
								grabbedEntry.Clear();
								pleaseSortAllCrewmen = true;
								return;
							}
						}
					}
				}
				grabbedEntry[0].snap();
				grabbedAnEntry = false;
				grabbedEntry.Clear();
			}
		}
	}

	/// <summary>
	/// Rebuilds the inventory widget from the current item list at the old widget's position. A
	/// null item list becomes an empty one.
	/// </summary>
	public void displayItems() {
		Vector2 prev = inventory.GetPosition ();
		inventory.RemoveAllChildren ();
		inventory.RemoveFromContainer ();
		inventory = null;
		inventory = new CUIinv ();
		inventory.items = IUI.getallitems ();
		if (inventory.items == null) {
			inventory.items = new List<CRInventoryItem> ();
		}
		inventory.x = prev.x;
		inventory.y = prev.y;
		AddChild (inventory);
		inventory.updateList ();
	}
	

	/// <summary>
	/// The per-frame driver. It finishes hiding, slides in, runs hover and text input, rebuilds the
	/// technical view, refreshes the inventory, handles drags (only in space), handles mouse and
	/// repair work (unless a yes/no prompt is open), and finally the ship arrows. Early returns
	/// skip the rest of the frame, so no input is handled during the slide or while renaming.
	/// </summary>
	public void updateMenu() {
		if (ShipMenu.instance == this) {
			if(finishedHIde)
			{
				ShipMenu.hide();
				return;
			}
			float desiredY = 0;
			if(isReparing)
			{
				desiredY +=repair.height+30;
			}
			// Moves down by 15*modspeed*deltaTime each frame and clamps at desiredY. Repair mode
			// raises desiredY, so entering it starts a new slide.
			if (y!= desiredY) {
				if(skipIntro)
				{
					y = desiredY;
					techView = new ShipTechnical(ShipManager.getShipByIndex(currentShipIndex));
					DisplayGuns();
					current.text = ShipManager.getShipByIndex(currentShipIndex).shipName;
					grid.AddChild(techView);
					techView.alpha = 1;
					skipIntro = false;
				}
				y-=15*SettingsManager.modspeed*Time.deltaTime;
				if(y<desiredY)
				{
					y = desiredY;
				}
				return;
			}

			CheckHover();
			if(techView!=null)
			{
				techView.Update();
			}
			// While renaming, a click outside the menu or Escape closes the input without saving.
			// Enter saves the text as the ship's name and label, and plays a sound only if the
			// name changed.
			if (textWriter != null) {
				usingWriter = true;
				if (Input.GetMouseButtonUp (0) ) {
					if(!this.boundingBox().Contains(this.container.GetLocalMousePosition()))
					{
						textWriter.RemoveAllChildren();
						textWriter.RemoveFromContainer();
						textWriter = null;
						return;
					}
				}
				if(Input.GetKeyUp("escape"))
				{
					textWriter.RemoveAllChildren();
					textWriter.RemoveFromContainer();
					textWriter = null;
					return;
				}
				
				textWriter.Update ();
				if (Input.GetKeyUp (KeyCode.KeypadEnter)||Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp ("enter")) {
					if(ShipManager.getShipByIndex(currentShipIndex).shipName != textWriter.GetString())
					{
						CRSoundManager.playSoundEffect("courseset");
					}
					ShipManager.getShipByIndex(currentShipIndex).shipName = textWriter.GetString ();
					current.text=textWriter.GetString ();
					textWriter.RemoveAllChildren ();
					textWriter.RemoveFromContainer ();
					textWriter = null;
				}
				return;
			} else {
				usingWriter = false;
				// Hovering the name label highlights it. A click there opens a text input over the
				// label, filled with the current name.
				if(getClickBoxForLabel(current).Contains(current.container.GetLocalMousePosition()))
				{
					if(current.color != HexToColor(DBlime()))
					{
						current.color =  HexToColor(DBlime());
						CRSoundManager.playSoundEffect("hoveroption");
					}
					MouseManager.TypeCursor();
					if(Input.GetMouseButtonUp(0))
					{
						textWriter = new CRTextInput (20, FLabelAlignment.Left, HexToColor(DBcyan()), "Ship Name", Color.white);
						textWriter.x = current.x+textWriter.width/2-2;
						textWriter.y = current.y+1;
						textWriter.sortZ = 20;
						textWriter.SetString (current.text);
						current.text = textWriter.GetString();
						AddChild (textWriter);
						return;
					}
				}else if(current.color != Color.white)
				{
					current.color =  Color.white;
				}
			}

			// Actions that change the ship's stations or guns set reset. The view is rebuilt fully
			// from the ship data and the weapon slots are redrawn.
			if(techView!=null&&techView.reset)
			{
				techView.RemoveAllChildren();
				techView.RemoveFromContainer();
				techView = null;
				techView = new ShipTechnical(ShipManager.getShipByIndex(currentShipIndex));
				techView.alpha = 1;
				DisplayGuns ();
				grid.AddChild(techView);
			}

			if(techView!=null)
			{
				if(techView.alpha<1)
				{
					techView.alpha += .05f*SettingsManager.modspeed*Time.deltaTime;
				}
				techView.Hover();
				// The outline is shown only while a station is being dragged (an installed entry
				// or an inventory preview). It is hidden once nothing is being dragged.
				if(techView.showOutline&&!inventory.hasInventoryGrabbed()&&grabbedGun==null&&techView.GetEntry()==null)
				{
					techView.HideOutline();
				}
				if(!techView.showOutline)
				{
					if(techView.GetEntry()!=null ||abstactItem!=null)
					{
						techView.ShowOutline();
					}
				}
			}
			// Rebuilding the inventory keeps its currentIndex, so the player's scroll position
			// stays the same.
			if (inventory.swapped) {
				int index = inventory.currentIndex;
				displayItems();
				inventory.currentIndex =index;
				inventory.updateList();
			}
			if(!CrewmenManager.onPlanet)
			{
				inventory.update();
				handleItemFromInventorySwap();
				handleItemFromTechViewSwap();
			}
			else 
			{
				// When landed, no drags are handled. Clicking the inventory or the arrows only
				// shows a notice.
				if(Input.GetMouseButtonUp(0))
				{ 
					if(inventory.boundingBox().Contains(GetLocalMousePosition())||leftArrow.boundingBox().Contains(GetLocalMousePosition())||rightArrow.boundingBox().Contains(GetLocalMousePosition()))
					{
						TextAlertManager.newHUDdetailstring("You can't manage your fleet while landed");
					}
				}
			}
			if(currentIndex >= ShipManager.getAllShips().Count)
			{
				currentIndex = 0;
			}
			else if(currentIndex < 0)
			{
				currentIndex = (ShipManager.getAllShips().Count-1);
			}
			
			// Comparing ids rebuilds the view when the arrows or a picture click change
			// currentShipIndex, or when the view is missing.
			if(techView==null || techView.id != ShipManager.getShipByIndex(currentShipIndex).id)
			{
				if(techView!=null)
				{
					techView.RemoveAllChildren();
					techView.RemoveFromContainer();
					
					techView = null;
				}
				techView = new ShipTechnical(ShipManager.getShipByIndex(currentShipIndex));
				DisplayGuns ();
				current.text = ShipManager.getShipByIndex(currentShipIndex).shipName;
				grid.AddChild(techView);
			}
			textBox.update();
			if(!YesNoPrompt.active())
			{
				handleMouseEvents ();

				instance.textUpdates();
				if (repair.isVisible) {
					repair.update ();
					// The panel reports repairedArmor for repair.currentIndex. It is added to that
					// ship and capped at armorOrig, the options are refreshed, and the amount is
					// reset to 0 so it is applied only once.
					if (repair.currentIndex != 99 && repair.repairedArmor > 0) {
						ShipManager.getShipByIndex(repair.currentIndex).armor += repair.repairedArmor;
						if(ShipManager.getShipByIndex(repair.currentIndex).armor > ShipManager.getShipByIndex(repair.currentIndex).armorOrig)
						{
							ShipManager.getShipByIndex(repair.currentIndex).armor = ShipManager.getShipByIndex(repair.currentIndex).armorOrig;
						}

						repair.showOptions (ShipManager.getShipByIndex(repair.currentIndex));
						repair.repairedArmor = 0;
					}

				}
			}
			else if(isSelling)
			{
				handleSell ();
			}
			

			// The arrows step through the ships and wrap around. With 3 ships, 2 + 1 = 3 wraps to
			// 0, and 0 - 1 = -1 wraps to 2. A click on an entry's picture jumps straight to that
			// ship, unless skipClick is set or the player is landed.
			if(Input.GetMouseButtonUp(0) && ShipManager.getAllShips().Count > 1)
			{
				if(leftArrow.boundingBox().Contains(GetLocalMousePosition()) )
				{
					currentShipIndex --;
				}
				else if(rightArrow.boundingBox().Contains(GetLocalMousePosition()))
				{
					currentShipIndex ++;
				}
				else if(!skipClick&&!CrewmenManager.onPlanet)
				{
					foreach(ShipScreenEntry ship in ships)
					{
						if(ship!=null && ship.ClickedPicture())
						{
							currentShipIndex = ship.fleetindex;
							break;
						}
					}
				}
				if(currentShipIndex >= ShipManager.getAllShips().Count)
				{
					currentShipIndex = 0;
				}
				else if(currentShipIndex < 0)
				{
					currentShipIndex = (ShipManager.getAllShips().Count-1);
				}
				skipClick = false;
			}
		}
	}
	FLabel current;


	/// <summary>
	/// Estimates the label's clickable area as 6 units wide per character and 10 tall, centered on
	/// its y. For "Flagship" (8 characters) that is 48 wide, from label.x to label.x + 48.
	/// </summary>
	public Rect getClickBoxForLabel(FLabel label)
	{
		Rect r = new Rect (label.x, label.y-5,label.text.Length*6 , 10);

		return r;
	}
	public static void update()
	{
		if (ShipMenu.instance != null) {
			instance.updateMenu();
		}	
	}
	private CRobject grid;
	CUIinv inventory;

	/// <summary>
	/// Does nothing without a technical view. Otherwise it removes the old gun sprites, takes the
	/// view's guns, and places each gun on its slot.
	/// </summary>
	public void DisplayGuns(){
		if (techView != null) {
			for (int i =0; i<6; i++) {
				if (equippedGuns [i] != null) {
					equippedGuns [i].RemoveAllChildren ();
					equippedGuns [i].RemoveFromContainer ();
					equippedGuns [i] = null;
				}
			}
			equippedGuns = techView.guns;
			for (int i =0; i<6; i++) {
				if (equippedGuns [i] != null) {
					CRInventoryItem g = equippedGuns [i];
					g.RemoveFromContainer ();
					g.SetPosition (gunSpots [i].GetPosition ());
					gunSpots [i].alpha = 1;
					AddChild (g);
				}
			}
		}
	}

	public void textUpdates()
	{
		// Moves at most one queued ship-screen message into the text box per frame.
		if(TextAlertManager.hasAShipMenuString())
		{
			textBox.NewMessage(TextAlertManager.takeShipScreenString());
		}
	}

	public static FContainer getShipMenu()
	{
		return instance;
	}

	private CRobject leftArrow;
	private CRobject rightArrow;
	private int currentShipIndex;

	/// <summary>
	/// Set when crew are grabbed, moved or sold off, to ask for the crewmen to be re-sorted onto
	/// the ship maps.
	/// </summary>
	public static bool pleaseSortAllCrewmen = false;
	public static bool pleaseDisplay =false;
	private List<ShipCrewEntry> grabbedEntry;
	private bool grabbedAnEntry = false;
	private bool isReparing;
	private bool isSelling;
	private bool needsSelection;

	public void showRepair()
	{
		repair.isVisible = true;
		repair.hideOptions();
		TextAlertManager.newHUDdetailstring ("Select a ship to repair");
	}
	public void showwSell()
	{
		isSelling = true;
		needsSelection = true;
	}
	/// <summary>
	/// Set after a ship is sold.
	/// </summary>
	public static bool pleaseReset = false;
	/// <summary>
	/// Once set, updateMenu calls hide() on every frame until the menu has slid away.
	/// </summary>
	public bool finishedHIde;
	/// <summary>
	/// The first call plays the closing sound and marks the menu as hiding. Each call moves it up
	/// by 15*modspeed*deltaTime. Once it is above its off-screen start position, the entries are
	/// cleared, the soft pause is lifted, and the menu is removed and set to null.
	/// </summary>
	public static void hide()
	{
		if (ShipMenu.instance != null) {
			if(!instance.finishedHIde)
			{
				instance.finishedHIde = true;
				CRSoundManager.playSoundEffect("ui_down");
			}
			if (instance.y > instance.height / 2 + Futile.screen.halfHeight) {
				PauseManager.softPause = false;
				ShipMenu.usingWriter=false;
				PauseManager.softPause = false;
				
				if(instance!=null&&instance.ships!=null)
				{
					foreach(ShipScreenEntry entry in instance.ships)
					{
						if(entry!=null)
							entry.clear();
					}

				}
				instance.RemoveAllChildren();
				instance.RemoveFromContainer();
				instance.isVisible = false;
				instance = null;
			}
			else
			{
				instance.y+=15*SettingsManager.modspeed*Time.deltaTime;
			}
		}
		

	}
	/// <summary>
	/// Replaces any open menu with a new one and soft-pauses the game. It adds an entry for each of
	/// the first five ships, with the crewmen whose current ship index matches. Entries are laid
	/// out from the left edge with a 1-unit gap, along the bottom. The help message mentions crew
	/// swapping only when there is more than one ship.
	/// </summary>
	public static void display()
	{
		List<Ship> ships = ShipManager.getAllShips ();
		CRSoundManager.playSoundEffect ("ui_up");
		PauseManager.softPause = true;
		if (instance != null) {
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
		}
		instance = new ShipMenu ();
		instance.ships = new ShipScreenEntry[5];
		float x = -(instance.width/2)+5;
		int shipCount = ships.Count;
		if(shipCount>5)
		{
			shipCount = 5;
		}
		for(int i = 0; i< shipCount; i++)
		{
			List<Crewmen> shipCrewmen = new List<Crewmen>();
			for(int z = 0; z<CrewmenManager.getAllCrewmen().Count; z++)
			{
				if(CrewmenManager.getAllCrewmen()[z].getCurrentShipIndex() == i)
				{
					shipCrewmen.Add(CrewmenManager.getAllCrewmen()[z]);
				}
			}
			ShipScreenEntry entry = new ShipScreenEntry();
			entry.fleetindex = i;
			entry.setData(ships[i], shipCrewmen);
			entry.index = i;
			

			entry.x = x+entry.width/2;
			x+=entry.width+1;
			entry.y = -(instance.height/2)+entry.height/2+4;
			instance.AddChild(entry);
			instance.ships[i] = entry;
			instance.x = -10;
			PauseManager.softPause = true;
		}
		if (ShipManager.getAllShips ().Count > 1) {
			TextAlertManager.newShipScreenString ("Drag stations from the inventory below to the ship on the right to install stations. drag crewmen to swap them from ship to ship");
		} else {
			TextAlertManager.newShipScreenString ("Drag stations from the inventory below to the ship on the right to install stations.");
		}

	}



}
