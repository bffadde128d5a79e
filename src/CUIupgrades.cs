/*
 * Augments panel that lists a crewman's upgrades as inventory items in a row. DisplayTraits
 * discards the old items and builds one per upgrade from its inventoryString; a null result stays
 * in the list, keeping positions aligned, but is not shown. Update runs hover checks while the
 * mouse is over the panel. On a press, CheckForItemTake only shows a message and always returns
 * null, so MouseEvents never assigns grabbedItem.
 */
using UnityEngine;
using System.Collections.Generic;
public class CUIupgrades : CRobject
{
	public List<CRInventoryItem> upgrades;
	public CRInventoryItem grabbedItem;

	public CUIupgrades()
	{
		setSprite("crewui_upgrades");
		FLabel title = new FLabel("emulogic","Augments");
		title.scale = .5f;
		title.x = -28;
		title.y = height/2-12;
		AddChild(title);
	}
	public void DisplayTraits(List<CrewmanUpgrade> CU)
	{
		if(upgrades != null)
		{
			foreach(CRInventoryItem cri in upgrades)
			{
				if(cri == null) continue;
				cri.RemoveAllChildren();
				cri.RemoveFromContainer();
			}
			upgrades.Clear();
		}
		upgrades = new List<CRInventoryItem>();
		float start = -width/2+41.5f;
		for(int i = 0; i < CU.Count; i++)
		{
			
			CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(CU[i].inventoryString);
			upgrades.Add(item);
			if(item != null)
			{
				// Items are spaced by their width plus 10; with width 20, item 1 sits 30 units
				// right of item 0.
				item.x = start+i*(10+item.width);
				item.y = -9;
				AddChild(item);
			}
		}
	}
	public void Update()
	{
		MouseEvents();
		if(container != null)
		{
			if(upgrades != null && upgrades.Count > 0)
			{
				if(boundingBox().Contains(container.GetLocalMousePosition()))
				{
					for(int i = 0; i < upgrades.Count; i++)
					{
						HoverInfoManager.checkIfHovering(upgrades[i]);
					}
				}
			}
		}
	}
	public void MouseEvents()
	{
		if(Input.GetMouseButtonDown(0))
		{
			CRInventoryItem newItem = CheckForItemTake();
			if(newItem != null)
			{
				grabbedItem = newItem;
			}
		}
	}
	public CRInventoryItem CheckForItemTake()
	{
		for(int i = 0; i < upgrades.Count; i++)
		{
			if(upgrades[i] != null && upgrades[i].boundingBox().Contains(upgrades[i].container.GetLocalMousePosition()))
			{
				TextAlertManager.newTraitAlert("You can't remove upgrades");
			}
		}
		return null;
	}
}
