/*
 * Fleet cargo strip that shows up to four items of items starting at currentIndex, with arrows
 * that scroll by one while not on a planet. checkForMouseEvents handles hover info, right-click
 * details and left-button grabbing: a grabbed item moves into the parent container, follows the
 * mouse, and grabbedIndex records it, 9999 meaning none. Public methods report the grab and end it
 * by resetting the index, by marking it released, or by deleting it through clearGrabbedItem.
 * update needs both items and container set.
 */
using UnityEngine;
using System.Collections.Generic;

public class CUIinv : CRobject 
{
	/// <summary>
	/// First list position shown; the arrows keep it within 0 to Count-1.
	/// </summary>
	public int currentIndex;

	public List<CRInventoryItem> items;
	private int grabbedIndex = 9999;

	/// <summary>
	/// The four shown positions, 36 units apart in one row.
	/// </summary>
	private Vector2 pos1;
	private Vector2 pos2;
	private Vector2 pos3;
	private Vector2 pos4;
	public bool swapped;

	public CUIinv()
	{
		setSprite("crewui_items");

		FLabel title = new FLabel("emulogic", "Fleet Cargo");
		title.scale = .5f;
		title.alignment = FLabelAlignment.Left;
		title.y = height/2-8;
		title.x = -width/2+19;
		AddChild(title);

		FButton left = new FButton("crewui_eleftbtnUP", "crewui_eleftbtnDOWN");
		FButton right = new FButton("crewui_erightbtnUP", "crewui_erightbtnDOWN");
		left.x = -width/2+left.sprite.width/2+3;
		right.x = width/2-right.sprite.width/2-3;
		AddChild(left);
		AddChild(right);
		left.y = -height/2+10;
		right.y = left.y;
		left.SignalRelease += HandleSignalReleaseLeft;
		right.SignalRelease += HandleSignalReleaseRight;

		pos1 = new Vector2(-width/2+37, -8);
		pos2 = new Vector2(pos1.x+36, pos1.y);
		pos3 = new Vector2(pos2.x+36, pos1.y);
		pos4 = new Vector2(pos3.x+36, pos1.y);
	}

	void HandleSignalReleaseRight (FButton button)
	{
			if(!CrewmenManager.onPlanet)
			{
				if(items != null && items.Count > 0)
				{
					// Stops at Count-1, so the last item can end up as the only one shown.
					if(currentIndex < items.Count-1)
					{
						currentIndex++;
						updateList();
					}
				}
			}

	}

	void HandleSignalReleaseLeft (FButton button)
	{
		if(!CrewmenManager.onPlanet)
		{
			if(items != null && items.Count > 0)
			{
				if(currentIndex > 0)
				{
					currentIndex--;
					updateList();
				}
			}
		}
	}
	/// <summary>
	/// A stack is merged in one of two ways. When item and parentItem are the same object, any
	/// other item with the same saveName below its maxStack takes item's count. Otherwise an item
	/// under the mouse that differs from both takes it only if the combined count stays below
	/// maxStack. Returns true on the first merge; the passed item is not removed here.
	/// </summary>
	public bool checkForSameItemAndStack(CRInventoryItem item, CRInventoryItem parentItem)
	{
		if(item != null)
		{
			for(int i = 0; i < items.Count; i++)
			{
				if(item == parentItem)
				{
					if(parentItem != items[i])
					{
						if(item != items[i])
						{
							if(items[i].saveName == item.saveName)
							{
								if(items[i].numberInStack < items[i].maxStack)
								{
									items[i].updateStacks(item.numberInStack);
									return true;
								}
							}
						}
					}
				}
				if(items[i].container != null)
				{
					if(items[i].boundingBox().Contains(items[i].container.GetLocalMousePosition()))
					{
						if(item != items[i])
						{
							if(parentItem != items[i])
							{
								if(item.saveName == items[i].saveName)
								{
									if(items[i].numberInStack+item.numberInStack < items[i].maxStack)
									{
										items[i].updateStacks(item.numberInStack);
										return true;
									}
								}
							}
						}
					}
				}
			}
		}
		return false;
	}
	public void update()
	{
		checkForMouseEvents();
	}

	/// <summary>
	/// Re-adds every item, hides those before currentIndex and after the fourth shown, and places
	/// the shown ones. With 7 items and currentIndex 2, items 2 to 5 go to pos1 to pos4 and 0, 1
	/// and 6 are hidden.
	/// </summary>
	public void updateList()
	{
		if(items != null)
		{
			int displayedInventory = 0;
			for(int i = 0; i < items.Count; i++)
			{
				items[i].isVisible = true;
				items[i].RemoveFromContainer();
				AddChild(items[i]);

				if(i < currentIndex || displayedInventory >= 4)
				{
					items[i].isVisible = false;
				}
				if(i >= currentIndex && displayedInventory < 4)
				{
					displayedInventory++;
					items[i].isVisible = true;
					if(displayedInventory == 1)
					{
						items[i].x = pos1.x;
						items[i].y = pos1.y;
					}
					else if(displayedInventory == 2)
					{
						items[i].x = pos2.x;
						items[i].y = pos2.y;
					}
					else if(displayedInventory == 3)
					{
						items[i].x = pos3.x;
						items[i].y = pos3.y;
					}
					else if(displayedInventory == 4)
					{
						items[i].x = pos4.x;
						items[i].y = pos4.y;
					}
				}
			}
		}
	}

	private void checkForMouseEvents()
	{
		Vector2 mse = GetLocalMousePosition();

		if(Input.GetMouseButton(0))
		{
			if(grabbedIndex != 9999)
			{
				// The grabbed item now lives in the parent container, so it follows the mouse in
				// that container's coordinates.
				Vector2 screenPos = container.GetLocalMousePosition();
				items[grabbedIndex].x = screenPos.x;
				items[grabbedIndex].y = screenPos.y;
			}
		}

		// Hover info and right-click details run only while nothing is grabbed.
		if(grabbedIndex == 9999)
		{
			foreach(CRInventoryItem cri in items)
			{
				Vector2 m =GetLocalMousePosition();
				if(cri.boundingBox().Contains(m))
				{
					HoverInfoManager.checkIfHovering(cri);
					MouseManager.grabberCursor();
					if(Input.GetMouseButtonUp(1))
					{
						List<string> newFile = new List<string>();
						newFile.Add(cri.itemName);
						newFile.Add(cri.detailString);
						TextAlertManager.NewFileString(newFile);
					}
				}
			}
		}

		if(Input.GetMouseButtonUp(1) && grabbedIndex == 9999)
		{
			for(int i = 0; i < items.Count; i++)
			{
				if(items[i].boundingBox().Contains(GetLocalMousePosition()))
				{
				//update the file manager for this item
					List<string>	newFile = new List<string>();
					newFile.Add(items[i].itemName);
					newFile.Add(items[i].detailString);
					TextAlertManager.NewFileString(newFile);
						
				}
			}
		}

		// A new press first deletes any item still grabbed, then grabs the first visible item
		// under the mouse, draws it at sortZ 11 and sends its details.
		if(Input.GetMouseButtonDown(0))
		{	
			//If the player already grabbed an item drop it without soft deleting it to avoid confusion
			clearGrabbedItem();
		

			for(int i = 0; i < items.Count; i++)
			{
				if(items[i].boundingBox().Contains(mse) && items[i].isVisible == true)
				{
					//tell the item we grabbed it
					items[i].RemoveFromContainer();
					items[i].x = container.GetLocalMousePosition().x;
					items[i].y = container.GetLocalMousePosition().y;
					//Add the item to the inventory display
					container.AddChild(items[i]);
					items[i].sortZ = 11;
					//tell the ShipBridgeUI that we successfully clicked an item through this index
					grabbedIndex = i;

					//now just update the file manager its the most simple i wish i could have solved it in a better way
					//but this should work still....

					List<string>	newFile = new List<string>();
					newFile.Add(items[i].itemName);
					newFile.Add(items[i].detailString);
					TextAlertManager.NewFileString(newFile);

					break;
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			if(grabbedIndex == 9999)
			{
				for(int i = 0; i < items.Count; i++)
				{
					if(items[i].boundingBox().Contains(GetLocalMousePosition()))
					{
						List<string> newFile = new List<string>();
						newFile.Add(items[i].itemName);
						newFile.Add(items[i].detailString);
						TextAlertManager.NewFileString(newFile);
					}
				}
			}
		}
	}

	/// <summary>
	/// Null when grabbedIndex is the 9999 marker or otherwise past the end of the list.
	/// </summary>
	public CRInventoryItem getGrabbedItem()
	{
		CRInventoryItem currentItem = null;
		if(items != null)
		{
			if(items.Count > grabbedIndex)
			{
				currentItem = items[grabbedIndex];
			}
		}
		return currentItem;
	}
	public bool hasInventoryGrabbed()
	{
		bool hasGrabbedItem = false;
		if(grabbedIndex != 9999)
			hasGrabbedItem = true;
		return hasGrabbedItem;
	}

	/// <summary>
	/// True when the mouse is over this panel and IUI reports the inventory not full.
	/// </summary>
	public bool checkForAnewSpotToUse(CRInventoryItem item)
	{
		if(boundingBox().Contains(container.GetLocalMousePosition()))
		{
			if(!IUI.isInventoryFull())
			{
				return true;
			}
		}
		return false;
	}
	public void resetGrabbedIndex()
	{
		grabbedIndex = 9999;
	}
	/// <summary>
	/// Removes the grabbed item from the list and the display; later items shift down one index.
	/// </summary>
	public void clearGrabbedItem()
	{
		//If the player already grabbed an item drop it without soft deleting it to avoid confusion
		if(grabbedIndex != 9999)
		{
			getGrabbedItem().RemoveAllChildren();
			getGrabbedItem().RemoveFromContainer();
			items.RemoveAt(grabbedIndex);
			grabbedIndex = 9999;
		}
	}
	/// <summary>
	/// Needs a grabbed item; shows it again, clears the marker and raises swapped.
	/// </summary>
	public void mouseReleasedItemAndStillInInventory()
	{
		getGrabbedItem().isVisible = true;
		grabbedIndex = 9999;
		swapped = true;
	}

}
