/*
 * Drives the crew screen: the constructor lays out a crew file, an upgrade list, a captain button,
 * trait arrows, an inventory list and a message box, and update() runs each frame to keep them in
 * step and move items between them. The crewman on show is picked by currentVisibleIndex into
 * CrewmenManager. updateFileData rebuilds the file and upgrade panels whenever that index, the
 * crew count or the file's swapped flag changes. Items grabbed in the inventory view or the file
 * are resolved on mouse release by handleItemMenuSwap. Applying an upgrade opens a prompt, and all
 * other update work pauses until handleYesNoPrompt sees the answer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CUI : CRUIobject
{
	private CrewFile file;

	private CUIupgrades upgrades;

	private CUItraits traits;

	private CUIinv invView;

	private CUIdetails details;

	private bool snaggedItem;

	private List<CRInventoryItem> grabbedItem = new List<CRInventoryItem>();

	private List<Crewmen> CurrentCrewman = new List<Crewmen>();

	public int newIndex = 999;

	private CRobject setAsCaptainButton;

	private FLabel captainLabel;

	public bool checkAllCrewmenShips;

	/// <summary>
	/// Index into CrewmenManager of the crewman on show; index 0 is treated as the captain, so the
	/// captain label and flagship badge depend on it.
	/// </summary>
	private int currentVisibleIndex;

	/// <summary>
	/// Crew count seen at the last updateFileData; update() compares it with the live count to
	/// notice crew being added or removed.
	/// </summary>
	private int crewCount;

    /// <summary>
    /// Set when the augment confirmation opens; while it is true, update() only polls the prompt.
    /// </summary>
    private bool yesnoprompt = false;

	public CUI()
	{
		this.isMinimized = true;
		base.setCanMinimize(false, false, false, true, 0f, 0f);
		base.setSprite("crewui_background");
		this.file = new CrewFile();
		// Positions are relative to this panel's centre, and each panel is placed against its
		// neighbour's edge using half-sizes, so the upgrades hang 10 units below the file.
		this.file.x = this.width / 2f - this.file.width / 2f - 10f;
		this.file.y = 49f;
		base.AddChild(this.file);
		this.upgrades = new CUIupgrades();
		this.upgrades.x = this.file.x;
		this.upgrades.y = this.file.y - this.file.height / 2f - 10f - this.upgrades.height / 2f;
		base.AddChild(this.upgrades);
		this.setAsCaptainButton = new CRobject();
		this.setAsCaptainButton.setSprite("crewui_captain");
		this.setAsCaptainButton.x = this.upgrades.x + 28f;
		this.setAsCaptainButton.y = this.upgrades.y - this.upgrades.height / 2f - this.setAsCaptainButton.height / 2f - 10f;
		base.AddChild(this.setAsCaptainButton);
		this.captainLabel = new FLabel("emulogic", "Set Captain");
		this.captainLabel.scale = 0.5f;
		this.setAsCaptainButton.AddChild(this.captainLabel);
		this.captainLabel.x = -8f;
		this.captainLabel.y = 1f;
		FButton fButton = new FButton("setascaptain", "setascaptainDOWN");
		this.setAsCaptainButton.AddChild(fButton);
		fButton.x = 42f;
		this.setAsCaptainButton.AddChild(fButton);
		fButton.SignalRelease += new FButton.ButtonSignalDelegate(this.HandleSignalRelease);
		BackButton backButton = new BackButton();
		backButton.y = -(this.height / 2f) + backButton.height / 2f;
		backButton.y += 1f;
		// The back button sits just outside the right edge, with its bottom one unit above the
		// panel's bottom.
		backButton.x = this.width / 2f + backButton.width / 2f;
		base.AddChild(backButton);
		this.traits = new CUItraits();
		// Traits, inventory and details stack upward along the left side, starting level with the
		// upgrades.
		this.traits.x = -(this.width / 2f) + this.traits.width / 2f + 20f;
		this.traits.y = this.upgrades.y;
		base.AddChild(this.traits);
		this.invView = new CUIinv();
		this.invView.x = this.traits.x - 5f;
		this.invView.y = this.traits.y + this.traits.height / 2f + this.invView.height / 2f + 8f;
		base.AddChild(this.invView);
		this.details = new CUIdetails();
		this.details.y = this.invView.y + this.invView.height / 2f + this.details.height / 2f + 6f;
		this.details.x = this.traits.x - 4f;
		base.AddChild(this.details);
	}

	public bool IsTyping()
	{
		return this.file.IsTyping();
	}

	public bool IsHoldingItem()
	{
		// True while either the inventory list or the crew file has an item picked up.
		return this.invView.getGrabbedItem() != null || this.file.getGrabbedItem() != null;
	}

	public void CallHealEffect()
	{
		FXObject fXObject = new FXObject();
		fXObject.callHealEffectINVSTATUS();
		this.container.AddChild(fXObject);
		// The outline's position is in the file's space, so it is converted into this panel's
		// local space before it becomes the effect's position.
		Vector2 outlinePos = base.OtherToLocal(this.file, this.file.characterOutline.GetPosition());
		fXObject.x = outlinePos.x;
		fXObject.y = outlinePos.y;
		SpecialFX.runSpecialEffect(fXObject);
	}

	private void HandleSignalRelease(FButton button)
	{
		// Index 0 is already the captain, so pressing the button while they are shown does
		// nothing.
		if (this.currentVisibleIndex != 0)
		{
			Crewmen crewmanByIndex = CrewmenManager.getCrewmanByIndex(this.currentVisibleIndex);
			// The crewman's ship and the ship in view are both read before the reorder, because
			// moving a ship to slot 0 and sorting change the indices.
			int currentShipIndex = crewmanByIndex.getCurrentShipIndex();
			int currentIndex = ShipManager.getCurrentIndex();
			CrewmenManager.setACrewmanAsCaptain(crewmanByIndex);
			Ship shipByIndex = ShipManager.getShipByIndex(currentShipIndex);
			ShipManager.getCurrentlyVisibleShip().isVisible = false;
			// The new captain's ship moves to the front, crew are re-sorted to match the new
			// order, and the view returns to the ship index that was showing before.
			ShipManager.removeShip(shipByIndex);
			ShipManager.addShipAtIndex(shipByIndex, 0);
			ShipManager.sortShips();
			ShipMenu.manuallySortCrewToShipsBasedOnContainer();
			ShipManager.changeCurrentShip(currentIndex, false, false);
			// Same captain marking that updateFileData applies for index 0: a yellow label and a
			// flagship badge near the outline's lower right corner.
			this.captainLabel.color = Color.yellow;
			FSprite fSprite = new FSprite("tactflagship");
			fSprite.x = this.file.characterOutline.width / 2f - 4f - fSprite.width / 2f;
			fSprite.y = -(this.file.characterOutline.height / 2f) + 4f;
			this.file.characterOutline.AddChild(fSprite);
		}
	}

	public int currentCrewmanIndex()
	{
		return this.currentVisibleIndex;
	}

	public Crewmen getCurrentCrewman()
	{
		return this.CurrentCrewman[0];
	}

	public void displayItems()
	{
		// Rebuilds the inventory list from scratch at its old position; the new view starts with
		// no grab and its own scroll index, so update() saves and restores currentIndex around
		// this call.
		Vector2 position = this.invView.GetPosition();
		this.invView.RemoveAllChildren();
		this.invView.RemoveFromContainer();
		this.invView = null;
		this.invView = new CUIinv();
		this.invView.items = IUI.getallitems();
		// A null item list is replaced with an empty one so updateList has a list to work on.
		if (this.invView.items == null)
		{
			Debug.Log("it was null");
			this.invView.items = new List<CRInventoryItem>();
		}
		this.invView.x = position.x;
		this.invView.y = position.y;
		base.AddChild(this.invView);
		this.invView.updateList();
	}

    public void handleYesNoPrompt()
    {
        // If the prompt is no longer showing, the answer counts as No and the grabbed item goes
        // back to the inventory.
        if (YesNoPrompt.active())
        {
            YesNoPrompt.update();
        }
        else
        {
            YesNoPrompt.isNo = true;
        }
        if (YesNoPrompt.isYes)
        {
			// The upgrade is rebuilt from the grabbed item's string, the same lookup
			// handleItemFromInventorySwap used before opening the prompt.
			CrewmanUpgrade crewmanUpgrade = MasterItemGenerator.GenerateUpgradeByString(this.invView.getGrabbedItem().stringForItem());
            if (crewmanUpgrade != null && CrewmenManager.getCrewmanByIndex(this.currentVisibleIndex) != null)
            {
                CrewmenManager.getCrewmanByIndex(this.currentVisibleIndex).addUpgrade(crewmanUpgrade);
                // A krill upgrade marks the file as swapped so the next update() rebuilds it
                // through updateFileData.
                if (crewmanUpgrade.isKrill)
                {
                    this.file.swapped = true;
                }
                // The grabbed item is used up: it is detached from the display, removed from the
                // shared inventory and released, and the list is marked for a rebuild.
                this.invView.getGrabbedItem().RemoveAllChildren();
                this.invView.getGrabbedItem().RemoveFromContainer();
                IUI.removeItemFromTheInventory(this.invView.getGrabbedItem());
                this.invView.clearGrabbedItem();
                this.invView.swapped = true;
                this.upgrades.DisplayTraits(CrewmenManager.getCrewmanByIndex(this.currentVisibleIndex).GetAllUpgrades());
            }
            else
            {
                // Without a valid upgrade or crewman, the item goes back to its slot and the
                // prompt closes with nothing changed.
                this.invView.mouseReleasedItemAndStillInInventory();
                YesNoPrompt.hide();
                yesnoprompt = false;
                return;
            }
			CrewmenManager.getCrewmanByIndex(this.currentVisibleIndex).pingHealth();
            YesNoPrompt.hide();
            yesnoprompt = false;
        }
        else if (YesNoPrompt.isNo)
        {
            this.invView.mouseReleasedItemAndStillInInventory();
            YesNoPrompt.hide();
            yesnoprompt = false;
        }
    }

	public void addItemToInventory(CRInventoryItem item)
	{
		CUIequip.addItemToInventory(item);
	}

	/// <summary>
	/// Chooses which crewman to show and rebuilds the upgrades and file panels for them; a negative
	/// index wraps to the last crewman and one past the end wraps to 0.
	/// </summary>
	public void updateFileData(int index)
	{
		this.crewCount = CrewmenManager.getAllCrewmen().Count;
		if (index < 0)
		{
			index = CrewmenManager.getAllCrewmen().Count - 1;
		}
		// On a planet, crewmen whose current ship index is not 0 are skipped by stepping forward
		// with wraparound; the loop stops at the first match or after 100 steps. With 3 crew and
		// index 3, the index wraps to 0 and stops there if crewman 0 is on ship 0.
		for (int i = 0; i < 100; i++)
		{
			if (index > CrewmenManager.getAllCrewmen().Count - 1)
			{
				index = 0;
			}
			if (CrewmenManager.onPlanet && CrewmenManager.getCrewmanByIndex(index).getCurrentShipIndex() != 0)
			{
				index++;
			}
			else
			{
				i = 100;
			}
		}
		this.currentVisibleIndex = index;
		// Both panels are recreated rather than refreshed; each keeps only its old position.
		Vector2 upgradesPos = this.upgrades.position();
		this.upgrades.RemoveAllChildren();
		this.upgrades.RemoveFromContainer();
		this.upgrades = new CUIupgrades();
		this.upgrades.x = upgradesPos.x;
		this.upgrades.y = upgradesPos.y;
		base.AddChild(this.upgrades);
		this.upgrades.DisplayTraits(CrewmenManager.getCrewmanByIndex(index).GetAllUpgrades());
		Vector2 position = this.file.GetPosition();
		this.file.RemoveAllChildren();
		this.file.RemoveFromContainer();
		this.file = new CrewFile();
		this.file.displayy(CrewmenManager.getCrewmanByIndex(index));
		// The file keeps its own copy of the index; update() watches it to catch navigation done
		// inside the file.
		this.file.currentIndex = index;
		this.currentVisibleIndex = this.file.currentIndex;
		this.file.x = position.x;
		this.file.y = position.y;
		base.AddChild(this.file);
		if (this.currentVisibleIndex == 0)
		{
			this.captainLabel.color = Color.yellow;
			FSprite fSprite = new FSprite("tactflagship");
			fSprite.x = this.file.characterOutline.width / 2f - 4f - fSprite.width / 2f;
			fSprite.y = -(this.file.characterOutline.height / 2f) + 4f;
			this.file.characterOutline.AddChild(fSprite);
		}
		else
		{
			this.captainLabel.color = Color.white;
		}
		this.HandleTraitsSwapped();
	}

	/// <summary>
	/// Enables the trait arrows from the file's trait index: with 3 traits, index 2 turns down off
	/// and up on, and index 0 does the reverse.
	/// </summary>
	public void HandleTraitsSwapped()
	{
		if (this.file.traitIndex < CrewmenManager.getCrewmanByIndex(this.currentVisibleIndex).getAllTraits().Count - 1)
		{
			this.traits.downArrow.SwitchToOkToClick();
		}
		else
		{
			this.traits.downArrow.SwitchToNoClick();
		}
		if (this.file.traitIndex > 0)
		{
			this.traits.upArrow.SwitchToOkToClick();
		}
		else
		{
			this.traits.upArrow.SwitchToNoClick();
		}
	}

	public void update()
	{
        if (yesnoprompt)
        {
            handleYesNoPrompt();
            return;
        }
		// An item the file pushed out of a slot goes to an inventory: slot numbers up to 10 go to
		// the planet or ship inventory, and higher ones go to the crewman's own items.
		if(file.hasSwappedItem !=null)
		{
			if(file.hasSwappedItem.inventorySlot <= 10)
			{
				if(CrewmenManager.onPlanet)
				{
					PlanetUI.addItemToInventory(file.hasSwappedItem);
				}
				else
				{
					UIManager.GetInstance().addItemToInventory(file.hasSwappedItem);
				}
			}
			else
			{
				CrewmenManager.getCrewmanByIndex(file.currentIndex).addItemToInventory(file.hasSwappedItem);
			}
			file.hasSwappedItem = null;
		}
		// After the rebuild, the earlier scroll index is clamped to the new list: with 5 items an
		// old index of 7 becomes 4, and negatives become 0.
		if (this.invView.swapped)
		{
			int index = this.invView.currentIndex;
			this.displayItems();
			if (index < 0)
			{
				index = 0;
			}
			else
			{
                if (index > IUI.getallitems().Count - 1)
				{
                    index = IUI.getallitems().Count - 1;
				}
			}
			this.invView.currentIndex = index;
			this.invView.updateList();
		}
		if (this.file.swapped)
		{
			this.updateFileData(this.currentVisibleIndex);
		}
		if (Input.GetMouseButtonUp(0))
		{
			this.handleItemMenuSwap();
		}
		this.file.CheckForHoverInfo();
		if (this.invView.getGrabbedItem() != null)
		{
			this.file.HightlightFromItem(this.invView.getGrabbedItem());
		}
		// A change in crew size or an index above 90 resets the view to index 0.
		if (this.crewCount != CrewmenManager.getAllCrewmen().Count || this.currentVisibleIndex > 90)
		{
			this.updateFileData(0);
		}
		this.file.update();
		this.traits.update();
		this.invView.update();
		this.details.update();
		this.upgrades.Update();
		// The arrow flags are cleared once read, so each click moves the trait list only once.
		if (this.traits.wentUP)
		{
			this.traits.wentUP = false;
			this.file.changeTraitIndex(-1);
			this.HandleTraitsSwapped();
		}
		else if (this.traits.wentDown)
		{
			this.traits.wentDown = false;
			this.file.changeTraitIndex(this.file.traitIndex + 1);
			this.HandleTraitsSwapped();
		}
		// The file may change its own index; the panels follow it by rebuilding for that crewman.
		if (this.currentVisibleIndex != this.file.currentIndex)
		{
			this.currentVisibleIndex = this.file.currentIndex;
			this.updateFileData(this.currentVisibleIndex);
		}
	}

	private void handleItemMenuSwap()
	{
		// Drops from the inventory are resolved before drops from the file.
		this.handleItemFromInventorySwap();
		this.handleItemFromStatusSwap();
	}

	/// <summary>
	/// On release of a held inventory item: equip it if the file accepts it, keep it if a new
	/// inventory spot is found, offer it as an upgrade if it was dropped on the upgrades panel, or
	/// otherwise return it.
	/// </summary>
	private void handleItemFromInventorySwap()
	{
		if (this.invView.hasInventoryGrabbed())
		{
			bool canEquip = this.file.checkEquipGrabbedItem(this.invView.getGrabbedItem());
			if (canEquip)
			{
				if (this.invView.getGrabbedItem().heals)
				{
					this.CallHealEffect();
				}
				this.file.equipItem(this.invView.getGrabbedItem());
				// If equipping used up the stack, the item leaves the inventory; otherwise the
				// rest goes back to its slot.
				if (this.invView.getGrabbedItem().numberInStack < 1)
				{
                    IUI.removeItemFromTheInventory(this.invView.getGrabbedItem());
					this.invView.swapped = true;
				}
				else
				{
					Debug.Log("reset equip");
					this.invView.mouseReleasedItemAndStillInInventory();
				}
			}
			else if (Input.GetMouseButtonUp(0))
			{
				bool foundSpot = this.invView.checkForAnewSpotToUse(this.invView.getGrabbedItem());
				// A new inventory spot is only taken when the item's cargoPodIndex is not 1.
				if (foundSpot && this.invView.getGrabbedItem().cargoPodIndex != 1)
				{
					Debug.Log("found spot!");
					this.invView.mouseReleasedItemAndStillInInventory();
				}
				else
				{
					if (this.invView.getGrabbedItem().isUpgrade)
					{
						if (this.upgrades.boundingBox().Contains(this.upgrades.container.GetLocalMousePosition()))
						{
							// Each check rebuilds the upgrade from the item string; a second
							// shield, zap zat or srill, or a crewman flagged nosrill, gets a
							// message and the item goes back.
							if (MasterItemGenerator.GenerateUpgradeByString(this.invView.getGrabbedItem().stringForItem()).isShield && CrewmenManager.getCrewmanByIndex(this.currentVisibleIndex).shield != null)
							{
								TextAlertManager.newTraitAlert("This crewmen already has a shield");
								this.invView.mouseReleasedItemAndStillInInventory();
								return;
							}
							if (MasterItemGenerator.GenerateUpgradeByString(this.invView.getGrabbedItem().stringForItem()).isZapZat && CrewmenManager.getCrewmanByIndex(this.currentVisibleIndex).pet != null)
							{
								TextAlertManager.newTraitAlert("This crewmen already has a zap zat");
								this.invView.mouseReleasedItemAndStillInInventory();
								return;
							}
							if (MasterItemGenerator.GenerateUpgradeByString(this.invView.getGrabbedItem().stringForItem()).isKrill && CrewmenManager.getCrewmanByIndex(this.currentVisibleIndex).krill != null)
							{
								TextAlertManager.newTraitAlert("This crewmen already has a Srill");
								this.invView.mouseReleasedItemAndStillInInventory();
								return;
							}
							if (MasterItemGenerator.GenerateUpgradeByString(this.invView.getGrabbedItem().stringForItem()).isKrill && CrewmenManager.getCrewmanByIndex(this.currentVisibleIndex).nosrill)
							{
								TextAlertManager.newTraitAlert("This crewman can't equip the srill");
								this.invView.mouseReleasedItemAndStillInInventory();
								return;
							}
							// At most four upgrades fit: with fewer than 4 the prompt opens and
							// handleYesNoPrompt applies the answer on later frames, while a full
							// crewman just gets the item returned.
							if (CrewmenManager.getCrewmanByIndex(this.currentVisibleIndex).GetAllUpgrades().Count < 4)
							{
                                this.yesnoprompt = true;
                                YesNoPrompt.show(this);
								string tm = "You can only use an augment once, and cannot be removed. Use this augment?";
								CrewmanUpgrade crewmanUpgrade = MasterItemGenerator.GenerateUpgradeByString(this.invView.getGrabbedItem().stringForItem());
								if (crewmanUpgrade.isKrill)
								{
									tm = "One use, no removal. The Srill will also destroy any equipped guns. Use this augment?";
								}
								YesNoPrompt.newMessages(tm);
							}
							else
							{
								this.invView.mouseReleasedItemAndStillInInventory();
							}
							// An upgrade dropped on the panel always ends here, so the fallback
							// return below does not run for it.
							return;
						}
					}
					this.invView.mouseReleasedItemAndStillInInventory();
				}
			}
		}
	}

	private void handleItemFromStatusSwap()
	{
		if (this.file.grabbedAnItem)
		{
			// A crewman with no carried item takes the grabbed one when it is dropped within 24
			// units of the file's item spot.
			if (CrewmenManager.getCrewmanByIndex(this.file.currentIndex).items.Count <= 0 && Vector2.Distance(this.file.itemSpot, this.file.GetLocalMousePosition()) < 24f)
			{
				CrewmenManager.getCrewmanByIndex(this.file.currentIndex).items.Add(this.file.getGrabbedItem());
				this.file.getGrabbedItem().RemoveFromContainer();
				this.file.tookItemFromStatus();
				this.file.swapped = true;
				return;
			}
			bool tryEquip = false;
			// Equipping is tried for the crewman's carried item or for any item whose
			// inventorySlot is 3 or less.
			if (CrewmenManager.getCrewmanByIndex(this.file.currentIndex).items.Count > 0 && this.file.getGrabbedItem() == CrewmenManager.getCrewmanByIndex(this.file.currentIndex).items[0])
			{
				tryEquip = true;
			}
			else if (this.file.getGrabbedItem().inventorySlot <= 3)
			{
				tryEquip = true;
			}
			if (tryEquip)
			{
				bool canEquip = this.file.checkEquipGrabbedItem(this.file.getGrabbedItem());
				if (canEquip)
				{
					this.file.equipItem(this.file.getGrabbedItem());
					// If the stack is used up, the crewman's items list is cleared; otherwise the
					// item goes back to the file.
					if (this.file.getGrabbedItem().numberInStack < 1)
					{
						CrewmenManager.getCrewmanByIndex(this.file.currentIndex).items.Clear();
						this.invView.swapped = true;
					}
					else
					{
						this.file.returnItemToStatus();
					}
					this.file.ClearGrabbedItemFromSameSpot();
					return;
				}
			}
			// Otherwise the item moves into the shared inventory if a spot is free, or goes back
			// to the file; the inventory grab is cleared either way.
			bool foundSpot = this.invView.checkForAnewSpotToUse(this.file.getGrabbedItem());
			if (foundSpot)
			{
                IUI.addItemTotheInventory(this.file.getGrabbedItem());
				this.file.tookItemFromStatus();
				this.file.swapped = true;
				this.invView.swapped = true;
			}
			else
			{
				this.file.returnItemToStatus();
			}
			this.invView.clearGrabbedItem();
		}
	}
}
