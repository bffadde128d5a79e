/*
 * Runs the away-mission cargo grid: ten fixed slots in two rows of five, holding stackable
 * inventory items. Other code queues items by name through the static addItemStringToInventory,
 * and Update turns them into items each frame, topping up existing stacks before taking a free
 * slot. Mouse handling lets the player grab an item, drag it under the parent container, split one
 * unit off a stack with a right-click, and read its details through TextAlertManager. The item
 * list, the pending queue and the full flag are static and shared through one live instance.
 * grabbedIndex uses 9999 as its "nothing grabbed" value, and the public release and remove methods
 * reset it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each new panel replaces the previous one: the old instance is torn down and both static lists
/// are recreated, so names queued before construction are dropped.
/// </summary>
public class PUIcargo : CRobject
{
	private static List<CRInventoryItem> items;

	private static List<string> itemsToAdd;

	private bool[] slotsTaken;

	private Vector2[] slots;

	private int grabbedIndex = 9999;

	private static PUIcargo instance;

	/// <summary>
	/// Set by checkAllSlots once all ten slot centres are covered by items parented to this panel.
	/// </summary>
	public static bool full;

	public bool healedPlayer;

	public PUIcargo()
	{
		if (instance != null)
		{
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
		}
		instance = this;
		items = new List<CRInventoryItem>();
		itemsToAdd = new List<string>();
		setSprite("inventoryinventory");
		slotsTaken = new bool[10];
		slots = new Vector2[10];
		setSlotVecs();
		FLabel titleLabel = new FLabel("emulogic", "Away Mission Cargo");
		titleLabel.alignment = FLabelAlignment.Left;
		titleLabel.scale = 0.5f;
		titleLabel.x = -(width / 2f) + 6.5f;
		titleLabel.y = height / 2f - 8.5f;
		AddChild(titleLabel);
	}

	public static List<CRInventoryItem> getAllItems()
	{
		return items;
	}

	public static void addItemStringToInventory(string str)
	{
		if (itemsToAdd == null)
		{
			itemsToAdd = new List<string>();
		}
		itemsToAdd.Add(str);
	}

	/// <summary>
	/// Merges item into the first other item with the same saveName when the combined count stays
	/// strictly below maxStack. For example, with a maxStack of 5, stacks of 2 and 2 merge to 4,
	/// but 3 and 2 do not. With no parentItem any matching item qualifies. With a parentItem, the
	/// target must also lie under the mouse in its own container, and it cannot be the parentItem
	/// itself.
	/// </summary>
	public bool checkForSameItemAndStack(CRInventoryItem item, CRInventoryItem parentItem)
	{
		if (item != null)
		{
			for (int i = 0; i < items.Count; i++)
			{
				if (parentItem == null && parentItem != items[i] && item != items[i] && items[i].saveName == item.saveName && items[i].numberInStack + item.numberInStack < items[i].maxStack)
				{
					items[i].updateStacks(item.numberInStack);
					return true;
				}
				if (parentItem != null && items[i].container != null && items[i].boundingBox().Contains(items[i].container.GetLocalMousePosition()) && item != items[i] && parentItem != items[i] && item.saveName == items[i].saveName && items[i].numberInStack + item.numberInStack < items[i].maxStack)
				{
					items[i].updateStacks(item.numberInStack);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// On a right-click release while a stack of more than one is held, builds one new unit at the
	/// mouse. It then tries to merge that unit into a stack under the mouse; failing that, it tries
	/// a free slot under the unit. Whichever one succeeds, the grabbed stack loses one. If neither
	/// succeeds, the new unit is thrown away and the grabbed stack is unchanged.
	/// </summary>
	private void handleSplittingStacks()
	{
		if (grabbedIndex != 9999 && items[grabbedIndex].numberInStack > 1)
		{
			CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(items[grabbedIndex].saveName);
			Vector2 mousePosition = GetLocalMousePosition();
			item.x = mousePosition.x;
			item.y = mousePosition.y;
			addItemAsChild(item);
			bool placedInNewSpot = false;
			if (!checkForSameItemAndStack(item, items[grabbedIndex]))
			{
				if (checkForAnewSpotToUse(item))
				{
					item.RemoveFromContainer();
					item.cargoPodIndex = 999;
					snapItemToPos(item);
					placedInNewSpot = true;
				}
			}
			else
			{
				item.RemoveFromContainer();
				item.RemoveAllChildren();
				item.RemoveFromContainer();
				item = null;
				items[grabbedIndex].updateStacks(-1);
				return;
			}
			if (placedInNewSpot)
			{
				items[grabbedIndex].updateStacks(-1);
				addItemToInventory(item, false, false);
				return;
			}
			item.RemoveAllChildren();
			item.RemoveFromContainer();
			item = null;
		}
	}

	private void setSlotVecs()
	{
		for (int i = 0; i < 10; i++)
		{
			slotsTaken[i] = false;
		}
		// Slot centres lie 36 units apart across and 39 units apart down. Slot 4 therefore sits
		// 144 units right of slot 0, and slot 5 sits directly under slot 0.
		slots[0] = new Vector2(-(width / 2f) + 25f, height / 2f - 37f);
		slots[1] = new Vector2(slots[0].x + 36f, slots[0].y);
		slots[2] = new Vector2(slots[1].x + 36f, slots[0].y);
		slots[3] = new Vector2(slots[2].x + 36f, slots[0].y);
		slots[4] = new Vector2(slots[3].x + 36f, slots[0].y);
		slots[5] = new Vector2(slots[0].x, slots[0].y - 39f);
		slots[6] = new Vector2(slots[1].x, slots[5].y);
		slots[7] = new Vector2(slots[2].x, slots[5].y);
		slots[8] = new Vector2(slots[3].x, slots[5].y);
		slots[9] = new Vector2(slots[4].x, slots[5].y);
	}

	public void addItemAsChild(CRInventoryItem item)
	{
		AddChild(item);
		sortZ = 5f;
	}

	/// <summary>
	/// The order of checks is: merge into an existing stack if canStack, otherwise append the item
	/// while there are fewer than ten. When the list already holds ten items, the item is never
	/// added or parented. needsSlot picks the first slot marked free; without it, the item keeps
	/// its current inventorySlot.
	/// </summary>
	public void addItemToInventory(CRInventoryItem item, bool needsSlot, bool canStack)
	{
		item.updateStacks(0);
		if (canStack)
		{
			if (!checkForSameItemAndStack(item, null))
			{
				// Recursing with canStack false turns an item that could not stack into a new
				// entry.
				addItemToInventory(item, needsSlot, false);
			}
			return;
		}
		if (items.Count < 10)
		{
			items.Add(item);
			if (needsSlot)
			{
				findASpotforItem(item);
			}
			addItemAsChild(item);
			snapItemToPos(item);
			item.cargoPodIndex = 1;
		}
		checkAllSlots();
	}

	/// <summary>
	/// Rebuilds slotsTaken from where items actually sit. A slot counts as taken when its centre
	/// falls inside the bounding box of an item parented to this panel. A dragged item, which has
	/// been moved under the container, therefore frees its slot.
	/// </summary>
	public void checkAllSlots()
	{
		full = false;
		for (int i = 0; i < 10; i++)
		{
			slotsTaken[i] = false;
		}
		int takenCount = 0;
		for (int j = 0; j < items.Count; j++)
		{
			for (int k = 0; k < 10; k++)
			{
				if (items[j].container != this || !items[j].boundingBox().Contains(slots[k]))
				{
					continue;
				}
				slotsTaken[k] = true;
				takenCount++;
				break;
			}
		}
		if (takenCount >= 10 && !full)
		{
			full = true;
		}
	}

	private void findASpotforItem(CRInventoryItem item)
	{
		for (int i = 0; i < 10; i++)
		{
			if (!slotsTaken[i])
			{
				item.inventorySlot = i;
				slotsTaken[i] = true;
				break;
			}
		}
	}

	private void snapItemToPos(CRInventoryItem item)
	{
		if (item.inventorySlot <= 10)
		{
			item.x = slots[item.inventorySlot].x;
			item.y = slots[item.inventorySlot].y;
		}
	}

	public void Update()
	{
		checkForMouseEvents();
		if (itemsToAdd == null || itemsToAdd.Count <= 0)
		{
			return;
		}
		for (int i = 0; i < itemsToAdd.Count; i++)
		{
			// A queued name first tops up by one any same-named stack below maxStack. Only when
			// none has room does it become a new item, which may still merge or take a slot.
			CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(itemsToAdd[i]);
			bool needsNewEntry = true;
			for (int j = 0; j < items.Count; j++)
			{
				if (items[j].saveName == item.saveName && items[j].numberInStack < items[j].maxStack)
				{
					items[j].updateStacks(1);
					needsNewEntry = false;
					break;
				}
			}
			if (needsNewEntry)
			{
				addItemToInventory(item, true, true);
			}
		}
		itemsToAdd.Clear();
		checkAllSlots();
	}

	/// <summary>
	/// Release of a held item is left to the public methods below; this method only moves, grabs
	/// and reports. Left-button down grabs the item under the mouse, and the last item hit in list
	/// order wins. The item is then reparented to the container so it can be dragged beyond the
	/// panel.
	/// </summary>
	private void checkForMouseEvents()
	{
		Vector2 localMousePosition = GetLocalMousePosition();
		if (grabbedIndex == 9999)
		{
			foreach (CRInventoryItem item in items)
			{
				if (item.boundingBox().Contains(localMousePosition))
				{
					HoverInfoManager.checkIfHovering(item);
					MouseManager.grabberCursor();
					if (Input.GetMouseButtonUp(1))
					{
						List<string> hoverInfo = new List<string>();
						hoverInfo.Add(item.itemName);
						hoverInfo.Add(item.detailString);
						TextAlertManager.NewFileString(hoverInfo);
					}
				}
			}
		}
		if (Input.GetMouseButton(0) && grabbedIndex != 9999)
		{
			// Positions are read in the container's space because a held item lives there and not
			// under this panel.
			Vector2 dragPosition = container.GetLocalMousePosition();
			items[grabbedIndex].x = dragPosition.x;
			items[grabbedIndex].y = dragPosition.y;
			if (items[grabbedIndex].container != container)
			{
				container.AddChild(items[grabbedIndex]);
			}
		}
		if (Input.GetMouseButtonUp(1))
		{
			if (grabbedIndex == 9999)
			{
				for (int j = 0; j < items.Count; j++)
				{
					if (items[j].boundingBox().Contains(GetLocalMousePosition()))
					{
						List<string> rightClickInfo = new List<string>();
						rightClickInfo.Add(items[j].itemName);
						rightClickInfo.Add(items[j].detailString);
						TextAlertManager.NewFileString(rightClickInfo);
					}
				}
			}
			handleSplittingStacks();
		}
		if (Input.GetMouseButtonDown(0))
		{
			for (int k = 0; k < items.Count; k++)
			{
				if (items[k].boundingBox().Contains(localMousePosition))
				{
					items[k].RemoveFromContainer();
					items[k].sortZ = 11f;
					grabbedIndex = k;
					List<string> grabInfo = new List<string>();
					grabInfo.Add(items[k].itemName);
					grabInfo.Add(items[k].detailString);
					TextAlertManager.NewFileString(grabInfo);
					Vector2 grabPosition = container.GetLocalMousePosition();
					items[grabbedIndex].x = grabPosition.x;
					items[grabbedIndex].y = grabPosition.y;
					if (items[grabbedIndex].container != container)
					{
						container.AddChild(items[grabbedIndex]);
					}
				}
			}
		}
		// Details on left release are shown only when nothing is held.
		if (!Input.GetMouseButtonUp(0) || grabbedIndex != 9999)
		{
			return;
		}
		for (int l = 0; l < items.Count; l++)
		{
			if (items[l].boundingBox().Contains(GetLocalMousePosition()))
			{
				List<string> releaseInfo = new List<string>();
				releaseInfo.Add(items[l].itemName);
				releaseInfo.Add(items[l].detailString);
				TextAlertManager.NewFileString(releaseInfo);
			}
		}
	}

	public CRInventoryItem getGrabbedItem()
	{
		// The 9999 value is never below Count, so this also returns null when nothing is grabbed.
		if (grabbedIndex < items.Count)
		{
			return items[grabbedIndex];
		}
		return null;
	}

	public bool hasInventoryGrabbed()
	{
		bool result = false;
		if (grabbedIndex != 9999)
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Converts each slot centre into the item's container space and claims the first free slot
	/// whose centre falls inside the item's bounds. It records that slot in inventorySlot but does
	/// not mark it taken.
	/// </summary>
	public bool checkForAnewSpotToUse(CRInventoryItem item)
	{
		bool result = false;
		for (int i = 0; i < 10; i++)
		{
			Vector2 point = LocalToOther(slots[i], item.container);
			if (item.boundingBox().Contains(point) && !slotsTaken[i])
			{
				result = true;
				item.inventorySlot = i;
				break;
			}
		}
		return result;
	}

	public void resetGrabbedIndex()
	{
		grabbedIndex = 9999;
	}

	public void clearGrabbedItem()
	{
		if (grabbedIndex != 9999)
		{
			getGrabbedItem().RemoveAllChildren();
			getGrabbedItem().RemoveFromContainer();
			items.RemoveAt(grabbedIndex);
			grabbedIndex = 9999;
		}
	}

	/// <summary>
	/// Puts the held item back under this panel at its recorded inventorySlot, which is the old
	/// slot unless checkForAnewSpotToUse changed it. Slots are then recounted.
	/// </summary>
	public void mouseReleasedItemAndStillInInventory()
	{
		if (grabbedIndex != 9999)
		{
			items[grabbedIndex].RemoveFromContainer();
			items[grabbedIndex].cargoPodIndex = 1;
			addItemAsChild(items[grabbedIndex]);
			snapItemToPos(items[grabbedIndex]);
		}
		grabbedIndex = 9999;
		checkAllSlots();
	}

	/// <summary>
	/// Drops the item from the list only; it stays attached wherever it is shown.
	/// </summary>
	public void removeGrabbedItemFromInventory(CRInventoryItem item)
	{
		items.Remove(item);
		checkAllSlots();
		grabbedIndex = 9999;
	}

	public void removeItemFromInventory(CRInventoryItem item)
	{
		item.RemoveFromContainer();
		items.Remove(item);
		checkAllSlots();
	}

	public static void removeItemFromInventorySTATIC(CRInventoryItem item)
	{
		item.RemoveFromContainer();
		item.RemoveAllChildren();
		items.Remove(item);
		instance.checkAllSlots();
	}

	/// <summary>
	/// Unlike the other remove methods, this one neither detaches the item nor recounts slots, so
	/// slotsTaken and full keep their old values until the next checkAllSlots.
	/// </summary>
	public static void SIMPLEremoveItemFromInventorySTATIC(CRInventoryItem item)
	{
		items.Remove(item);
	}
}
