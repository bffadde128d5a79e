/*
 * Manages a ten-slot panel of away-mission items laid out in two rows of five, with slot indices 0
 * to 9. An item is listed, assigned a free slot, parented to the panel and snapped to its slot
 * position. checkAllSlots recomputes slotsTaken from the list after changes. Grabbing works
 * through grabbedIndex, where 9999 means nothing is grabbed: checkForMouseEvents reports the item
 * under the mouse, and the release and removal methods reset the index. Added items are tagged
 * with cargoPodIndex 10, while a released grabbed item gets 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IUIcaptains : INVUIelement
{
	private List<CRInventoryItem> items;

	private bool[] slotsTaken;

	private Vector2[] slots;

	/// <summary>
	/// 9999 marks no grabbed item; any other value is an index into items.
	/// </summary>
	private int grabbedIndex = 9999;

	private FLabel captains;

	public static bool full;

	public IUIcaptains()
	{
		setSprite("SUIinventory_players");
		items = new List<CRInventoryItem>();
		slotsTaken = new bool[10];
		slots = new Vector2[10];
		setSlotVecs();
		captains = new FLabel("emulogic", "Away Mission Cargo");
		captains.scale = 0.5f;
		// The label is offset from the sprite's left edge, so width must already be set by
		// setSprite above.
		captains.x = -(width / 2f) + 56f;
		captains.y = 19.5f;
		AddChild(captains);
	}

	public void clear()
	{
		// Each item is stripped of its children and detached before the list is emptied.
		foreach (CRInventoryItem item in items)
		{
			item.RemoveAllChildren();
			item.RemoveFromContainer();
		}
		items.Clear();
	}

	public List<CRInventoryItem> getItems()
	{
		return items;
	}

	private void setSlotVecs()
	{
		for (int i = 0; i < 10; i++)
		{
			slotsTaken[i] = false;
		}
		// Columns are 36 units apart and the second row sits 38 below the first, both measured
		// from the top-left slot.
		slots[0] = new Vector2(-(width / 2f) + 25f, height / 2f - 37f - 46f);
		slots[1] = new Vector2(slots[0].x + 36f, slots[0].y);
		slots[2] = new Vector2(slots[1].x + 36f, slots[0].y);
		slots[3] = new Vector2(slots[2].x + 36f, slots[0].y);
		slots[4] = new Vector2(slots[3].x + 36f, slots[0].y);
		slots[5] = new Vector2(slots[0].x, slots[0].y - 38f);
		slots[6] = new Vector2(slots[1].x, slots[5].y);
		slots[7] = new Vector2(slots[2].x, slots[5].y);
		slots[8] = new Vector2(slots[3].x, slots[5].y);
		slots[9] = new Vector2(slots[4].x, slots[5].y);
	}

	/// <summary>
	/// Lists and tags the item without assigning a slot, parenting or moving it; an item already
	/// listed is left unchanged.
	/// </summary>
	public void directlyAddItemToCaptains(CRInventoryItem item)
	{
		bool flag = false;
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i] == item)
			{
				flag = true;
			}
		}
		if (!flag)
		{
			items.Add(item);
			item.cargoPodIndex = 10;
		}
	}

	public void addItemToInventory(CRInventoryItem item)
	{
		item.updateStacks(0);
		bool flag = false;
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i] == item)
			{
				flag = true;
			}
		}
		// checkAllSlots runs before findASpotforItem so the search sees current occupancy; at ten
		// items, or when the item is already listed, nothing happens.
		if (items.Count < 10 && !flag)
		{
			checkAllSlots();
			items.Add(item);
			findASpotforItem(item);
			addItemAsChild(item);
			snapItemToPos(item);
			item.cargoPodIndex = 10;
		}
	}

	public bool checkForSameItemAndStack(CRInventoryItem item, CRInventoryItem parentItem)
	{
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].boundingBox().Contains(items[i].container.GetLocalMousePosition()) && item != items[i] && parentItem != items[i] && item.saveName == items[i].saveName && items[i].numberInStack + item.numberInStack < items[i].maxStack)
			{
				items[i].updateStacks(item.numberInStack);
				return true;
			}
		}
		return false;
	}

	public void addDraggedItemToInventory(CRInventoryItem item)
	{
		item.updateStacks(0);
		bool flag = false;
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i] == item)
			{
				flag = true;
			}
		}
		if (!flag)
		{
			items.Add(item);
			addItemAsChild(item);
		}
		snapItemToPos(item);
		item.cargoPodIndex = 10;
		// Occupancy is recomputed after snapping, so the slot already set on the item counts as
		// taken.
		checkAllSlots();
	}

	public void checkAllSlots()
	{
		for (int i = 0; i < slotsTaken.Length; i++)
		{
			slotsTaken[i] = false;
			for (int j = 0; j < items.Count; j++)
			{
				// Slot values outside 0 to 9 set no flag.
				if (items[j].inventorySlot == i)
				{
					slotsTaken[i] = true;
				}
			}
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

	public void snapItemToPos(CRInventoryItem item)
	{
		bool flag = false;
		foreach (CRInventoryItem listedItem in items)
		{
			if (listedItem == item)
			{
				flag = true;
			}
		}
		if (!flag)
		{
			return;
		}
		// Re-parents the item if it belongs to another container, then positions it; inventorySlot
		// must lie in 0 to 9 to index slots.
		if (item.container != this)
		{
			item.RemoveFromContainer();
			AddChild(item);
		}
		item.x = slots[item.inventorySlot].x;
		item.y = slots[item.inventorySlot].y;
	}

	public new void Update()
	{
	}

	public CRInventoryItem checkForMouseEvents()
	{
		Vector2 localMousePosition = GetLocalMousePosition();
		// The last item under the mouse wins, and each hit is raised to sortZ 11. grabbedIndex is
		// cleared before returning, so hasInventoryGrabbed reports false right after this call.
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].boundingBox().Contains(localMousePosition))
			{
				items[i].sortZ = 11f;
				grabbedIndex = i;
			}
		}
		if (grabbedIndex != 9999)
		{
			int index = grabbedIndex;
			grabbedIndex = 9999;
			return items[index];
		}
		return null;
	}

	/// <summary>
	/// Valid only while grabbedIndex holds a real index; at 9999 the list indexer throws.
	/// </summary>
	public CRInventoryItem getGrabbedItem()
	{
		return items[grabbedIndex];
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

	public bool checkForAnewSpotToUse(CRInventoryItem item)
	{
		bool result = false;
		if (items.Count <= 10)
		{
			for (int i = 0; i < 10; i++)
			{
				// Each slot centre is converted into the item's container space and tested against
				// the item's bounding box; the first free covered slot is claimed and marked
				// taken.
				Vector2 pos = LocalToOther(slots[i], item.container);
				if (item.boundingBox().Contains(pos) && !slotsTaken[i])
				{
					result = true;
					item.inventorySlot = i;
					slotsTaken[i] = true;
					return true;
				}
			}
		}
		return result;
	}

	public void mouseReleasedItemAndStillInInventory()
	{
		if (grabbedIndex != 9999)
		{
			items[grabbedIndex].RemoveFromContainer();
			// The grabbed item is retagged with cargoPodIndex 1, which removeItemFromInventory
			// checks before detaching it.
			items[grabbedIndex].cargoPodIndex = 1;
			addItemAsChild(items[grabbedIndex]);
			snapItemToPos(items[grabbedIndex]);
		}
		grabbedIndex = 9999;
		checkAllSlots();
	}

	public void removeGrabbedItemFromInventory(CRInventoryItem item)
	{
		items.Remove(item);
		checkAllSlots();
		grabbedIndex = 9999;
	}

	public void removeItemFromInventory(CRInventoryItem item)
	{
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i] == item)
			{
				if (item.cargoPodIndex == 1)
				{
					RemoveChild(item);
				}
				items.Remove(item);
				checkAllSlots();
				break;
			}
		}
	}

	public void addItemAsChild(CRInventoryItem item)
	{
		AddChild(item);
		// Sets the panel's own sortZ, not the item's.
		sortZ = 5f;
	}
}
