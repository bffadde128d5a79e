/*
 * Builds and runs the fleet inventory screen: a frame, the captain's cargo panel, a details panel
 * with a jettison button, a grid of cargo pods, a back button and a money label. Only one screen
 * exists at a time, because a new one strips the previous instance and the static helpers route
 * through the latest one. update polls the mouse each frame to show item info, drag items between
 * the hold, the captain's panel and the ship, and split stacks. Items are routed by cargoPodIndex:
 * 999 is treated as a gun on the ship, 10 as the captain's panel, and any other value as a hold
 * pod. A station install runs installItem first, then finishedInstallingItem.
 */
using UnityEngine;
using System.Collections.Generic;

public class IUI : FContainer {
	IUIcaptains captainsCargo;
	IUIdetails details;
	public IUICargoHold cargoHold;
	
	public float height;
	public float width;
	/// <summary>
	/// While this is true, grabbedItem[0] is the item that follows the mouse. grabbedItem is
	/// cleared before each add, so it never holds more than one item.
	/// </summary>
	bool didGrabbedAnItem = false;
	List<CRInventoryItem> grabbedItem;
	
	/// <summary>
	/// installItem sets this flag and finishedInstallingItem resets it. stationToPlace is cleared
	/// before its single station is added.
	/// </summary>
	public bool pleasePlaceStation;
	public List<Stations> stationToPlace;
	public List<CRInventoryItem> itemsToRemove;
	
	public bool equippedNewGun;
	
	/// <summary>
	/// When true, addItemToInventory gives every item its own slot instead of merging it into a
	/// matching stack.
	/// </summary>
	public static bool firstLoad = true;
	
	/// <summary>
	/// Holds the last free-slot count read from the hold and is refreshed in update.
	/// isInventoryFull compares item counts against it.
	/// </summary>
	int cargoSpotsAvailable;
	
	/// <summary>
	/// Shared by all instances. update sets it from the free-slot count, and
	/// clearAnItemFromInventory and addItemToInventory set it from the hold's checkForFull.
	/// </summary>
	static bool inventoryFull;
	
	public static bool inventoryChanged;
	
	int maxINVspace;
	int currentINVspace;
	
	public int healAmount;
	
	/// <summary>
	/// While this is true, dragAndDropItems skips all dragging and only runs the jettison yes/no
	/// prompt for grabbedItem[0].
	/// </summary>
	bool pleasejettison = false;
	/// <summary>
	/// The label shows "$" followed by getDY. prevDY caches the last value, so the text is rebuilt
	/// only when that value changes.
	/// </summary>
	FLabel dylabel;
	int prevDY;
	
	/// <summary>
	/// The latest screen. removeItemFromTheInventory, addItemTotheInventory and isInventoryFull use
	/// it without a null check, so a screen must already have been built.
	/// </summary>
	static IUI instance;
	public IUI(){
		// Any earlier screen loses its children and is detached before this one becomes the
		// instance, so the old screen no longer stays on the display.
		if(instance!=null){
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
		}
		instance = this;
		stationToPlace = new List<Stations>();
		itemsToRemove = new List<CRInventoryItem>();
		grabbedItem = new List<CRInventoryItem>();
		// Children draw in sortZ order: background 0, hold and captain's panel 4, frame 5, details
		// and jettison button 6, title 7. A dragged item gets 11, so it draws over the frame.
		shouldSortByZ = true;
		FSprite sprite = new FSprite("SUIinventory_frame");
		AddChild(sprite);
		sprite.sortZ = 5;
		height = sprite.height;
		width = sprite.width;
		FLabel inventoryLabel = new FLabel("emulogic", "Fleet Cargo");
		inventoryLabel.scale = 0.5f;
		inventoryLabel.x = inventoryLabel.textRect.width+14;
		inventoryLabel.y = height/2-10f-.5f;
		inventoryLabel.sortZ = 7;
		AddChild (inventoryLabel);
		
		// Flourishes are added on both sides whenever half the frame is narrower or shorter than
		// the screen.
		if(width/2 < Futile.screen.width || height/2 < Futile.screen.height){
			
			FSprite rightFlair = new FSprite("IUI_flourish_right");
			rightFlair.x = width/2-1;
			rightFlair.y -= rightFlair.height/2+38;
			AddChild(rightFlair);
			rightFlair.MoveToBack();

			FSprite leftFlair = new FSprite("IUI_flourish_left");
			leftFlair.x = -width/2+1;
			leftFlair.y -= leftFlair.height/2+38;
			AddChild(leftFlair);
			leftFlair.MoveToBack();			
		}
		
		captainsCargo = new IUIcaptains();
		captainsCargo.y = -captainsCargo.height/2;
		captainsCargo.x = -captainsCargo.width/2+1;
		AddChild(captainsCargo);
		captainsCargo.sortZ = 4;
		
		details = new IUIdetails();
		details.y = details.height/2+20;
		details.x = -details.width/2-4;
		AddChild(details);
		details.sortZ = 6;
		
		cargoHold = new IUICargoHold();
		// This works out to -width/4 + 4, so a 400-wide frame puts the hold at x = -96, in the
		// left half.
		cargoHold.x = -sprite.width/2 + sprite.width/4+4;
		cargoHold.y = -sprite.height/4+10;
		AddChild(cargoHold);
		cargoHold.sortZ=4;
		
		FSprite spriteBG = new FSprite("SUIinventory_bg");
		AddChild(spriteBG);
		spriteBG.sortZ = 0;
		spriteBG.MoveToBack();
		BackButton backbutton = new BackButton();
		// The back button sits just outside the frame's right edge, with its bottom on the frame's
		// bottom, then one pixel higher.
		backbutton.y = -height/2+backbutton.height/2;
		backbutton.y++;
		backbutton.x = width/2+backbutton.width/2;

		AddChild(backbutton);
		// One pod is always added, and one more per ship of the game (saved or bought, not named "delete"),
		// at least one.
		cargoHold.addACargoPod();
		
		int pods  =SaveDataManager.getSavedShips().Count;
		if(ShipManager.boughtShips !=null){
			foreach(Ship s in ShipManager.boughtShips){
				if(s.shipSaveName != "delete"){
					pods++;	
				}
			}
		}
		if(pods <= 0){
			pods = 1;
		}
		// Example: three saved ships and one bought ship give pods = 4, so the hold ends with five
		// pods. addACargoPod adds nothing once six pods exist, so extra ships add no pods beyond
		// six.
		for(int i = 0; i < pods;i++){
			cargoHold.addACargoPod();				
		}
		
		// The money label is a child of captainsCargo, so its position is measured from that
		// panel's centre.
		dylabel = new FLabel("emulogic", "$0");
		dylabel.scale = 0.4f;
		dylabel.sortZ = captainsCargo.sortZ+1;
		dylabel.alignment = FLabelAlignment.Right;

		dylabel.x = captainsCargo.width/2-6;
		dylabel.y = captainsCargo.height/2-30;
		captainsCargo.AddChild(dylabel);
		
		// The jettison button is re-parented onto this screen, into the same container a dragged
		// item moves to, and placed near the screen's left edge.
		details.jettisonButton.x = -width/2+details.jettisonButton.width-6;
		details.jettisonButton.y = captainsCargo.y+51;
		AddChild(details.jettisonButton);
		details.jettisonButton.sortZ = 6;
	}
	
	public bool HOldingItem(){
		return didGrabbedAnItem;
	}
	
	/// <summary>
	/// The item is removed from its hold pod, then every pod re-checks its slots.
	/// </summary>
	public static void removeItemFromTheInventory(CRInventoryItem item){
		instance.cargoHold.removeItemFromCargo(item);
		instance.cargoHold.checkAllSlots();
	}
	public void REmovePod(){
		cargoHold.RemoveAPod();
	}
	public static void addItemTotheInventory(CRInventoryItem item){
		instance.addItemToInventory(item);
	}
	
	/// <summary>
	/// Returns null when no screen has been built yet.
	/// </summary>
	public static List<CRInventoryItem> getallitems(){
		if(instance != null){
			return instance.getAllItems();		
		}
		return null;
	}
	public void addItemToCaptainsInventory(CRInventoryItem item){
		captainsCargo.addItemToInventory(item);
	}
	
	public void clearCaptainsInventory(){
		captainsCargo.clear();
	}
	
	public List<CRInventoryItem> getCaptainsItems(){
		return captainsCargo.getItems();	
	}
	
	/// <summary>
	/// The checks run in order: any free hold slot gives false; then an item count below
	/// cargoSpotsAvailable - 1 gives false; a count at or above it gives true; otherwise the cached
	/// flag decides. Example: two pods holding eight items give inventorySpace 0. Once update has
	/// copied 0 into cargoSpotsAvailable, the count of 8 is at least 0, so the result is true.
	/// </summary>
	public static bool isInventoryFull(){
		int invSpace = instance.cargoHold.inventorySpace();
		if(invSpace>0){
			return false;
		}
		
		if(instance!= null && instance.getAllItems().Count < instance.cargoSpotsAvailable-1){
			return false;
		}
		
		if(instance != null && instance.getAllItems().Count >= instance.cargoSpotsAvailable){
			return true;
		}
		
		return inventoryFull;
	}
	
	public List<CRInventoryItem> getAllItems(){
		return cargoHold.getAllItems();
	}
	
	public void snapAllItems(){
		foreach(CRInventoryItem i in cargoHold.getAllItems()){
			cargoHold.snapBackItem(i);
			i.isVisible =true;
		}
	}
	
	/// <summary>
	/// This reads per-frame mouse button events, so any press or release in a frame where it is not
	/// called is missed.
	/// </summary>
	public void update(){
		if(StatsAndModiferManager.getDY() != prevDY){
			prevDY = StatsAndModiferManager.getDY();
			dylabel.text = "$"+prevDY;
		}
		details.update();
		foreach(CRInventoryItem i in cargoHold.getAllItems()){
			HoverInfoManager.checkIfHovering(i);
			// The bounding box is in the item's container space, so the mouse is read in that
			// space too. Releasing the right button over an item shows its name and detail text as
			// an alert.
			if(i.boundingBox().Contains(i.container.GetLocalMousePosition())){
				MouseManager.grabberCursor();
				if(Input.GetMouseButtonUp(1)){
					List <string> stringies = new List<string>();
					stringies.Add(i.itemName);
					stringies.Add(i.detailString);
					TextAlertManager.newInventoryStringAlert(stringies);
				}
			}
		}
		// Items in the captain's panel get the same hover and right-click handling.
		foreach(CRInventoryItem i in captainsCargo.getItems()){
		
			HoverInfoManager.checkIfHovering(i);
			if(i.boundingBox().Contains(i.container.GetLocalMousePosition())){
				MouseManager.grabberCursor();
				if(Input.GetMouseButtonUp(1)){
					List <string> stringies = new List<string>();
					stringies.Add(i.itemName);
					stringies.Add(i.detailString);
					TextAlertManager.newInventoryStringAlert(stringies);
				}
			}
		}

		// Dragging runs before the free-slot count is refreshed, so a move made this frame already
		// shows in cargoSpotsAvailable and inventoryFull when the call ends.
		dragAndDropItems();
		// Example: two pods holding eight items bring the free count to 0 and set inventoryFull.
		// Removing one item makes the count 1, which clears the flag again.
		if(cargoHold.inventorySpace() != cargoSpotsAvailable){
			cargoSpotsAvailable = cargoHold.inventorySpace();
			if(!inventoryFull && cargoSpotsAvailable <= 0){
				inventoryFull = true;
			}else if(inventoryFull && cargoSpotsAvailable >0){
				inventoryFull = false;
			}
		}
		
		
			

	}
	
	/// <summary>
	/// The hold ignores indices at or above its pod count.
	/// </summary>
	public void removePod(int i){
		cargoHold.removePod(i);
	}
	
	/// <summary>
	/// Queues the item for removal and replaces any pending station with one built from the item's
	/// string. Nothing leaves the inventory until finishedInstallingItem reports success.
	/// </summary>
	public void installItem( CRInventoryItem item){
		itemsToRemove.Add(item);
		pleasePlaceStation = true;
		stationToPlace.Clear();
		Stations newStation = MasterItemGenerator.GenerateStationByString(item.stringForItem());
		stationToPlace.Add(newStation);
	}
	/// <summary>
	/// installItem must have run first, because both lists are read at index 0. On success a single
	/// item is taken out of the hold and the captain's panel, while a larger stack only loses one
	/// and is snapped back. On failure the generated station is detached and the item is left
	/// alone.
	/// </summary>
	public void finishedInstallingItem(bool didIt){
		pleasePlaceStation = false;
		if(didIt){
			inventoryChanged = true;
			bool keeptem = false;
			if(itemsToRemove[0].numberInStack <= 1){
				itemsToRemove[0].RemoveFromContainer();
				itemsToRemove[0].RemoveAllChildren();
			}else{
				itemsToRemove[0].updateStacks(-1);
				keeptem = true;
			}
			stationToPlace.Clear();
			if(!keeptem){
				clearAnItemFromInventory(itemsToRemove[0]);
			}else{
				captainsCargo.snapItemToPos(itemsToRemove[0]);
				cargoHold.snapBackItem(itemsToRemove[0]);
			}
			itemsToRemove.Clear();
			
		}else{
			stationToPlace[0].RemoveFromContainer();
			stationToPlace[0].RemoveAllChildren();
			stationToPlace.Clear();
			itemsToRemove.Clear();
		}
	}
	
	/// <summary>
	/// The item is removed from both places, then inventoryFull is brought in line with the hold's
	/// checkForFull.
	/// </summary>
	public void clearAnItemFromInventory(CRInventoryItem item){
		cargoHold.removeItemFromCargo(item);
		captainsCargo.removeItemFromInventory(item);
		if(cargoHold.checkForFull() != inventoryFull){
			inventoryFull = cargoHold.checkForFull();
		}
		
	}
	
	/// <summary>
	/// Runs when the right button is pressed while a stack larger than one is being dragged. It
	/// builds a single copy from the stack's saveName at the mouse and tries to place it.
	/// </summary>
	void handleSplittingStacks( Ship ship){
		if(grabbedItem[0].numberInStack > 1){
			CRInventoryItem newItem = MasterItemGenerator.GenerateInventoryItemByString (grabbedItem[0].saveName);
			Vector2 pos = GetLocalMousePosition();
			newItem.cargoPodIndex = 97;
			newItem.x = pos.x;
			newItem.y = pos.y;
			grabbedItem[0].container.AddChild(newItem);
			bool didStack = false;
			// The copy is tried, in order, against another matching hold stack, a free hold slot,
			// and a free slot in the captain's panel. The first that succeeds keeps it.
			if(!cargoHold.checkForItemStack(newItem,grabbedItem[0]) ){
				if(!cargoHold.checkForSlotReturnBool(newItem)){
					if(!captainsCargo.checkForAnewSpotToUse(newItem)){
						newItem.RemoveAllChildren();
						newItem.RemoveFromContainer();
					}else{
						newItem.RemoveFromContainer();					
						captainsCargo.addDraggedItemToInventory(newItem);
						didStack = true;
					}
				}else{
					newItem.RemoveFromContainer();					
					cargoHold.snapBackItem(newItem);
					didStack = true;
				}	
			}else{
				
				// The copy's count went into an existing stack, so the copy itself is discarded.
				newItem.RemoveAllChildren();	
				newItem.RemoveFromContainer();
				didStack = true;
			}
			// Only a placed copy takes one from the dragged stack. Example: splitting a stack of 5
			// with a free hold slot leaves a 4-stack in hand and a single item in the hold. If no
			// spot is found, the stack keeps its count.
			if(didStack){
				grabbedItem[0].updateStacks(-1);
			}
		}
	}
	
	/// <summary>
	/// Each frame runs three steps in order: a right press splits a stack, a left release places
	/// the dragged item, and a held left button moves it or grabs a new one. Jettison mode replaces
	/// all three steps until the prompt is answered.
	/// </summary>
	void dragAndDropItems(){
		if(!pleasejettison){
		
			Ship ship = ShipManager.getCurrentlyVisibleShip();
			if(Input.GetMouseButtonDown(1) && didGrabbedAnItem){
				handleSplittingStacks(ship);
			}
			if(Input.GetMouseButtonUp(0) && didGrabbedAnItem  ){
				didGrabbedAnItem = false;
				// The pod and slot are captured before any placement call can overwrite them, so
				// the branches below know where the item came from.
				int oldCargoPodIndex = grabbedItem[0].cargoPodIndex;
				int oldINVslot =  grabbedItem[0].inventorySlot;
				if(details.jettisonButton.isVisible){
					if(details.jettisonButton.boundingBox().Contains(details.jettisonButton.container.GetLocalMousePosition())){
						// Before the tutorial is complete and while its level is below 14,
						// dropping on the button only shows a refusal.
						if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() < 14){
							List <string> stringies = new List<string>();
							stringies.Add("You can't do that now");
							TextAlertManager.newInventoryStringAlert(stringies);
						}else{
							pleasejettison = true;
							details.jettisonButton.isVisible = false;
							// Returning with grabbedItem still set lets the prompt in later frames
							// name and remove that item.
							return ;	
						}
					}
				}
				// Every other release hides the jettison button again.
				details.jettisonButton.isVisible = false;
				
				// A matching stack in the hold, then one in the captain's panel, takes the whole
				// dragged stack. If neither matches, the item is placed as one unit.
				if(!cargoHold.checkForItemStack(grabbedItem[0],grabbedItem[0])){
					if(!captainsCargo.checkForSameItemAndStack(grabbedItem[0],grabbedItem[0])){
						CRInventoryItem testItem = null;
						bool isTest = false;
						bool putItBack = false;
						if(grabbedItem[0].numberInStack >1){
							testItem = MasterItemGenerator.GenerateInventoryItemByString (grabbedItem[0].saveName);
							testItem.x = grabbedItem[0].x;
							testItem.y = grabbedItem[0].y;
							grabbedItem[0].container.AddChild(testItem);
							isTest = true;	
						}else{
							testItem = grabbedItem[0];
						}
						
						bool isShip = false;
						if(isShip){
							if(!isTest){
								equippedNewGun = true;
								inventoryChanged = true;
								if(oldCargoPodIndex != 999 && oldCargoPodIndex != 10){
									clearAnItemFromInventory(grabbedItem[0]);
								}else if(oldCargoPodIndex ==10){
									captainsCargo.removeItemFromInventory(grabbedItem[0]);
									captainsCargo.checkAllSlots();
								}else if(oldCargoPodIndex ==999){
									if(oldCargoPodIndex != grabbedItem[0].cargoPodIndex){
										ship.removeGun(oldINVslot-1);
									}
									if(grabbedItem[0].inventorySlot != oldINVslot){
										ship.removeGun(oldINVslot-1);
										ship.addGunToShip(MasterItemGenerator.generateShipGunByString(grabbedItem[0].stringForItem()),grabbedItem[0].inventorySlot-1);
									}
								
								}
								grabbedItem[0].cargoPodIndex = 999;
								grabbedItem.Clear();
							}else{
								equippedNewGun = true;
								if(oldCargoPodIndex != 999 && oldCargoPodIndex !=10){
									cargoHold.snapBackItem(grabbedItem[0]);
								}else if(oldCargoPodIndex ==10){
									captainsCargo.addDraggedItemToInventory(grabbedItem[0]);
								}else if(oldCargoPodIndex == 999){
								
								}
								
								putItBack = true;
								grabbedItem[0].updateStacks(-1);
								testItem.cargoPodIndex = 999;
								grabbedItem.Clear();
							}

						}else{
							// If the captain's panel reports a spot, the item moves there. An item
							// from a hold pod is first cleared from the hold, and a gun from the
							// ship is first removed from its ship slot.
							bool sellItem = captainsCargo.checkForAnewSpotToUse(grabbedItem[0]);
							if(sellItem){
								grabbedItem[0].RemoveFromContainer();
								if(oldCargoPodIndex !=999 && oldCargoPodIndex!= 10){
									clearAnItemFromInventory(grabbedItem[0]);
									captainsCargo.addDraggedItemToInventory(grabbedItem[0]);
								}else if(oldCargoPodIndex ==10){
									captainsCargo.snapItemToPos(grabbedItem[0]);
									captainsCargo.AddChild(grabbedItem[0]);
								}else if(oldCargoPodIndex == 999){
									ship.removeGun(oldINVslot-1);
									captainsCargo.AddChild(grabbedItem[0]);
								}
								captainsCargo.directlyAddItemToCaptains(grabbedItem[0]);	
								captainsCargo.addItemAsChild(grabbedItem[0]);
								captainsCargo.snapItemToPos(grabbedItem[0]);
								captainsCargo.checkAllSlots();
							}else{
								// Otherwise the hold looks for a slot. seekOutNewSlot rewrites
								// cargoPodIndex only on success, so newpod equals oldCargoPodIndex
								// when no pod accepted the item. In that case the item goes back
								// to where it came from.
								cargoHold.seekOutNewSlot(grabbedItem[0]);
								int newpod = grabbedItem[0].cargoPodIndex;
								if(oldCargoPodIndex == 999 && newpod != oldCargoPodIndex){
									equippedNewGun  = true;
									ship.removeGun(oldINVslot-1);
									cargoHold.snapBackItem(grabbedItem[0]);
									grabbedItem[0].cargoPodIndex = newpod;
								}else if(oldCargoPodIndex == 10 && newpod != oldCargoPodIndex){
									captainsCargo.removeItemFromInventory(grabbedItem[0]);
									cargoHold.snapBackItem(grabbedItem[0]);
									grabbedItem[0].cargoPodIndex = newpod;
									captainsCargo.checkAllSlots();
								}else if(oldCargoPodIndex == 10 && oldCargoPodIndex == newpod){
									captainsCargo.snapItemToPos(grabbedItem[0]);
									grabbedItem[0].RemoveFromContainer();
									captainsCargo.AddChild(grabbedItem[0]);
									
								}else if(oldCargoPodIndex == 999 && oldCargoPodIndex == newpod){
									equippedNewGun = true;
										
								}else if(oldCargoPodIndex != 999 && oldCargoPodIndex != 10){
									cargoHold.snapBackItem(grabbedItem[0]);
								}
								grabbedItem.Clear();	
								didGrabbedAnItem = false;
							}
							// The single copy built for a stack larger than one is detached and
							// dropped here.
							if(isTest && !putItBack){
								testItem.RemoveAllChildren();
								testItem.RemoveFromContainer();
								testItem = null;
							}
						}
					}else{
						// The dragged stack was merged into a captain's stack, so it is destroyed
						// and removed from wherever cargoPodIndex says it was.
						grabbedItem[0].RemoveAllChildren();
						grabbedItem[0].RemoveFromContainer();
						if(grabbedItem[0].cargoPodIndex != 999 && grabbedItem[0].cargoPodIndex != 10){
							cargoHold.removeItemFromCargo(grabbedItem[0]);
						}else if(grabbedItem[0].cargoPodIndex == 999){
							ship.removeGun(oldINVslot-1);
						}else if(grabbedItem[0].cargoPodIndex == 10){
							captainsCargo.removeItemFromInventory(grabbedItem[0]);	
						}
						cargoHold.checkAllSlots();
						captainsCargo.checkAllSlots();
						grabbedItem.Clear();
						didGrabbedAnItem = false;
					}
				}else{
					// Same cleanup after a merge into a hold stack. Both areas then re-check their
					// slots.
					grabbedItem[0].RemoveAllChildren();
					grabbedItem[0].RemoveFromContainer();
					Debug.Log(grabbedItem[0].cargoPodIndex);
					if(grabbedItem[0].cargoPodIndex != 999 && grabbedItem[0].cargoPodIndex != 10){
						cargoHold.removeItemFromCargo(grabbedItem[0]);
					}else if(grabbedItem[0].cargoPodIndex == 999){
						ship.removeGun(oldINVslot-1);
					}else if(grabbedItem[0].cargoPodIndex == 10){
						captainsCargo.removeItemFromInventory(grabbedItem[0]);	
					}
					cargoHold.checkAllSlots();
					captainsCargo.checkAllSlots();
					grabbedItem.Clear();
					didGrabbedAnItem = false;
				}
				
			}
			// While the left button is held, a dragged item follows the mouse. With nothing
			// grabbed, the hold is searched first, then the captain's panel.
			if(Input.GetMouseButton(0)){
				if(didGrabbedAnItem){
					Vector2 mousePos = GetLocalMousePosition();
					grabbedItem[0].x = mousePos.x;
					grabbedItem[0].y = mousePos.y;
					MouseManager.registerLeftUsed();
				}
				if(!didGrabbedAnItem){
					CRInventoryItem item = cargoHold.tryAndGrabAnItem();
					
					if(item == null){
						item = captainsCargo.checkForMouseEvents();
					}
					if(item != null){
						details.jettisonButton.isVisible = true;
						CRSoundManager.playSoundEffect("click");
						didGrabbedAnItem = true;
						grabbedItem.Clear();
						grabbedItem.Add(item);
						Vector2 posOld = new Vector2(item.x,item.y);
						// The position is converted from the old container into this screen's
						// space before re-parenting, so the item stays where it was drawn instead
						// of jumping.
						Vector2 posNew = OtherToLocal(item.container,posOld);
						item.RemoveFromContainer();
						item.sortZ = 11;
						
					
						item.x = posNew.x;
						item.y = posNew.y;
						AddChild(item);
						List <string> stringies = new List<string>();
						stringies.Add(item.itemName);
						stringies.Add(item.detailString);
						TextAlertManager.newInventoryStringAlert(stringies);
						
					}
				}
			}
		}else{//end of big if
			// The prompt is opened once, then later frames wait for a yes or no answer.
			if(!YesNoPrompt.active()){
				YesNoPrompt.show(this);
				YesNoPrompt.newMessages("Jettision "+grabbedItem[0].itemName+"?");
			}else{
				if(YesNoPrompt.isYes){
					YesNoPrompt.hide();
					pleasejettison = false;
					// A gun on the ship is removed from its ship slot, then the item is removed
					// from both areas and destroyed.
					if(grabbedItem[0].cargoPodIndex == 999){
						ShipManager.getCurrentlyVisibleShip().removeGun(grabbedItem[0].inventorySlot-1);
					}
					captainsCargo.removeItemFromInventory(grabbedItem[0]);
					cargoHold.removeItemFromCargo(grabbedItem[0]);
					grabbedItem[0].RemoveAllChildren();	
					grabbedItem[0].RemoveFromContainer();
					details.jettisonButton.isVisible = false;
					List <string> stringies = new List<string>();
					stringies.Add("Jettisoned "+grabbedItem[0].itemName);
					TextAlertManager.newInventoryStringAlert(stringies);
				}else if(YesNoPrompt.isNo){
					// Declining returns the item to its hold pod or captain's slot and ends the
					// drag.
					YesNoPrompt.hide();
					pleasejettison = false;
					cargoHold.snapBackItem(grabbedItem[0]);
					captainsCargo.snapItemToPos(grabbedItem[0]);
					didGrabbedAnItem = false;
					grabbedItem.Clear();
				}
			}
		}
	}
	
	/// <summary>
	/// During firstLoad each item takes its own free slot. Otherwise it is merged into a matching
	/// stack when one exists.
	/// </summary>
	public void addItemToInventory(CRInventoryItem item){
		bool stackIt = true;
		if(firstLoad){
			stackIt = false;
		}
		cargoHold.addAnItemToCargo(item,stackIt);
		if(cargoHold.checkForFull() != inventoryFull){
			inventoryFull = cargoHold.checkForFull();
		}		
	}

}
