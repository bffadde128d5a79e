using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Slide-out inventory holding equipment, status, upgrades and item grid; starts minimized and
/// paused, off screen below.
/// </summary>
public class PlatInventory : CRUIobject
{
	public BackButton back;
	public bool pause;
	public FSprite weaponSprite;
	public HudEquipment equipmentmenu;
	public HudStatus statusmenu;
	public HudElement upgradesmenu;
	public HudInventory inventorymenu;
	private int prevDY;

	public PlatInventory(List<int> guns)
	{
		this.back = new BackButton();
		BackButton.goToMain = false;
		this.shouldSortByZ = true;
		this.setSprite("inventorybg");
		this.isMinimized = true;
		pause = true;
		setupInventory(guns);
		setCanMinimize(true, false, false, false, 0, 0);
		// Parks the panel fully below the screen so the minimize transfer slides it up.
		y = -Futile.screen.height - (height/2);
		this.transferspeed = 20f;
	}

	public void setName(string str)
	{
		this.statusmenu.setNameLabel(str);
	}

	public void updateDY(int dy)
	{
		// Only relabels when the value changes, so an unchanged value costs nothing per frame.
		if(dy != prevDY) {
			prevDY = dy;
			this.statusmenu.updateDYLabel(dy);
		}
	}

	/// <summary>
	/// pause mirrors isMinimized one frame late; menus are only updated while open.
	/// </summary>
	public void update()
	{
		if(!isMinimized && pause) {
			pause = false;
		} else if(isMinimized && !pause) {
			pause = true;
		}
			
		if(!pause) {
			equipmentmenu.update();
			inventorymenu.Update();
			statusmenu.update();
			if(Input.GetMouseButtonUp(0))
				handleItemMenuSwap();
		}
		if(pause) {

		}


	}

	/// <summary>
	/// A release inside the panel drops or equips the grabbed item; a release outside with an item
	/// held throws it away.
	/// </summary>
	private void handleItemMenuSwap()
	{
		if(boundingBox().Contains(GetLocalMousePosition()) ) {

			// Both arguments are the grabbed item, so this check compares the item with itself.
			if(!inventorymenu.checkForSameItemAndStack(inventorymenu.getGrabbedItem(), inventorymenu.getGrabbedItem()) ) {
				// Inventory-grab handling runs before status-grab handling; each checks its own
				// grab flag, so normally only one acts.
				handleItemFromInventorySwap();
				handleItemFromStatusSwap();
			} else {
				inventorymenu.clearGrabbedItem();
				inventorymenu.checkAllSlots();
			}

		} else if(inventorymenu.getGrabbedItem() != null) {
			// The name is read before removal, because the grabbed item is cleared afterwards.
			TextAlertManager.newPlatINVstring("Threw out " + inventorymenu.getGrabbedItem().itemName);
			inventorymenu.removeItemFromInventory(inventorymenu.getGrabbedItem());
			inventorymenu.checkAllSlots();
			inventorymenu.resetGrabbedIndex();
		}
	}

	public float getHealAmount()
	{
		return statusmenu.healAmount;
	}

	public void clearHeal()
	{
		statusmenu.healAmount = 0;
	}

	/// <summary>
	/// Handles a release of an item picked up from the inventory grid.
	/// </summary>
	private void handleItemFromInventorySwap()
	{
		if(inventorymenu.hasInventoryGrabbed()) { //is the item from the inventory being selected?

			bool isEquipping = statusmenu.checkEquipGrabbedItem(inventorymenu.getGrabbedItem()); //try to equip


			if(isEquipping) { //how to handle: if it is an item of the same type and can be equipped in its designated spot
				statusmenu.equipItem(inventorymenu.getGrabbedItem()); // equip
				
				// equipItem is expected to decrement the stack; a count below 1 means the last one
				// was consumed.
				if(inventorymenu.getGrabbedItem().numberInStack < 1) // if there was a single item and it was equipped
					inventorymenu.removeGrabbedItemFromInventory(inventorymenu.getGrabbedItem()); // remove it from the inventory that it was consumed off
				else  // otherwise
					inventorymenu.mouseReleasedItemAndStillInInventory(); // just release it

			} else if(Input.GetMouseButtonUp(0)) { // how to handle: being released and the possibility of moving to another spot in teh inventory
				//equipping failed -- combined this wiht the next else statement as both posiblities were to just release it
				
				//check if we are moving the item to a spot where it will be found in the right group(weapons first or consumables first)
				bool checkForSpot = inventorymenu.checkForAnewSpotToUse(inventorymenu.getGrabbedItem());
				if(checkForSpot && inventorymenu.getGrabbedItem().cargoPodIndex != 1) {
					inventorymenu.mouseReleasedItemAndStillInInventory();
				} else {
					inventorymenu.mouseReleasedItemAndStillInInventory();
				}
			}

			// Re-syncs slot visuals after any change to the grid.
			inventorymenu.checkAllSlots();

		}
	}

	/// <summary>
	/// Handles a release of an item dragged out of the status menu.
	/// </summary>
	private void handleItemFromStatusSwap()
	{
		if(statusmenu.grabbedAnItem) {
			if(Input.GetMouseButtonUp(0)) {
				//check for the inside, bc we need to know if we unequipped


				if(boundingBox().Contains(GetLocalMousePosition()) ) { //if we let go wiht equipment upgrade inside
					// Unequipping into the grid needs a free slot; otherwise the item goes back to
					// its status slot.
					bool spacefound = inventorymenu.checkForAnewSpotToUse(statusmenu.getGrabbedItem());
					if(spacefound) {
						inventorymenu.addItemToInventory(statusmenu.getGrabbedItem(), false, false);
						statusmenu.tookItemFromStatus();
					} else {
						statusmenu.returnItemToStatus();
					}
				} else {
					// Dropping outside the panel removes the item from status without adding it to
					// the grid.
					statusmenu.tookItemFromStatus();
				}

			}

		}
	}

	/// <summary>
	/// Layout order matters: statusmenu uses equipmentmenu's y, inventorymenu uses statusmenu.x and
	/// upgradesmenu.y, and back uses equipmentmenu's bounds.
	/// </summary>
	private void setupInventory(List<int> guns)
	{
		this.equipmentmenu = new HudEquipment();
		equipmentmenu.x = -(width/2) + (equipmentmenu.width/2);
		equipmentmenu.y = (height/2) - (equipmentmenu.height/2);
		equipmentmenu.x += 15;
		equipmentmenu.y -= 24;

		this.AddChild(equipmentmenu);
		equipmentmenu.sortZ = 2;
			
		equipmentmenu.populateEquipmentSlot(guns);
		// Reads the slot at currentSlotIndex, so populateEquipmentSlot must have filled it first.
		weaponSprite = new FSprite(this.equipmentmenu.equipment[this.equipmentmenu.currentSlotIndex].imageString);

		this.statusmenu = new HudStatus();
		statusmenu.x = statusmenu.width/2;
		statusmenu.y = this.equipmentmenu.y;
		this.AddChild(statusmenu);
		statusmenu.x -= 9;
		statusmenu.y -= 12;
		this.statusmenu.sortZ = 2;

		this.upgradesmenu = new HudElement();
		upgradesmenu.elementImage = new FSprite("inventoryupgrades");
		upgradesmenu.AddChild(upgradesmenu.elementImage);
		upgradesmenu.y = -(upgradesmenu.elementImage.height/2);
		upgradesmenu.x = -(upgradesmenu.elementImage.width/2);

		this.AddChild(upgradesmenu);
		upgradesmenu.sortZ = 2;
		upgradesmenu.x -= 14;
		upgradesmenu.y -= 14;


		this.inventorymenu = new HudInventory();
		this.inventorymenu.x = statusmenu.x;
		this.inventorymenu.y = upgradesmenu.y - 13;
		this.AddChild(inventorymenu);
		inventorymenu.sortZ = 2;

		this.back.y = equipmentmenu.y + (equipmentmenu.height/2) - (back.height/2) + 3.5f;
		this.back.x = equipmentmenu.x + (equipmentmenu.width/2) - (back.width/2);
		this.AddChild(this.back);
		back.sortZ = 5;
	}
}
