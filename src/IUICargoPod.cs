/*
 * Places items in a two-by-two grid of four fixed slot positions and keeps boolean occupancy flags
 * in step with the items list. Items enter in one of three ways. addItemToPod takes the first free
 * slot and places the item. addItemToPodWithSlot takes an item whose slot was already picked.
 * checkForANewSlotANDpod handles a dragged item dropped near a free slot. checkAllItemSlots
 * rebuilds the flags from the list, and itemSnapBack and removeItem call it after each change.
 * Slot numbers here run 1 to 4.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IUICargoPod : INVUIelement
{
	/// <summary>
	/// Items currently in the pod; their inventorySlot values drive the occupancy flags.
	/// </summary>
	public List<CRInventoryItem> items;

	private bool slot1taken;

	private bool slot2taken;

	private bool slot3taken;

	private bool slot4taken;

	private Vector2 slot1;

	private Vector2 slot2;

	private Vector2 slot3;

	private Vector2 slot4;

	public IUICargoPod()
	{
		items = new List<CRInventoryItem>();
		setSprite("SUIinventory_cargopod");
		setSlotVecs();
	}

	/// <summary>
	/// Slot centres sit 36 units apart on each axis around the pod's origin: 1 top-left, 2
	/// top-right, 3 bottom-left, 4 bottom-right.
	/// </summary>
	private void setSlotVecs()
	{
		slot1 = new Vector2(-18f, 18f);
		slot2 = new Vector2(18f, slot1.y);
		slot3 = new Vector2(slot1.x, -18f);
		slot4 = new Vector2(slot2.x, slot3.y);
	}

	public CRInventoryItem checkForItemAtMousPos()
	{
		Vector2 localMousePosition = GetLocalMousePosition();
		CRInventoryItem result = null;
		// There is no break, so when bounding boxes overlap the item later in the list is
		// returned.
		foreach (CRInventoryItem item in items)
		{
			if (item.boundingBox().Contains(localMousePosition))
			{
				result = item;
			}
		}
		return result;
	}

	public bool searchAndStackAndItem(CRInventoryItem item)
	{
		foreach (CRInventoryItem stack in items)
		{
			// Only the first stack with the same saveName and room left takes the item, through
			// updateStacks(1).
			if (item.saveName == stack.saveName && stack.numberInStack < stack.maxStack)
			{
				stack.updateStacks(1);
				return true;
			}
		}
		return false;
	}

	public void addItemToPod(CRInventoryItem item)
	{
		if (item != null)
		{
			item.updateStacks(0);
			items.Add(item);
			getInventorySpot(item);
			actuallyPlaceItem(item);
			item.cargoPodIndex = 999;
		}
	}

	public void addItemToPodWithSlot(CRInventoryItem item)
	{
		item.updateStacks(0);
		items.Add(item);
		itemSnapBack(item);
	}

	/// <summary>
	/// Takes the lowest free slot; once slots 1 to 3 are taken it assigns slot 4 without testing
	/// that slot's flag.
	/// </summary>
	private void getInventorySpot(CRInventoryItem item)
	{
		if (!slot1taken)
		{
			item.inventorySlot = 1;
			slot1taken = true;
		}
		else if (!slot2taken)
		{
			item.inventorySlot = 2;
			slot2taken = true;
		}
		else if (!slot3taken)
		{
			item.inventorySlot = 3;
			slot3taken = true;
		}
		else
		{
			item.inventorySlot = 4;
			slot4taken = true;
		}
	}

	private void actuallyPlaceItem(CRInventoryItem item)
	{
		if (item.inventorySlot == 1)
		{
			item.x = slot1.x;
			item.y = slot1.y;
			AddChild(item);
		}
		if (item.inventorySlot == 2)
		{
			item.x = slot2.x;
			item.y = slot2.y;
			AddChild(item);
		}
		if (item.inventorySlot == 3)
		{
			item.x = slot3.x;
			item.y = slot3.y;
			AddChild(item);
		}
		if (item.inventorySlot == 4)
		{
			item.x = slot4.x;
			item.y = slot4.y;
			AddChild(item);
		}
	}

	public void checkAllItemSlots()
	{
		slot1taken = false;
		slot2taken = false;
		slot3taken = false;
		slot4taken = false;
		foreach (CRInventoryItem item in items)
		{
			switch (item.inventorySlot)
			{
			case 1:
				slot1taken = true;
				break;
			case 2:
				slot2taken = true;
				break;
			case 3:
				slot3taken = true;
				break;
			case 4:
				slot4taken = true;
				break;
			}
		}
	}

	public void itemSnapBack(CRInventoryItem item)
	{
		if (item.inventorySlot == 1)
		{
			item.x = slot1.x;
			item.y = slot1.y;
		}
		else if (item.inventorySlot == 2)
		{
			item.x = slot2.x;
			item.y = slot2.y;
		}
		else if (item.inventorySlot == 3)
		{
			item.x = slot3.x;
			item.y = slot3.y;
		}
		else if (item.inventorySlot == 4)
		{
			item.x = slot4.x;
			item.y = slot4.y;
		}
		checkAllItemSlots();
	}

	/// <summary>
	/// Merges the dragged item into the stack under the mouse, excluding the item itself and
	/// parentItem, only if the combined count stays strictly below maxStack: a stack of 3 plus 2
	/// with maxStack 5 totals 5 and is not merged.
	/// </summary>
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

	public bool checkForANewSlotANDpod(CRInventoryItem item)
	{
		bool result = false;
		Vector2 localMousePosition = GetLocalMousePosition();
		// A 32-unit box centred on the mouse; slot centres are 36 apart, so at most one can fall
		// inside. With the mouse at (20, 15) the box spans x 4 to 36 and y -1 to 31, which catches
		// slot 2 at (18, 18).
		Rect rect = new Rect(localMousePosition.x - 16f, localMousePosition.y - 16f, 32f, 32f);
		if (!slot1taken && rect.Contains(slot1))
		{
			item.inventorySlot = 1;
			slot1taken = true;
			result = true;
		}
		if (!slot2taken && rect.Contains(slot2))
		{
			item.inventorySlot = 2;
			slot2taken = true;
			result = true;
		}
		if (!slot3taken && rect.Contains(slot3))
		{
			item.inventorySlot = 3;
			slot3taken = true;
			result = true;
		}
		if (!slot4taken && rect.Contains(slot4))
		{
			item.inventorySlot = 4;
			slot4taken = true;
			result = true;
		}
		if (result)
		{
			// The item is listed only when a slot was found; it is not made a child or moved here.
			items.Add(item);
		}
		return result;
	}

	public void removeItem(CRInventoryItem item)
	{
		items.Remove(item);
		checkAllItemSlots();
	}
}
