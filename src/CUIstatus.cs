/*
 * Shows a crewman's three armor pieces as overlays on a character outline and lets the player pick
 * them up by clicking. Slot 0 is legs, 1 is torso and 2 is head; slots marks which are filled,
 * armor keeps each piece and equipImages its overlay, and the three arrays share those indices.
 * updateEquipment or equipItemToStatus fill slots, checkForItemGrab hides an overlay and returns
 * an inventory item for it, and removeItemAtSlot empties a slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CUIStatus : CRobject
{
	private FSprite characterOutline;

	private CRobject[] equipImages;

	private CrewArmor[] armor;

	private bool[] slots;

	public bool grabbedAnItem;

	private List<CRInventoryItem> grabbedItem = new List<CRInventoryItem>();

	public CUIStatus()
	{
		base.setSprite("crewui_status");
		this.slots = new bool[3];
		this.armor = new CrewArmor[3];
		this.equipImages = new CRobject[3];
		this.characterOutline = new FSprite("SPACEcharacterStatus");
		this.characterOutline.x = -(this.width / 2f) + this.characterOutline.width / 2f + 3f;
		this.characterOutline.y = 9f;
		base.AddChild(this.characterOutline);
	}

	/// <summary>
	/// Rebuilds all three slots from the crewman: each old overlay is removed, or a blank one is
	/// created, and a slot is marked filled only if the crewman has that piece. An empty slot keeps
	/// its old armor entry, but its false flag stops it from being grabbed.
	/// </summary>
	public void updateEquipment(Crewmen crewman)
	{
		for (int i = 0; i < 3; i++)
		{
			this.slots[i] = false;
			if (this.equipImages[i] != null)
			{
				this.equipImages[i].RemoveAllChildren();
				this.RemoveChild(this.equipImages[i]);
			}
			else
			{
				this.equipImages[i] = new CRobject();
			}
			string text = string.Empty;
			if (i == 0 && crewman.hasLeggings)
			{
				text = crewman.leggings.getStatusImageString();
				this.slots[i] = true;
				this.armor[i] = crewman.leggings;
			}
			else if (i == 1 && crewman.hasChestpeice)
			{
				text = crewman.chestpeice.getStatusImageString();
				this.slots[i] = true;
				this.armor[i] = crewman.chestpeice;
			}
			else if (i == 2 && crewman.hasheadpeice)
			{
				text = crewman.headpeice.getStatusImageString();
				this.slots[i] = true;
				this.armor[i] = crewman.headpeice;
			}
			if (!(text == string.Empty))
			{
				this.equipImages[i].setSprite(text);
				this.equipImages[i].x = this.characterOutline.x;
				this.equipImages[i].y = this.characterOutline.y;
				base.AddChild(this.equipImages[i]);
				this.equipImages[i].isVisible = true;
			}
		}
	}

	/// <summary>
	/// Only the first matching part is applied, checked in the order head, torso, legs, and each
	/// call creates a new overlay object for that slot.
	/// </summary>
	public void equipItemToStatus(CrewArmor armors)
	{
		if (armors.isHead)
		{
			this.equipImages[2] = new CRobject();
			this.equipImages[2].setSprite(armors.getStatusImageString());
			this.equipImages[2].x = this.characterOutline.x;
			this.equipImages[2].y = this.characterOutline.y;
			base.AddChild(this.equipImages[2]);
			this.slots[2] = true;
			this.armor[2] = armors;
			return;
		}
		if (armors.isTorso)
		{
			this.equipImages[1] = new CRobject();
			this.equipImages[1].setSprite(armors.getStatusImageString());
			this.equipImages[1].x = this.characterOutline.x;
			this.equipImages[1].y = this.characterOutline.y;
			base.AddChild(this.equipImages[1]);
			this.slots[1] = true;
			this.armor[1] = armors;
			return;
		}
		if (armors.isLegs)
		{
			this.equipImages[0] = new CRobject();
			this.equipImages[0].setSprite(armors.getStatusImageString());
			this.equipImages[0].x = this.characterOutline.x;
			this.equipImages[0].y = this.characterOutline.y;
			base.AddChild(this.equipImages[0]);
			this.slots[0] = true;
			this.armor[0] = armors;
			return;
		}
	}

	public void resetImages()
	{
		// Needs all three overlays to exist, which updateEquipment ensures.
		for (int i = 0; i < 3; i++)
		{
			this.equipImages[i].isVisible = true;
		}
	}

	/// <summary>
	/// Hit-tests the mouse against the helmet, chest and legs regions in that order, only on filled
	/// slots. The hit overlay is hidden and a new inventory item is built from the armor's string,
	/// carrying the slot number and cargoPodIndex 2. Returns null when nothing is hit.
	/// </summary>
	public CRInventoryItem checkForItemGrab()
	{
		Vector2 localMousePosition = base.GetLocalMousePosition();
		CRInventoryItem crinventoryItem = null;
		if (this.helmetRect().Contains(localMousePosition) && this.slots[2])
		{
			this.equipImages[2].isVisible = false;
			crinventoryItem = MasterItemGenerator.GenerateInventoryItemByString(this.armor[2].getINventoryItemString());
			crinventoryItem.inventorySlot = 2;
		}
		else if (this.chestRect().Contains(localMousePosition) && this.slots[1])
		{
			this.equipImages[1].isVisible = false;
			crinventoryItem = MasterItemGenerator.GenerateInventoryItemByString(this.armor[1].getINventoryItemString());
			crinventoryItem.inventorySlot = 1;
		}
		else if (this.legsRect().Contains(localMousePosition) && this.slots[0])
		{
			this.equipImages[0].isVisible = false;
			crinventoryItem = MasterItemGenerator.GenerateInventoryItemByString(this.armor[0].getINventoryItemString());
			crinventoryItem.inventorySlot = 0;
		}
		if (crinventoryItem != null)
		{
			crinventoryItem.cargoPodIndex = 2;
		}
		return crinventoryItem;
	}

	/// <summary>
	/// Values other than 0 to 2 only reset visibility; the armor entry for the chosen slot must be
	/// set.
	/// </summary>
	public void removeItemAtSlot(int i)
	{
		if (i == 0)
		{
			this.equipImages[0].RemoveAllChildren();
			this.equipImages[0].RemoveFromContainer();
			this.slots[0] = false;
			this.armor[0].RemoveFromContainer();
		}
		if (i == 1)
		{
			this.equipImages[1].RemoveAllChildren();
			this.equipImages[1].RemoveFromContainer();
			this.slots[1] = false;
			this.armor[1].RemoveFromContainer();
		}
		if (i == 2)
		{
			this.equipImages[2].RemoveAllChildren();
			this.equipImages[2].RemoveFromContainer();
			this.slots[2] = false;
			this.armor[2].RemoveFromContainer();
		}
		this.resetImages();
	}

	/// <summary>
	/// True when the slot is empty; slot must be 0 to 2.
	/// </summary>
	public bool checkIfSlotIsAvailabie(int slot)
	{
		bool result = true;
		if (this.slots[slot])
		{
			result = false;
		}
		return result;
	}

	public Rect StatusScreenRect()
	{
		Rect result = new Rect(this.characterOutline.x - this.characterOutline.width / 2f, this.characterOutline.y - this.characterOutline.height / 2f, this.characterOutline.width, this.characterOutline.height);
		return result;
	}

	/// <summary>
	/// Each region spans the outline's width and a quarter of its height, placed from its centre y.
	/// With a height of 80, the helmet covers y+20 to y+40, the chest y+5 to y+25 and the legs y-20
	/// to y; in the overlap from y+20 to y+25 the helmet wins because checkForItemGrab tests it
	/// first.
	/// </summary>
	public Rect helmetRect()
	{
		Rect result = new Rect(this.characterOutline.x - this.characterOutline.width / 2f, this.characterOutline.y + this.characterOutline.height / 4f, this.characterOutline.width, this.characterOutline.height / 4f);
		return result;
	}

	public Rect chestRect()
	{
		Rect result = new Rect(this.characterOutline.x - this.characterOutline.width / 2f, this.characterOutline.y - this.characterOutline.height / 8f + 15f, this.characterOutline.width, this.characterOutline.height / 4f);
		return result;
	}

	public Rect legsRect()
	{
		Rect result = new Rect(this.characterOutline.x - this.characterOutline.width / 2f, this.characterOutline.y - this.characterOutline.height / 4f, this.characterOutline.width, this.characterOutline.height / 4f);
		return result;
	}
}
