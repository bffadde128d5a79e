/*
 * Manages six vertically stacked equipment slots, numbered 1 to 6, each with a slot label, an item
 * name label and a hidden install marker. Ways into a slot include loadInitialGuns,
 * rightClickEquipAnItemToSlot, and a drop that checkItemForSlot accepts. snapItemToSlot then
 * positions listed items and shows their names. The slot labels double as state: a red slotNumber
 * label, set by updateAvailableLabels, makes that slot refuse items. checkAllSlots rebuilds the
 * taken flags from the slots list, and addItemToEquipmentList mirrors an equipped item onto the
 * ship as a gun at index inventorySlot minus 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IUIequipment : INVUIelement
{
	/// <summary>
	/// Holds the equipped items themselves; each item's inventorySlot gives its position.
	/// </summary>
	private List<CRInventoryItem> slots;

	private Vector2 slot1;

	private Vector2 slot2;

	private Vector2 slot3;

	private Vector2 slot4;

	private Vector2 slot5;

	private Vector2 slot6;

	private bool slot1taken;

	private bool slot2taken;

	private bool slot3taken;

	private bool slot4taken;

	private bool slot5taken;

	private bool slot6taken;

	private FLabel[] slotNumber;

	private FLabel[] slotItemName;

	public bool didEquip;

	/// <summary>
	/// One install marker per slot, placed at the slot centres and hidden until DisplayINstall
	/// shows it.
	/// </summary>
	public CRobject[] equipSprites;

	public IUIequipment()
	{
		slots = new List<CRInventoryItem>();
		setSprite("SUIinventory_equip");
		setupSlotVecs();
		setupSlotTitles();
		slots.Clear();
		checkAllSlots();
		equipSprites = new CRobject[6];
		for (int i = 0; i < equipSprites.Length; i++)
		{
			equipSprites[i] = new CRobject();
			equipSprites[i].setSprite("installGun");
			switch (i)
			{
			case 0:
				equipSprites[i].x = slot1.x;
				equipSprites[i].y = slot1.y;
				break;
			case 1:
				equipSprites[i].x = slot2.x;
				equipSprites[i].y = slot2.y;
				break;
			case 2:
				equipSprites[i].x = slot3.x;
				equipSprites[i].y = slot3.y;
				break;
			case 3:
				equipSprites[i].x = slot4.x;
				equipSprites[i].y = slot4.y;
				break;
			case 4:
				equipSprites[i].x = slot5.x;
				equipSprites[i].y = slot5.y;
				break;
			case 5:
				equipSprites[i].x = slot6.x;
				equipSprites[i].y = slot6.y;
				break;
			}
			equipSprites[i].isVisible = false;
			AddChild(equipSprites[i]);
		}
	}

	private void setupSlotVecs()
	{
		// Slot 1 sits near the top-left corner, and each following slot is 34 units lower (28 plus
		// 6).
		slot1 = new Vector2(-(width / 2f) + 16f + 3f, height / 2f - 16f - 1f);
		slot2 = new Vector2(slot1.x, slot1.y - 28f - 6f);
		slot3 = new Vector2(slot1.x, slot2.y - 28f - 6f);
		slot4 = new Vector2(slot1.x, slot3.y - 28f - 6f);
		slot5 = new Vector2(slot1.x, slot4.y - 28f - 6f);
		slot6 = new Vector2(slot1.x, slot5.y - 28f - 6f);
	}

	private void setupSlotTitles()
	{
		slotNumber = new FLabel[6];
		slotItemName = new FLabel[6];
		// Label rows also step down 34 units, keeping each label pair beside its slot; the name
		// label sits 11 units under the slot number.
		float labelX = 18f;
		float labelY = height / 2f - 12f;
		for (int i = 0; i < 6; i++)
		{
			slotNumber[i] = new FLabel("emulogic", "Slot " + (i + 1));
			slotNumber[i].scale = 0.5f;
			slotNumber[i].x = labelX;
			slotNumber[i].y = labelY;
			AddChild(slotNumber[i]);
			slotItemName[i] = new FLabel("emulogic", string.Empty);
			slotItemName[i].scale = 0.4f;
			slotItemName[i].x = labelX;
			slotItemName[i].y = labelY - 11f;
			AddChild(slotItemName[i]);
			labelY -= 34f;
		}
	}

	public void HideInstall()
	{
		for (int i = 0; i < equipSprites.Length; i++)
		{
			equipSprites[i].isVisible = false;
		}
	}

	/// <summary>
	/// Shows markers for the first i slots; an i above 6 runs past the array and throws.
	/// </summary>
	public void DisplayINstall(int i)
	{
		for (int j = 0; j < i; j++)
		{
			if (!equipSprites[j].isVisible)
			{
				equipSprites[j].isVisible = true;
			}
		}
	}

	/// <summary>
	/// Names are cleared while each item still carries its slot, before the list is emptied and the
	/// flags reset.
	/// </summary>
	public void trashAllEquipedItems()
	{
		foreach (CRInventoryItem slot in slots)
		{
			clearSlotName(slot);
			slot.RemoveAllChildren();
			slot.RemoveFromContainer();
		}
		slots.Clear();
		checkAllSlots();
	}

	public void loadInitialGuns(ShipGun[] guns)
	{
		trashAllEquipedItems();
		// Gun array index i maps to slot i plus 1, so guns [null, g] produce one item in slot 2;
		// null entries leave their slot empty.
		for (int i = 0; i < guns.Length; i++)
		{
			if (guns[i] != null)
			{
				CRInventoryItem cRInventoryItem = MasterItemGenerator.GenerateInventoryItemByString(guns[i].inventoryString);
				cRInventoryItem.inventorySlot = i + 1;
				cRInventoryItem.cargoPodIndex = 999;
				slots.Add(cRInventoryItem);
				snapItemToSlot(cRInventoryItem);
				checkAllSlots();
				cRInventoryItem.inventorySlot = i + 1;
			}
		}
	}

	/// <summary>
	/// A slot whose zero-based index is at or above the count turns red: with 4, slots 5 and 6
	/// become unavailable.
	/// </summary>
	public void updateAvailableLabels(int slots)
	{
		for (int i = 0; i < 6; i++)
		{
			if (i >= slots)
			{
				slotNumber[i].color = Color.red;
			}
			else
			{
				slotNumber[i].color = Color.white;
			}
		}
	}

	public void addItemToEquipmentList(CRInventoryItem item, Ship ship)
	{
		slots.Add(item);
		// Slot 1 maps to ship gun index 0, the inverse of the mapping in loadInitialGuns.
		ship.addGunToShip(MasterItemGenerator.generateShipGunByString(item.stringForItem()), item.inventorySlot - 1);
		didEquip = true;
	}

	public List<CRInventoryItem> getEquippedGuns()
	{
		return slots;
	}

	/// <summary>
	/// Picks the lowest free slot that is not red; on success the item is detached from its old
	/// container, listed and snapped.
	/// </summary>
	public bool rightClickEquipAnItemToSlot(CRInventoryItem item)
	{
		bool result = false;
		if (!slot1taken && slotNumber[0].color != Color.red)
		{
			item.inventorySlot = 1;
			slot1taken = true;
			result = true;
		}
		else if (!slot2taken && slotNumber[1].color != Color.red)
		{
			item.inventorySlot = 2;
			slot2taken = true;
			result = true;
		}
		else if (!slot3taken && slotNumber[2].color != Color.red)
		{
			item.inventorySlot = 3;
			slot3taken = true;
			result = true;
		}
		else if (!slot4taken && slotNumber[3].color != Color.red)
		{
			item.inventorySlot = 4;
			slot4taken = true;
			result = true;
		}
		else if (!slot5taken && slotNumber[4].color != Color.red)
		{
			item.inventorySlot = 5;
			slot5taken = true;
			result = true;
		}
		else if (!slot6taken && slotNumber[5].color != Color.red)
		{
			item.inventorySlot = 6;
			slot6taken = true;
			result = true;
		}
		if (result)
		{
			item.RemoveFromContainer();
			slots.Add(item);
			snapItemToSlot(item);
		}
		return result;
	}

	public bool checkItemForSlot(CRInventoryItem item)
	{
		bool result = false;
		if (item.isEquipment())
		{
			Vector2 localMousePosition = GetLocalMousePosition();
			// The slot centre must lie within 8 units of the mouse on each axis. On success the
			// slot is recorded and marked taken, but the item is neither listed nor moved;
			// snapItemToSlot ignores it until it is in the list.
			Rect rect = new Rect(localMousePosition.x - 8f, localMousePosition.y - 8f, 16f, 16f);
			if (rect.Contains(slot1) && !slot1taken && slotNumber[0].color != Color.red)
			{
				item.inventorySlot = 1;
				slot1taken = true;
				result = true;
			}
			else if (rect.Contains(slot2) && !slot2taken && slotNumber[1].color != Color.red)
			{
				item.inventorySlot = 2;
				slot2taken = true;
				result = true;
			}
			else if (rect.Contains(slot3) && !slot3taken && slotNumber[2].color != Color.red)
			{
				item.inventorySlot = 3;
				slot3taken = true;
				result = true;
			}
			else if (rect.Contains(slot4) && !slot4taken && slotNumber[3].color != Color.red)
			{
				item.inventorySlot = 4;
				slot4taken = true;
				result = true;
			}
			else if (rect.Contains(slot5) && !slot5taken && slotNumber[4].color != Color.red)
			{
				item.inventorySlot = 5;
				slot5taken = true;
				result = true;
			}
			else if (rect.Contains(slot6) && !slot6taken && slotNumber[5].color != Color.red)
			{
				item.inventorySlot = 6;
				slot6taken = true;
				result = true;
			}
		}
		return result;
	}

	public void snapItemToSlot(CRInventoryItem item)
	{
		bool inSlots = false;
		foreach (CRInventoryItem slot in slots)
		{
			if (slot == item)
			{
				inSlots = true;
			}
		}
		// Items not in the list are left where they are.
		if (!inSlots)
		{
			return;
		}
		if (item.inventorySlot == 1)
		{
			item.x = slot1.x;
			item.y = slot1.y;
			string shownName = item.itemName;
			// Names over ten characters are cut to their first ten, so "Heavy Laser Array" becomes
			// "Heavy Lase".
			if (shownName.Length > 10)
			{
				string shortName = string.Empty;
				for (int i = 0; i < 10; i++)
				{
					shortName += shownName[i];
				}
				shownName = shortName;
			}
			slotItemName[0].text = shownName;
		}
		else if (item.inventorySlot == 2)
		{
			item.x = slot2.x;
			item.y = slot2.y;
			string shownName = item.itemName;
			if (shownName.Length > 10)
			{
				string shortName = string.Empty;
				for (int j = 0; j < 10; j++)
				{
					shortName += shownName[j];
				}
				shownName = shortName;
			}
			slotItemName[1].text = shownName;
		}
		else if (item.inventorySlot == 3)
		{
			item.x = slot3.x;
			item.y = slot3.y;
			string shownName = item.itemName;
			if (shownName.Length > 10)
			{
				string shortName = string.Empty;
				for (int k = 0; k < 10; k++)
				{
					shortName += shownName[k];
				}
				shownName = shortName;
			}
			slotItemName[2].text = shownName;
		}
		else if (item.inventorySlot == 4)
		{
			item.x = slot4.x;
			item.y = slot4.y;
			string shownName = item.itemName;
			if (shownName.Length > 10)
			{
				string shortName = string.Empty;
				for (int l = 0; l < 10; l++)
				{
					shortName += shownName[l];
				}
				shownName = shortName;
			}
			slotItemName[3].text = shownName;
		}
		else if (item.inventorySlot == 5)
		{
			item.x = slot5.x;
			item.y = slot5.y;
			string shownName = item.itemName;
			if (shownName.Length > 10)
			{
				string shortName = string.Empty;
				for (int m = 0; m < 10; m++)
				{
					shortName += shownName[m];
				}
				shownName = shortName;
			}
			slotItemName[4].text = shownName;
		}
		else if (item.inventorySlot == 6)
		{
			item.x = slot6.x;
			item.y = slot6.y;
			string shownName = item.itemName;
			if (shownName.Length > 10)
			{
				string shortName = string.Empty;
				for (int n = 0; n < 10; n++)
				{
					shortName += shownName[n];
				}
				shownName = shortName;
			}
			slotItemName[5].text = shownName;
		}
		// Runs for any listed item, so one whose inventorySlot lies outside 1 to 6 is parented but
		// not moved or named.
		AddChild(item);
		item.MoveToFront();
	}

	public void checkAllSlots()
	{
		slot1taken = false;
		slot2taken = false;
		slot3taken = false;
		slot4taken = false;
		slot5taken = false;
		slot6taken = false;
		foreach (CRInventoryItem slot in slots)
		{
			switch (slot.inventorySlot)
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
			case 5:
				slot5taken = true;
				break;
			case 6:
				slot6taken = true;
				break;
			}
		}
	}

	public void removeItemFromList(CRInventoryItem item)
	{
		slots.Remove(item);
		checkAllSlots();
	}

	public CRInventoryItem checkForItem()
	{
		Vector2 localMousePosition = GetLocalMousePosition();
		CRInventoryItem result = null;
		// Every item under the mouse has its name cleared and is tagged 999, and the last one
		// wins. The item stays listed and its slot stays taken until removeItemFromList.
		foreach (CRInventoryItem slot in slots)
		{
			if (slot.boundingBox().Contains(localMousePosition))
			{
				IUI.inventoryChanged = true;
				result = slot;
				clearSlotName(slot);
				if (result.cargoPodIndex != 999)
				{
					result.cargoPodIndex = 999;
				}
			}
		}
		return result;
	}

	private void clearSlotName(CRInventoryItem item)
	{
		if (item.inventorySlot == 1)
		{
			slotItemName[0].text = string.Empty;
		}
		else if (item.inventorySlot == 2)
		{
			slotItemName[1].text = string.Empty;
		}
		else if (item.inventorySlot == 3)
		{
			slotItemName[2].text = string.Empty;
		}
		else if (item.inventorySlot == 4)
		{
			slotItemName[3].text = string.Empty;
		}
		else if (item.inventorySlot == 5)
		{
			slotItemName[4].text = string.Empty;
		}
		else if (item.inventorySlot == 6)
		{
			slotItemName[5].text = string.Empty;
		}
	}
}
