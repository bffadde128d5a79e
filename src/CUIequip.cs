/*
 * Shows one item per body slot (legs, chest, head) and lets arrow buttons cycle through the items
 * of that slot, held in three static lists that every instance shares. The static
 * addItemToInventory files an item by its flags and stamps inventorySlot 0, 1 or 2, which later
 * methods use to find its list and screen spot again. The arrow handlers only move a selected
 * index; update calls handleToggles, which wraps that index, detaches the old item and attaches
 * the new one. The value 99 marks a slot with nothing shown; checkItemForClick, updateIndex and
 * ResetASlotsIndex hand items out and reset these indices.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CUIequip : CRobject
{
	/// <summary>
	/// Only element 0 is read, by removedAnItemThatWasEquipped, which clears the list afterwards.
	/// </summary>
	public List<CRInventoryItem> itemToEquip = new List<CRInventoryItem>();
	private FButton plBTN;
	private FButton prBTN;
	
	private FButton clBTN;
	private FButton crBTN;

	private FButton hlBTN;
	private FButton hrBTN;

	/// <summary>
	/// Local positions of each slot's shown item; chest sits 41 units above pants and helmet 41
	/// above chest.
	/// </summary>
	private Vector2 pantsSpot;
	private Vector2 chestSpot;
	private Vector2 helmetSpot;

	/// <summary>
	/// Index asked for by the arrows; it can be one past either end until handleToggles wraps it.
	/// </summary>
	private int selectedPantsIndex;
	private int selectedChestIndex;
	private int selectedHelmetIndex;

	/// <summary>
	/// Index actually shown; 99 means nothing shown, so it differs from the selected index of 0 and
	/// the first handleToggles pass shows item 0.
	/// </summary>
	private int currentPantsIndex = 99;
	private int currentChestIndex = 99;
	private int currentHelmetIndex = 99;
	/// <summary>
	/// Static, so the lists outlive an instance, but the constructor clears all three, so each new
	/// panel starts empty.
	/// </summary>
	private static List<CRInventoryItem> pants = new List<CRInventoryItem>();
	private static List<CRInventoryItem> chestpeice = new List<CRInventoryItem>();
	private static List<CRInventoryItem> helmet = new List<CRInventoryItem>();
	
	/// <summary>
	/// Set when an equipped item was taken out; update uses it to stop its hover loop early and
	/// resets it.
	/// </summary>
	private bool removedItem;

	public CUIequip()
	{
		setSprite("crewui_items");
		pants.Clear();
		chestpeice.Clear();
		helmet.Clear();

		// A quarter of the sprite width right of centre and 19 units above the bottom edge.
		pantsSpot = new Vector2(width/4-1.5f, -height/2+19);

		chestSpot = new Vector2(pantsSpot.x,pantsSpot.y+41);
		helmetSpot = new Vector2(pantsSpot.x, chestSpot.y+41);

		#region Pants Btns
		// Each arrow pair sits 24 units left and right of its slot spot and 9 units below it.
		plBTN = new FButton("crewui_eleftbtnUP", "crewui_eleftbtnDOWN");
		prBTN = new FButton("crewui_erightbtnUP", "crewui_erightbtnDOWN");

		plBTN.x = pantsSpot.x-24;
		prBTN.x = pantsSpot.x+24;
		plBTN.y = pantsSpot.y-9;
		prBTN.y = pantsSpot.y-9;

		AddChild(plBTN);
		AddChild(prBTN);
		#endregion

		#region Chest Btns
		clBTN = new FButton("crewui_eleftbtnUP","crewui_eleftbtnDOWN");
		crBTN = new FButton("crewui_erightbtnUP","crewui_erightbtnDOWN");

		clBTN.x = chestSpot.x-24;
		crBTN.x = chestSpot.x+24;
		clBTN.y = chestSpot.y-9;
		crBTN.y = chestSpot.y-9;

		AddChild(clBTN);
		AddChild(crBTN);
		#endregion

		#region Head Btns
		hlBTN = new FButton("crewui_eleftbtnUP","crewui_eleftbtnDOWN");
		hrBTN = new FButton("crewui_erightbtnUP","crewui_erightbtnDOWN");

		hlBTN.x = helmetSpot.x-24;
		hrBTN.x = helmetSpot.x+24;
		hlBTN.y = helmetSpot.y-9;
		hrBTN.y = helmetSpot.y-9;

		AddChild(hlBTN);
		AddChild(hrBTN);
		#endregion

		plBTN.SignalRelease += HandlePLSignalRelease;
		prBTN.SignalRelease += HandlePRSignalRelease;

		hlBTN.SignalRelease += HandleHLSignalRelease;
		hrBTN.SignalRelease += HandleHRSignalRelease;

		crBTN.SignalRelease += HandleCRSignalRelease;
		clBTN.SignalRelease += HandleCLSignalRelease;

		#region Labels
		// Labels go 66 units left of the item column, each 41 units apart to match the slot
		// spacing.
		FLabel head = new FLabel("emulogic","Head");
		head.scale = .5f;
		head.x = helmetSpot.x-66;
		head.y = helmetSpot.y+13;
		AddChild(head);

		FLabel chest = new FLabel("emulogic","Chest");
		chest.scale = .5f;
		chest.x = head.x;
		chest.y = head.y-41;
		AddChild(chest);
		

		FLabel legs = new FLabel("emulogic","Legs");
		legs.scale = .5f;
		legs.x = head.x;
		legs.y = chest.y-41;
		AddChild(legs);

		#endregion

	}


	/// <summary>
	/// Returns a new list in helmet, pants, chest order, so changing it leaves the static lists as
	/// they are; the items themselves are shared.
	/// </summary>
	public static List<CRInventoryItem> getAllItems()
	{
		List<CRInventoryItem> all = new List<CRInventoryItem>();
		foreach(CRInventoryItem i in helmet)
		{
			all.Add(i);
		}
		foreach(CRInventoryItem i in pants)
		{
			all.Add(i);
		}
		foreach(CRInventoryItem i in chestpeice)
		{
			all.Add(i);
		}
		return all;
	}

	/// <summary>
	/// Needs at least one entry in itemToEquip. Drops the item from its static list by
	/// inventorySlot, detaches it, and resets that slot to selected 0 and current 99 so the next
	/// handleToggles shows the first remaining item.
	/// </summary>
	public void removedAnItemThatWasEquipped()
	{
		removeItemFromInventory(itemToEquip[0]);
		itemToEquip[0].RemoveAllChildren();
		itemToEquip[0].RemoveFromContainer();
		ResetASlotsIndex(itemToEquip[0].inventorySlot);
		itemToEquip.Clear();
		removedItem = true;
	}

	public static void addItemToInventory(CRInventoryItem item)
	{
		// Chest is tested first, so an item with several flags goes to the chest list; an item
		// with none is not stored and keeps its inventorySlot.
		if(item.isChestPeice)
		{
			chestpeice.Add(item);
			item.inventorySlot = 1;
		}
		else if(item.isHeadPeice)
		{
			helmet.Add(item);
			item.inventorySlot = 2;
		}
		else if(item.isLeggings)
		{
			pants.Add(item);
			item.inventorySlot = 0;
		}
	}

	private void HandleCLSignalRelease(FButton button)
	{
		// Presses are ignored while paused; no range check here, because handleToggles wraps the
		// index.
		if(!PauseManager.pause)
		selectedChestIndex--;
	}

	private void HandleCRSignalRelease(FButton button)
	{
		if(!PauseManager.pause)
		selectedChestIndex++;
	}

	private void HandleHRSignalRelease(FButton button)
	{
		if(!PauseManager.pause)
		selectedHelmetIndex++;
	}

	private void HandleHLSignalRelease(FButton button)
	{
		if(!PauseManager.pause)
		selectedHelmetIndex--;
	}

	private void HandlePRSignalRelease(FButton button)
	{
		if(!PauseManager.pause)
		selectedPantsIndex++;
	}

	private void HandlePLSignalRelease(FButton button)
	{
		if(!PauseManager.pause)
		selectedPantsIndex--;
	}

	/// <summary>
	/// Collects the shown items still attached to a container, then runs the hover check and sets
	/// the grabber cursor for any under the mouse.
	/// </summary>
	public void update()
	{
		handleToggles();
		List<CRInventoryItem> currentSlots = new List<CRInventoryItem>();
		if(pants.Count > 0 && pants[currentPantsIndex] != null)
		{
			if(pants[currentPantsIndex].container != null)
			{
				currentSlots.Add(pants[currentPantsIndex]);
			}
		}
		if(chestpeice.Count > 0 && chestpeice[currentChestIndex] != null)
		{
			if(chestpeice[currentChestIndex].container != null)
			{
				currentSlots.Add(chestpeice[currentChestIndex]);
			}
		}
		if(helmet.Count > 0 && helmet[currentHelmetIndex] != null)
		{
			if(helmet[currentHelmetIndex].container != null)
			{
				currentSlots.Add(helmet[currentHelmetIndex]);
			}
		}

	
		foreach(CRInventoryItem cri in currentSlots)
		{
			HoverInfoManager.checkIfHovering(cri);
			if(cri.boundingBox().Contains(GetLocalMousePosition()))
			{
				MouseManager.grabberCursor();
			}

			if(removedItem)
			{
				removedItem = false;
				break;
			}
				
		}


	

	}

	private void handleRightClicks()
	{
		Vector2 mse = GetLocalMousePosition();
	}

	/// <summary>
	/// Each slot block runs only when selected differs from current and its list is not empty. With
	/// 3 pants and current 2, a right press gives 3, past the end, so both become 0; a left press
	/// from 0 gives -1, so both become 2.
	/// </summary>
	private void handleToggles()
	{
		if(selectedPantsIndex != currentPantsIndex && pants.Count > 0)
		{
			int oldIndex = currentPantsIndex;
			if(selectedPantsIndex < 0)
			{
				selectedPantsIndex = pants.Count-1;
				currentPantsIndex = pants.Count-1;
			}
			else if(selectedPantsIndex > pants.Count-1)
			{
				selectedPantsIndex = 0;
				currentPantsIndex = 0;
			}
			else
			{
				currentPantsIndex = selectedPantsIndex;
			}

			// The old index is detached only if it was a real index still inside a list that may
			// have shrunk.
			if(oldIndex != 99 && pants.Count > 0)
			{
				if(oldIndex >= 0 && oldIndex <= (pants.Count-1))
				{
					pants[oldIndex].RemoveFromContainer();
				}
			}

			pants[selectedPantsIndex].x = pantsSpot.x;
			pants[selectedPantsIndex].y = pantsSpot.y;
			AddChild(pants[selectedPantsIndex]);
		}

		if(selectedChestIndex != currentChestIndex && chestpeice.Count > 0)
		{
			int oldIndex = currentChestIndex;
			if(selectedChestIndex < 0)
			{
				selectedChestIndex = chestpeice.Count-1;
				currentChestIndex = chestpeice.Count-1;
			}
			else if(selectedChestIndex > chestpeice.Count-1)
			{
				selectedChestIndex = 0;
				currentChestIndex = 0;
			}
			else
			{
				currentChestIndex = selectedChestIndex;
			}

			if(oldIndex != 99 && chestpeice.Count > 0)
			{
				if(oldIndex >= 0 && oldIndex <= (chestpeice.Count-1))
				{
				chestpeice[oldIndex].RemoveFromContainer();
				}
			}

			chestpeice[selectedChestIndex].x = chestSpot.x;
			chestpeice[selectedChestIndex].y = chestSpot.y;
			AddChild(chestpeice[selectedChestIndex]);
		}

		if(selectedHelmetIndex != currentHelmetIndex && helmet.Count > 0)
		{
			int oldIndex = currentHelmetIndex;
			if(selectedHelmetIndex < 0)
			{
				selectedHelmetIndex = helmet.Count-1;
				currentHelmetIndex = helmet.Count-1;
			}
			else if(selectedHelmetIndex > helmet.Count-1)
			{
				selectedHelmetIndex = 0;
				currentHelmetIndex = 0;
			}
			else
			{
				currentHelmetIndex = selectedHelmetIndex;
			}

			if(oldIndex != 99 && helmet.Count > 0)
			{
				if(oldIndex >= 0 && oldIndex <= (helmet.Count-1))
				{
					helmet[oldIndex].RemoveFromContainer();
				}
			}

			helmet[selectedHelmetIndex].x = helmetSpot.x;
			helmet[selectedHelmetIndex].y = helmetSpot.y;
			AddChild(helmet[selectedHelmetIndex]);
		}
	}

	/// <summary>
	/// Re-adds the item and places it at its slot's spot; a slot outside 0 to 2 keeps the item's
	/// present coordinates.
	/// </summary>
	public void snapItemBackToInventory(CRInventoryItem item)
	{
		AddChild(item);
		if(item.inventorySlot == 0)
		{
			item.x = pantsSpot.x;
			item.y = pantsSpot.y;
		}
		else if(item.inventorySlot == 1)
		{
			item.x = chestSpot.x;
			item.y = chestSpot.y;
		}
		else if(item.inventorySlot == 2)
		{
			item.x = helmetSpot.x;
			item.y = helmetSpot.y;
		}

	}

	/// <summary>
	/// Tests head, then chest, then legs; the first shown item under the mouse is detached, tagged
	/// with its slot and cargoPodIndex 1, and returned. It stays in its static list and the indices
	/// stay unchanged; null when none is hit.
	/// </summary>
	public CRInventoryItem checkItemForClick()
	{
		Vector2 m = GetLocalMousePosition();
		if(currentHelmetIndex != 99 && helmet.Count > 0)
		{
			if(helmet[currentHelmetIndex].boundingBox().Contains(m))
			{
				helmet[currentHelmetIndex].RemoveFromContainer();
			    helmet[currentHelmetIndex].inventorySlot = 2;
				helmet[currentHelmetIndex].cargoPodIndex = 1;
				return helmet[currentHelmetIndex];
			}
		}

		if(currentChestIndex != 99 && chestpeice.Count > 0)
		{
			if(chestpeice[currentChestIndex].boundingBox().Contains(m))
			{
				chestpeice[currentChestIndex].RemoveFromContainer();
				chestpeice[currentChestIndex].inventorySlot = 1;
				chestpeice[currentChestIndex].cargoPodIndex = 1;
				return chestpeice[currentChestIndex];
			}
		}


		if(currentPantsIndex != 99 && pants.Count > 0)
		{

			if(pants[currentPantsIndex].boundingBox().Contains(m))
			{
				pants[currentPantsIndex].RemoveFromContainer();
				pants[currentPantsIndex].inventorySlot = 0;
				pants[currentPantsIndex].cargoPodIndex = 1;
				return pants[currentPantsIndex];
			}

		}
		return null;
	}

	/// <summary>
	/// Selected 0 against current 99 makes the next handleToggles show item 0 again if the list has
	/// any.
	/// </summary>
	public void ResetASlotsIndex(int slotd)
	{
		if(slotd == 0)
		{
			selectedPantsIndex = 0;
			currentPantsIndex =99;
		}
		else if(slotd == 1)
		{
			selectedChestIndex = 0;
			currentChestIndex = 99;
		}
		else if(slotd == 2)
		{
			selectedHelmetIndex = 0;
			currentHelmetIndex = 99;
		}
	}

	/// <summary>
	/// Detaches the slot's shown item and points the selected index at the given item, so the next
	/// handleToggles shows it. If the item is not in the list, IndexOf gives -1, which
	/// handleToggles wraps to the last item.
	/// </summary>
	public void updateIndex(CRInventoryItem item)
	{
		if(item.inventorySlot == 0)
		{
			if(currentPantsIndex != 99)
				RemoveChild(pants[currentPantsIndex]);
			currentPantsIndex = 99;
			selectedPantsIndex = pants.IndexOf(item);
		}
		else if(item.inventorySlot == 1)
		{
			if(currentChestIndex != 99)
				RemoveChild(chestpeice[currentChestIndex]);
			currentChestIndex = 99;
			selectedChestIndex = chestpeice.IndexOf(item);
		}
		else if(item.inventorySlot == 2)
		{
			if(currentHelmetIndex != 99)
				RemoveChild(helmet[currentHelmetIndex]);
			currentHelmetIndex = 99;
			selectedHelmetIndex = helmet.IndexOf(item);
		}
	}

	/// <summary>
	/// Picks the list by inventorySlot, not by the item's flags; a slot outside 0 to 2 removes
	/// nothing, and no index is changed.
	/// </summary>
	public static void removeItemFromInventory(CRInventoryItem item)
	{
		if(item.inventorySlot == 0)
		{
			pants.Remove(item);
		}
		else if(item.inventorySlot == 1)
		{
			chestpeice.Remove(item);
		}
		else if(item.inventorySlot == 2)
		{
			helmet.Remove(item);
		}
	}
	
}
