/*
 * Runs a ten-slot drag-and-drop inventory panel. Item objects live in a static list shared with
 * the static helpers and cleared whenever a panel is built, while slot points and their occupancy
 * belong to each instance. Update first handles the mouse (hover, grab, drag, split), then drains
 * a static queue of item names. grabbedIndex holds the grabbed item's list index, or 9999 for
 * none, and a grab ends only through the release and removal methods. checkAllSlots rebuilds
 * occupancy and the static full flag from where items actually sit.
 */
using UnityEngine;
using System.Collections.Generic;

public class HudInventory : HudElement
{
    private static List<CRInventoryItem> items;
    // for diag
    private static List<string> itemsToAdd;
    /// <summary>
    /// slotsTaken[i] is true when some item's bounding box covers slots[i].
    /// </summary>
    private bool[] slotsTaken;
    private Vector2[] slots;
    /// <summary>
    /// A value of 9999 means nothing is grabbed; any other value is an index into items.
    /// </summary>
    private int grabbedIndex = 9999;
    public static bool full;
    public bool healedPlayer;

    public HudInventory()
    {
        if (items == null)
        {
            items = new List<CRInventoryItem>();
        }
        else
        {
            // The existing list is reused, so a list returned earlier by getAllItems also ends up
            // empty.
            items.Clear();
        }
        
        this.elementImage = new FSprite("inventoryinventory");
        AddChild(this.elementImage);

        slotsTaken = new bool[10];
        slots = new Vector2[10];
        // This must come after elementImage is created, because slot points are measured from its
        // size.
        this.setSlotVecs();

        //Set Up the text
        FLabel tempField = new FLabel("emulogic", "inventory");
        tempField.scale = 0.5f;
        tempField.x = -this.elementImage.width / 2 + 40;
        tempField.y = this.elementImage.height / 2 - 8;
        this.AddChild(tempField);

    }

    public static List<CRInventoryItem> getAllItems()
    {
        return items;
    }

    /// <summary>
    /// This only queues the name; the item is built and placed during the next Update.
    /// </summary>
    public static void addItemStringToInventory(string str)
    {
        if (itemsToAdd == null)
        {
            itemsToAdd = new List<string>();
        }

        itemsToAdd.Add(str);
    }

	/// <summary>
	/// Merges item into a different stack under the mouse with the same saveName, skipping
	/// parentItem. The combined count must stay strictly below maxStack: with 3 in the stack, 2 in
	/// item and maxStack 5, 3+2 is not below 5, so nothing merges and this returns false.
	/// </summary>
	public bool checkForSameItemAndStack(CRInventoryItem item, CRInventoryItem parentItem)
	{
		if(item!=null)
		{
			for(int i=0;i<items.Count;i++)
			{
				if(
				items[i].boundingBox().Contains(items[i].container.GetLocalMousePosition())
				&&item!=items[i]&&parentItem!=items[i]
				&&item.saveName==items[i].saveName
				&&items[i].numberInStack+item.numberInStack<items[i].maxStack)
				{
					items[i].updateStacks(item.numberInStack);
					return true;
				}
			}
		}
		return false;
	}
	
	
	/// <summary>
	/// On a right-button release while a stack of two or more is grabbed, one new item with the
	/// same saveName is made at the mouse. It is either merged into another stack under the cursor
	/// or given a free slot under its bounds, and either success takes 1 from the grabbed stack.
	/// </summary>
	private void handleSplittingStacks()
	{
		if(this.grabbedIndex!=9999&&items[this.grabbedIndex].numberInStack>1)
		{
			
			CRInventoryItem split = MasterItemGenerator.GenerateInventoryItemByString(items[this.grabbedIndex].saveName);
			
			Vector2 temp = this.GetLocalMousePosition();
			split.x = temp.x;
			split.y = temp.y;
			// The new item is placed at the mouse first, so its bounding box is in position for
			// the stack and slot tests.
			addItemAsChild(split);
			
			bool works=false; 
			if(!checkForSameItemAndStack(split,items[this.grabbedIndex]))
			{
					Debug.Log("didn't find stack");
					if(!checkForAnewSpotToUse(split))
					{
						Debug.Log("ddin't find spot");
					}	
					else
					{
						// It is detached here because addItemToInventory re-adds it, snaps it
						// again and sets cargoPodIndex to 1.
						split.RemoveFromContainer();
						split.cargoPodIndex=999;
						snapItemToPos(split);
						works=true;
						Debug.Log("it works");
	
					}
			}
			else
			{
				// The merge already moved the count into the other stack, so this new item is only
				// detached.
				split.RemoveFromContainer();
				snapItemToPos(split);
				items[this.grabbedIndex].updateStacks(-1);
				Debug.Log("it works");
			
			}
			
			if(works)
			{
				items[this.grabbedIndex].updateStacks(-1);
				
				addItemToInventory(split,false,false);
				
			}
		}
	}
	 
    /// <summary>
    /// Slots form two rows of five, 36 apart across and 39 between rows. With a 200-by-100 image,
    /// slots[0] is at (-75, 13), slots[4] at (69, 13) and slots[9] at (69, -26).
    /// </summary>
    private void setSlotVecs()
    {
        for (int i = 0; i < 10; i++)
        {
            slotsTaken[i] = false;
        }

        slots[0] = new Vector2(-this.elementImage.width / 2 + 25, this.elementImage.height / 2 - 37);
        slots[1] = new Vector2(slots[0].x + 36, slots[0].y);
        slots[2] = new Vector2(slots[1].x + 36, slots[0].y);
        slots[3] = new Vector2(slots[2].x + 36, slots[0].y);
        slots[4] = new Vector2(slots[3].x + 36, slots[0].y);
        slots[5] = new Vector2(slots[0].x, slots[0].y - 39);
        slots[6] = new Vector2(slots[1].x, slots[5].y);
        slots[7] = new Vector2(slots[2].x, slots[5].y);
        slots[8] = new Vector2(slots[3].x, slots[5].y);
        slots[9] = new Vector2(slots[4].x, slots[5].y);

    }

    public void addItemAsChild(CRInventoryItem item)
    {
        this.AddChild(item);
		this.sortZ=5;
    }

    /// <summary>
    /// With canStack set, the item merges into a matching stack under the mouse if it can;
    /// otherwise the same call runs with canStack false. Nothing is added once 10 items are held.
    /// needsSlot takes the first free slot; without it, item.inventorySlot must already be set,
    /// because snapItemToPos reads it.
    /// </summary>
    public void addItemToInventory(CRInventoryItem item, bool needsSlot, bool canStack)
    {
        //if wwe are dealing with a single item with a collider.
        if(canStack)
        {
            if(checkForSameItemAndStack(item, item))
            {
                return;
            }
            else
            {
                addItemToInventory(item, needsSlot, false);
            }
        }
        //we are dealing with an essential container.
        else
        {
            if (items.Count < 10)
            {
                items.Add(item);
                if (needsSlot)
                {
                    this.findASpotforItem(item);
                }
                this.addItemAsChild(item);
                this.snapItemToPos(item);
                item.cargoPodIndex = 1;
            }

            this.checkAllSlots();
        }
    }
    

    /// <summary>
    /// A slot counts as taken when an item's bounding box contains its point. full is true when ten
    /// or more marks are counted and false otherwise.
    /// </summary>
    public void checkAllSlots()
    {
        for(int i=0;i<10;i++)
        {
            slotsTaken[i]=false;
        }
        
        int count =0;
        for(int i=0;i<items.Count;i++)
        {
            for(int j=0;j<10;j++)
            {
                if(items[i].boundingBox().Contains(slots[j]))
                {
                    slotsTaken[j]=true;
                    count++;
                    // Setting j to 10 ends the inner loop, so one item marks at most one slot.
                    j=10;
                }
            }
        }
		
        if(count>=10 && !HudInventory.full)
        {
            HudInventory.full = true; 
        }
        else if (count<10&&HudInventory.full )
        {
            HudInventory.full = false;
        }
        
    }
    
    /// <summary>
    /// The lowest free slot is marked at once, so repeated calls get different slots. When all
    /// slots are taken, inventorySlot is left unchanged.
    /// </summary>
    private void findASpotforItem(CRInventoryItem item)
    {
       
        for (int i = 0; i < 10; i++)
        {
            if (!slotsTaken[i])
            {
                item.inventorySlot = i;
                slotsTaken[i] = true;
                return;
            }

        }
        //something went wrong.
        
    }

    private void snapItemToPos(CRInventoryItem item)
    {
        item.x = slots[item.inventorySlot].x;
        item.y = slots[item.inventorySlot].y;
    }

    public void Update()
    {
        // The mouse is handled before the queue, so items queued this frame become grabbable only
        // on the next one.
        this.checkForMouseEvents();


        
        
        // handle diag.
        if(itemsToAdd != null && itemsToAdd.Count > 0)
        {
            // Each queued name adds 1 to the first matching stack that is below maxStack. Only when
            // none match is a new item placed.
            for (int i = 0; i < itemsToAdd.Count; i++)
            {
                CRInventoryItem temp = MasterItemGenerator.GenerateInventoryItemByString(itemsToAdd[i]);
                bool add = true;
                for (int j = 0; j < items.Count; j++)
                {
                    // Unlike checkForSameItemAndStack, this check ignores the mouse and only needs
                    // room for one more.
                    if(items[j].saveName == temp.saveName && items[j].numberInStack < items[j].maxStack)
                    {
                        items[j].updateStacks(1);
                        add = false;
                        break;
                    }
                }

                if(add)
                {
                    addItemToInventory(temp, true, true);
                }
            }
            itemsToAdd.Clear();
            checkAllSlots();
        }
        

    }

    /// <summary>
    /// Hover info and the grabber cursor appear only while nothing is grabbed.
    /// </summary>
    private void checkForMouseEvents()
    {
		Vector2 mousePos=this.GetLocalMousePosition();
		
		if(grabbedIndex == 9999)
		{
			foreach (CRInventoryItem temp in items){
				if(temp.boundingBox().Contains(mousePos)){
					HoverInfoManager.checkIfHovering(temp);
					MouseManager.grabberCursor();
					
					if(Input.GetMouseButtonUp(1))
					{
						TextAlertManager.newPlatINVstring(temp.detailString);
					}
				}
			}
		}


		if (Input.GetMouseButton(0) && this.grabbedIndex!=9999)
		{

			// The grabbed item was moved into the panel's container, so it tracks the mouse in
			// that container's coordinates.
			Vector2 temp = this.container.GetLocalMousePosition();
			items[grabbedIndex].x = temp.x;
			items[grabbedIndex].y = temp.y;

		}
		if(Input.GetMouseButtonUp(1))
		{
			this.handleSplittingStacks();
		
		}
		
		
		// A left press moves an item under the cursor from the panel into its container with sortZ
		// 11. If boxes overlap, the last item in the list becomes grabbedIndex.
		if(Input.GetMouseButtonDown(0))
		{
			for(int i=0;i<items.Count;i++)
			{
				if(items[i].boundingBox().Contains(mousePos))
				{
					//grab inventory item;
					items[i].RemoveFromContainer();
					this.container.AddChild(items[i]);
					items[i].sortZ=11;
					grabbedIndex=i;
					TextAlertManager.newPlatINVstring(items[i].detailString);
				}
			}
		}
		
		
        
    }
	
	/// <summary>
	/// When nothing is held, the 9999 sentinel fails the bounds test, so this returns null.
	/// </summary>
	public CRInventoryItem getGrabbedItem()
	{
		if(grabbedIndex<items.Count)
			return items[grabbedIndex];
		else
			return null;
	}
	
	public bool hasInventoryGrabbed()
	{
		bool temp = false;
		if(grabbedIndex!=9999)
			temp = true;
		
		return temp;
	}
	

	/// <summary>
	/// Finds the lowest free slot whose point, converted into the item's container space, lies
	/// inside the item's bounds, and stores it in item.inventorySlot. It does not mark that slot
	/// taken.
	/// </summary>
	public bool checkForAnewSpotToUse(CRInventoryItem item)
	{
		bool needsNewCargo=false;
		for (int i = 0; i < 10; i++)
		{
			Vector2 slotLoc = this.LocalToOther(slots[i],item.container);
			if(item.boundingBox().Contains(slotLoc)&&!slotsTaken[i])
			{
				needsNewCargo=true;
				item.inventorySlot = i;
				break;
			}

		}
		return needsNewCargo;
	}
	
	public void resetGrabbedIndex()
	{
		this.grabbedIndex=9999;
	}
	
	/// <summary>
	/// The grabbed item and its children leave the display, and the item leaves the list. Occupancy
	/// is not rechecked here.
	/// </summary>
	public void clearGrabbedItem()
	{
		if(this.grabbedIndex!=9999)
		{
			
			this.getGrabbedItem().RemoveAllChildren();
			this.getGrabbedItem().RemoveFromContainer();
			
			items.RemoveAt(grabbedIndex);
			
			grabbedIndex=9999;
		}
	}
	
	/// <summary>
	/// The grabbed item snaps back to its recorded slot, and the drag position is discarded. The
	/// grab ends even if nothing was held.
	/// </summary>
	public void mouseReleasedItemAndStillInInventory()
	{
		if(this.grabbedIndex!=9999)
		{
			//put the item back in the inventory;
			
					
			items[grabbedIndex].RemoveFromContainer();
			items[grabbedIndex].cargoPodIndex=1;
			addItemAsChild(items[grabbedIndex]);
			snapItemToPos(items[grabbedIndex]);
		}
		
		grabbedIndex=9999;
		
		this.checkAllSlots();
	}
	
	/// <summary>
	/// The item leaves only the list; it stays where it is on the display.
	/// </summary>
	public void removeGrabbedItemFromInventory(CRInventoryItem item)
	{
		items.Remove(item);
		
		checkAllSlots();
		grabbedIndex=9999;
		
	}
	
	public void removeItemFromInventory(CRInventoryItem item)
	{
		item.RemoveFromContainer();
		items.Remove(item);
		checkAllSlots();
	}
	
	/// <summary>
	/// Being static, this cannot update slotsTaken, so occupancy and full stay as they were until
	/// the next checkAllSlots.
	/// </summary>
	public static void removeItemFromInventorySTATIC(CRInventoryItem item)
	{
		item.RemoveFromContainer();
        item.RemoveAllChildren();
		items.Remove(item);
	}
}
