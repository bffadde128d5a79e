/*
 * Runs the planet inventory panel that slides up from below the screen. It lays out a crew file,
 * an upgrades strip, the cargo grid, a details pane, a misc bar holding the jettison button, and a
 * back button, then drives them each frame from update. When the mouse is released,
 * handleItemMenuSwap routes a dragged item through jettisoning, stacking, equipping from cargo, or
 * moving it off a crewman's status. Augment installs and jettisons hold the panel behind a yes/no
 * prompt, and handleYesNoPrompt applies the answer on a later frame. The static
 * currentVisibleIndex picks the crewman that displayCharacter shows, and
 * pleaseMinimize/pleaseMaximize requests animate the slide over several frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PUIinventory : CRobject{
    
    /// <summary>
    /// isMinimized is the resting state. pleaseMinimize and pleaseMaximize are requests that stay
    /// set until the slide in minimizeDown or maximizeUp finishes, or until update finds the panel
    /// already in that state.
    /// </summary>
    public bool isMinimized;
    public bool pleaseMinimize;
    public bool pleaseMaximize;

    private PUIMisc misc;

    private CrewFile file;

    private CUIupgrades upgrades;

    private PUIcargo cargo;

    private PUIdetails details;

    /// <summary>
    /// yesnoprompt marks a pending augment confirmation and pleaseJettison a pending throw-out
    /// confirmation; either one makes update hand the whole frame to handleYesNoPrompt.
    /// istransfering makes the slide sound play only on the first frame of a move.
    /// </summary>
    private bool yesnoprompt, istransfering;

    private bool pleaseJettison;

    public float transferspeed = 15;

    public PUIinventory()
    {
        // Clears the shared back-button flag so that a press left over from elsewhere does not
        // minimize the panel the first time it is open.
        BackButton.goToMain = false;
        currentVisibleIndex = 0;
        setSprite("inventorybg");
        
        file = new CrewFile();
        file.x = file.width/2 + 3;
        file.y = file.height/2- 55;
        AddChild(file);

        upgrades = new CUIupgrades();
        // Places the upgrades strip directly below the crew file with a 4-unit gap, sharing its x.
        upgrades.y = file.y - file.height /2 - upgrades.height/2 - 4f;
        upgrades.x = file.x;
        AddChild(upgrades);

        cargo = new PUIcargo();
        cargo.y = -(cargo.height/2) -19-12;
        cargo.x = -cargo.width/2 +1;
        AddChild(cargo);
        
        isMinimized = true;

        details = new PUIdetails();
        details.y = (details.height/2) + 20;
        details.x = -(details.width/2)-4;
        AddChild(details);

        misc = new PUIMisc();
        misc.x = cargo.x;
        // Stacks the misc bar on top of the cargo grid, edge to edge.
        misc.y = cargo.y + cargo.height/2 + misc.height/2;
        AddChild(misc);

        BackButton back = new BackButton();
        back.y = -(height/2)+back.height/2;
        back.y += 1;
        back.x = width/2 + back.width/2;
        AddChild(back);
    }

    /// <summary>
    /// Static, so every instance shares it; the constructor resets it to 0.
    /// </summary>
    public static int currentVisibleIndex = 0;

    public bool IsTyping(){
        return file.IsTyping();
    }

    /// <summary>
    /// Wraps an out-of-range index, then scans for the nearest crewman whose current ship index is
    /// 0. It steps upward (the goingLeft branch) when moving forward or wrapping past the end, and
    /// downward otherwise; count rises only on a wrap and is forced to 1000 to stop on a match.
    /// Example with three crewmen, currentVisibleIndex 0 and index 1, where crewman 1 is on ship 2
    /// and crewman 2 on ship 0: goingLeft is true, index 1 fails, index becomes 2, and the next
    /// pass stops there.
    /// </summary>
    public void displayCharacter(int index){
    	bool goingLeft = false;
	    if (index < 0)
	    {
	        index = CrewmenManager.getAllCrewmen().Count - 1;
	    }
	    else if (index >= CrewmenManager.getAllCrewmen().Count)
	    {
	        index = 0;
	        goingLeft = true;
	    }
	    else if (index > currentVisibleIndex)
	    {
	        goingLeft = true;
	    }
	    // If no crewman matches, the scan ends after 100 wraps and index stays wherever it
	    // stopped.
	    int count = 0;
	    while (count < 100)
	    {

	        if (CrewmenManager.getCrewmanByIndex(index) != null && CrewmenManager.getCrewmanByIndex(index).getCurrentShipIndex() == 0)
	        {
	            count = (1 + 999);
	        }
	        else if (goingLeft)
	        {
	            if (index >= CrewmenManager.getAllCrewmen().Count)
	            {
	                index = 0;
	                count++;
	            }
	            else
	            {
	                if (CrewmenManager.getCrewmanByIndex(index).getCurrentShipIndex() == 0)
	                {
	                    count = (1 + 999);
	                }
	                else
	                {
	                    index++;
	                }
	            }
	        }
	        else if (index < 0)
	        {
	            index = CrewmenManager.getAllCrewmen().Count - 1;
	            count++;
	        }
	        else if (index <= CrewmenManager.getAllCrewmen().Count - 1 && index > 0 && CrewmenManager.getCrewmanByIndex(index).getCurrentShipIndex() == 0)
	        {
	            count = (1 + 999);
	        }
	        else
	        {
	            index--;
	        }
	    }
	    currentVisibleIndex = index;
	    // The crew file and upgrades strip are rebuilt rather than updated: each old object is
	    // detached and a fresh one is added at the saved position.
	    Vector2 v = file.GetPosition();
	    file.RemoveAllChildren();
	    file.RemoveFromContainer();
	    file = new CrewFile();
	    file.displayy(CrewmenManager.getCrewmanByIndex(index));
	    file.x = v.x;
	    file.y = v.y;
	    AddChild(file);
	    Vector2 v2 = upgrades.position();
	    upgrades.RemoveAllChildren();
	    upgrades.RemoveFromContainer();
	    upgrades = new CUIupgrades();
	    upgrades.x = v2.x;
	    upgrades.y = v2.y;
	    AddChild(upgrades);
	    upgrades.DisplayTraits(CrewmenManager.getCrewmanByIndex(index).GetAllUpgrades());
	    // Keeps file.currentIndex equal to currentVisibleIndex, so the mismatch test at the end of
	    // update does not call this method again.
	    file.currentIndex = index;
    }

    public void addItemToInventory(CRInventoryItem item){
    	cargo.addItemToInventory(item, true, true);
    }

    /// <summary>
    /// Called every frame while a prompt is pending; until yes or no is set, nothing changes and
    /// the prompt stays up. With pleaseJettison false, the prompt is the augment confirmation
    /// raised in handleItemFromInventorySwap; otherwise it confirms throwing out the item grabbed
    /// from the crew file or the cargo.
    /// </summary>
    public void handleYesNoPrompt(){
    	YesNoPrompt.update();
        if (!pleaseJettison)
        {
            if (YesNoPrompt.isYes)
            {
                // Yes installs the augment. An upgrade is generated from the grabbed item's
                // string, the item is removed from the display and the IUI inventory, and only
                // then is the grab cleared, because every earlier step reads getGrabbedItem.
                CrewmenManager.getCrewmanByIndex(currentVisibleIndex).addUpgrade(MasterItemGenerator.GenerateUpgradeByString(cargo.getGrabbedItem().stringForItem()));
                cargo.getGrabbedItem().RemoveAllChildren();
                cargo.getGrabbedItem().RemoveFromContainer();
                IUI.removeItemFromTheInventory(cargo.getGrabbedItem());
                cargo.clearGrabbedItem();
                upgrades.DisplayTraits(CrewmenManager.getCrewmanByIndex(currentVisibleIndex).GetAllUpgrades());
                YesNoPrompt.hide();
                yesnoprompt = false;
                cargo.mouseReleasedItemAndStillInInventory();
                cargo.clearGrabbedItem();
                cargo.checkAllSlots();
                CrewmenManager.getCrewmanByIndex(currentVisibleIndex).pingHealth();
            }
            else if (YesNoPrompt.isNo)
            {
                // No puts the augment back into the cargo and closes the prompt without changing
                // the crewman.
                cargo.mouseReleasedItemAndStillInInventory();
                cargo.clearGrabbedItem();
                cargo.checkAllSlots();
                YesNoPrompt.hide();
                yesnoprompt = false;
            }
            return;
        }

        if (YesNoPrompt.isYes)
        {
            // Both the crew file and the cargo are checked, so whichever panel holds the grab is
            // the one emptied.
            if (file.getGrabbedItem() != null)
            {
                file.getGrabbedItem().RemoveAllChildren();
                file.getGrabbedItem().RemoveFromContainer();
                TextAlertManager.newPlatINVstring("Threw out " + file.getGrabbedItem().itemName);
                file.tookItemFromStatus();
                pleaseJettison = false;
            }
            if (cargo.getGrabbedItem() != null)
            {
                TextAlertManager.newPlatINVstring("Threw out " + cargo.getGrabbedItem().itemName);
                cargo.removeItemFromInventory(cargo.getGrabbedItem());
                cargo.checkAllSlots();
                cargo.resetGrabbedIndex();
                pleaseJettison = false;
            }
            YesNoPrompt.hide();
        }
        else if (YesNoPrompt.isNo)
        {
            if (file.getGrabbedItem() != null)
            {
                file.returnItemToStatus();
                pleaseJettison = false;
            }
            if (cargo.getGrabbedItem() != null)
            {
                cargo.mouseReleasedItemAndStillInInventory();
                pleaseJettison = false;
            }
            YesNoPrompt.hide();
        }

    }

    public void update()
    {

        if(PauseManager.pause){
        	return;
        }

        if (yesnoprompt || pleaseJettison)
        {
            handleYesNoPrompt();
            return;
        }

        // A back-button press is consumed only while the panel is open, where it becomes a
        // minimize request.
        if(BackButton.goToMain && !isMinimized){
        	BackButton.goToMain = false;
        	pleaseMinimize = true;
        }

        // The jettison button is hidden on the release frame and shown on any frame an item is
        // held in the crew file or cargo.
        if(Input.GetMouseButtonUp(0)){
        	misc.hideJettision();
        }
        else if(file.getGrabbedItem() != null || cargo.getGrabbedItem() != null){
        	misc.showJettision();
        }

        // Child panels update only while the panel is up; the slide requests below still run when
        // minimized.
        if (!isMinimized)
        {
            file.update();
            cargo.Update();
            details.update();
            misc.update();
            upgrades.Update();

            file.CheckForHoverInfo();


            if (cargo.getGrabbedItem() != null)
            {
            	file.HightlightFromItem( cargo.getGrabbedItem() );
        	}

            if (Input.GetMouseButton(0) && file.grabbedAnItem == true )
            {
                // Greys the cargo while an item is dragged off the crew file by a crewman who
                // neither overlaps the ship's adjusted bounding box nor stands inside the ship's
                // map. This is the negation of the test that allows a cargo drop in
                // handleItemFromStatusSwap.
                if (!(CrewmenManager.getCrewmanByIndex(currentVisibleIndex).boundingBox().CheckIntersect(ShipManager.getShipByIndex(0).ADJboundingBox())) && (CrewmenManager.getCrewmanByIndex(currentVisibleIndex).container != ShipManager.getShipByIndex(0).map))
                {
                    if (cargo.currentColor() != Color.grey)
                    {
                        cargo.setColor(Color.grey);
                    }
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                handleItemMenuSwap();

                if (file.hasSwappedItem != null)
                {
                    // An item swapped out of the crew file goes to the planet cargo or the ship UI
                    // inventory when its slot is 10 or less, and to the crewman's own inventory
                    // otherwise.
                    if (file.hasSwappedItem.inventorySlot <= 10)
                    {
                        if (CrewmenManager.onPlanet)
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
                if (cargo.currentColor() != Color.white)
                {
                    cargo.setColor(Color.white);
                }
            }
        }
        // A request is cleared here if the panel is already in the requested state, so a stale
        // request does nothing.
        if (pleaseMinimize)
        {
            if (!isMinimized)
            {
                minimizeDown();
            }
            else
            {
                pleaseMinimize = false;
            }
        }
        if (pleaseMaximize)
        {
            if (isMinimized)
            {
                maximizeUp();
            }
            else
            {
                pleaseMaximize = false;
            }
        }

        // Switching crewman inside the crew file changes file.currentIndex, and the panel rebuilds
        // for that crewman while open.
        if (!isMinimized && file.currentIndex != currentVisibleIndex)
        {
            displayCharacter(file.currentIndex);
            currentVisibleIndex = file.currentIndex;
        }
        // file.swapped marks a change to the crewman's items; redisplaying replaces the CrewFile
        // that carried the flag.
        if (file.swapped)
        {
            displayCharacter(currentVisibleIndex);
        }

    }

    /// <summary>
    /// Runs on mouse release. A cargo item whose bounding box covers the jettison button asks for a
    /// throw-out confirmation. If the tutorial is incomplete and below level 14, an alert is shown
    /// instead and the normal drop continues. Next, if the grabbed item stacks onto a matching one,
    /// the grab is cleared and a redisplay is requested; otherwise the cargo-to-crew and
    /// crew-to-cargo handlers both run.
    /// </summary>
    private void handleItemMenuSwap()
    {
        if (cargo.getGrabbedItem() != null)
        {
            // The jettison button's position is converted into the grabbed item's container space
            // before the bounding-box test.
            Vector2 v = cargo.getGrabbedItem().container.OtherToLocal(misc, misc.jettisonButton.GetPosition());
            if (cargo.getGrabbedItem().boundingBox().Contains(v))
            {
                if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() < 14)
                {
                    TextAlertManager.newPlatINVstring("You can't do that now");
                }
                else
                {
                    pleaseJettison = true;
                    YesNoPrompt.show(this);
                    YesNoPrompt.newMessages("Throw out " + cargo.getGrabbedItem().itemName + "?");
                    return;
                }
            }
        }

        if (!cargo.checkForSameItemAndStack(cargo.getGrabbedItem(), cargo.getGrabbedItem()))
        {
            handleItemFromInventorySwap();
            handleItemFromStatusSwap();
        }
        else
        {
            cargo.clearGrabbedItem();
            cargo.checkAllSlots();
            file.swapped = true;
        }
    }

    public float getHealAmount(){
    	return 0;
    }

    public void clearHeal(){

    }

    /// <summary>
    /// Spawns a heal effect in the parent container, positioned at the crew file's character
    /// outline converted into this panel's coordinates.
    /// </summary>
    public void CallHealEffect(){
    	FXObject fxOb = new FXObject();
        fxOb.callHealEffectINVSTATUS();
        container.AddChild(fxOb);

        Vector2 v = OtherToLocal(file,file.characterOutline.GetPosition());
        fxOb.x = v.x;
        fxOb.y = v.y;
        SpecialFX.runSpecialEffect(fxOb);
    }

    /// <summary>
    /// Handles a grabbed cargo item. If the crew file accepts it, it is equipped (with a heal
    /// effect for healing items), and the stack either empties and leaves the cargo or returns to
    /// its original slot. Otherwise, on release, the item is offered to the upgrades strip when no
    /// new cargo spot was found or it came from cargo pod 1, and is simply released in the other
    /// cases.
    /// </summary>
    private void handleItemFromInventorySwap()
    {
        if (cargo.hasInventoryGrabbed())
        {
            int savedoldslot = cargo.getGrabbedItem().inventorySlot;
            bool willItWork = file.checkEquipGrabbedItem(cargo.getGrabbedItem());
            if (willItWork)
            {
                if(cargo.getGrabbedItem().heals){
                    CallHealEffect();
                }
                file.equipItem(cargo.getGrabbedItem());
                if (cargo.getGrabbedItem().numberInStack < 1)
                {
                    cargo.removeGrabbedItemFromInventory(cargo.getGrabbedItem());
                }
                else
                {
                    cargo.getGrabbedItem().inventorySlot = savedoldslot;
                    cargo.mouseReleasedItemAndStillInInventory();
                }
                cargo.checkAllSlots();
            }
            else if(Input.GetMouseButtonUp(0))
            {
            	bool spot = cargo.checkForAnewSpotToUse(cargo.getGrabbedItem());
                if (!spot || cargo.getGrabbedItem().cargoPodIndex == 1)
                {
                    if (cargo.getGrabbedItem().isUpgrade)
                    {
                        // Only a drop onto the upgrades strip installs an augment; anywhere else
                        // the item returns to the cargo.
                        if (upgrades.boundingBox().Contains(upgrades.container.GetLocalMousePosition()))
                        {
                            // This repeats the enclosing test.
                            if (cargo.getGrabbedItem().isUpgrade && upgrades.boundingBox().Contains(upgrades.container.GetLocalMousePosition()))
                            {
                                // Each rejection releases the item and returns early, which skips
                                // the clearGrabbedItem and checkAllSlots at the end of the method.
                                if (MasterItemGenerator.GenerateUpgradeByString(cargo.getGrabbedItem().stringForItem()).isShield && CrewmenManager.getCrewmanByIndex(currentVisibleIndex).shield != null)
                                {
                                    TextAlertManager.newTraitAlert("This crewmen already has a shield");
                                    cargo.mouseReleasedItemAndStillInInventory();
                                    return;
                                }
                                else if (MasterItemGenerator.GenerateUpgradeByString(cargo.getGrabbedItem().stringForItem()).isZapZat && CrewmenManager.getCrewmanByIndex(currentVisibleIndex).pet != null)
                                {
                                    TextAlertManager.newTraitAlert("This crewmen already has a zap zat");
                                    cargo.mouseReleasedItemAndStillInInventory();
                                    return;
                                }
                                else if (MasterItemGenerator.GenerateUpgradeByString(cargo.getGrabbedItem().stringForItem()).isKrill && CrewmenManager.getCrewmanByIndex(currentVisibleIndex).krill != null)
                                {
                                    TextAlertManager.newTraitAlert("This crewmen already has a Srill");
                                    cargo.mouseReleasedItemAndStillInInventory();
                                    return;
                                }
                                else if (MasterItemGenerator.GenerateUpgradeByString(cargo.getGrabbedItem().stringForItem()).isKrill && CrewmenManager.getCrewmanByIndex(currentVisibleIndex).nosrill)
                                {
                                    TextAlertManager.newTraitAlert("This crewman can't equip the srill");
                                    cargo.mouseReleasedItemAndStillInInventory();
                                    return;
                                }
                            }

                            // A crewman takes up to four upgrades. Returning with the grab still
                            // set lets handleYesNoPrompt read the grabbed item when the player
                            // answers.
                            if (CrewmenManager.getCrewmanByIndex(currentVisibleIndex).GetAllUpgrades().Count < 4)
                            {
                                yesnoprompt = true;
                                YesNoPrompt.show(this);
                                YesNoPrompt.newMessages("You can only use an augment once, and cannot be removed. Use this augment?");
                                return;
                            }
                            else
                            {
                                cargo.mouseReleasedItemAndStillInInventory();
                            }
                        }
                        else
                        {
                            cargo.mouseReleasedItemAndStillInInventory();
                        }
                    }
                    else
                    {
                        cargo.mouseReleasedItemAndStillInInventory();
                    }
                }
                else
                {
                    cargo.mouseReleasedItemAndStillInInventory();
                }

            }
            // Reached by every path that does not return early, including when a new cargo spot
            // was found outside pod 1.
            cargo.clearGrabbedItem();
            cargo.checkAllSlots();
        }
    }

    /// <summary>
    /// Handles an item dragged from the crew file, acting only on mouse release. In order, it
    /// tries: placing the item in an empty held-item spot within 24 units; equipping it if it is
    /// the crewman's held item or came from slot 3 or lower; a throw-out confirmation over the
    /// jettison button; then a drop into the cargo. An item that fails all of these goes back to
    /// the crewman's status.
    /// </summary>
    private void handleItemFromStatusSwap()
    {
        if (file.grabbedAnItem)
        {
            if (Input.GetMouseButtonUp(0))
            {
                // The item goes into the held-item list only when that list is empty; items[0] is
                // the single held item read below.
                if (CrewmenManager.getCrewmanByIndex(file.currentIndex).items.Count <= 0 && Vector2.Distance(file.itemSpot, file.GetLocalMousePosition()) < 24)
                {
                	CrewmenManager.getCrewmanByIndex(file.currentIndex).items.Add(file.getGrabbedItem());
                    file.getGrabbedItem().RemoveFromContainer();
                    file.tookItemFromStatus();
                    file.swapped = true;
                    return;
                }
                else
                {
                    bool flag = false;
                    if (CrewmenManager.getCrewmanByIndex(file.currentIndex).items.Count > 0 && file.getGrabbedItem() == CrewmenManager.getCrewmanByIndex(file.currentIndex).items[0])
                    {
                        flag = true;
                        // A held augment is not installed from here; dropping it on the upgrades
                        // strip only shows a notice, and the equip test still runs.
                        if (upgrades.boundingBox().Contains(upgrades.container.GetLocalMousePosition()) && CrewmenManager.getCrewmanByIndex(file.currentIndex).items[0].isUpgrade)
                        {
                            List<string> strings = new List<string>();
                            strings.Add("Augments may only be installed from the away mission cargo.");
                            TextAlertManager.newPlatINVstring(strings[0]);
                        }
                    }
                    else if (file.getGrabbedItem().inventorySlot <= 3)
                    {
                        flag = true;
                    }
                    if (flag)
                    {
                    	bool equip = file.checkEquipGrabbedItem(file.getGrabbedItem());
                        if(equip){
                        	Debug.Log( "got it" );
                            file.equipItem(file.getGrabbedItem());
                            // A consumed stack empties the crewman's held item; a partial stack
                            // goes back to the status.
                            if (file.getGrabbedItem().numberInStack < 1)
                            {
                                CrewmenManager.getCrewmanByIndex(file.currentIndex).items.Clear();
                                file.swapped = true;
                            }
                            else
                            {
                                file.returnItemToStatus();
                            }
                            file.ClearGrabbedItemFromSameSpot();
                            return;
                        }
                    }
                    Vector2 v = file.getGrabbedItem().container.OtherToLocal(misc, misc.jettisonButton.GetPosition());
                    if (file.getGrabbedItem().boundingBox().Contains(v))
                    {
                        TextAlertManager.newPlatINVstring("Threw out " + file.getGrabbedItem().itemName);
                        pleaseJettison = true;
                        YesNoPrompt.show(this);
                        YesNoPrompt.newMessages("Throw out " + file.getGrabbedItem().itemName + "?");
                        return;
                    }
                    else
                    {
                        bool add = false;
                        // A cargo drop needs the mouse over the cargo and the crewman either
                        // overlapping the ship's adjusted bounding box or inside the ship's map.
                        // Stacking onto an existing item is tried first, then a free slot.
                        if (cargo.boundingBox().Contains(GetLocalMousePosition()) 
                        	&& ((CrewmenManager.getCrewmanByIndex(currentVisibleIndex).boundingBox().CheckIntersect(ShipManager.getShipByIndex(0).ADJboundingBox())) 
                        		|| (CrewmenManager.getCrewmanByIndex(currentVisibleIndex).container == ShipManager.getShipByIndex(0).map)))
                        {
                            add = cargo.checkForSameItemAndStack(file.getGrabbedItem(), file.getGrabbedItem());
                            if (add)
                            {
                                file.getGrabbedItem().RemoveFromContainer();
                                file.getGrabbedItem().RemoveAllChildren();
                                file.tookItemFromStatus();
                                file.swapped = true;
                                return;
                            }
                            add = cargo.checkForAnewSpotToUse(file.getGrabbedItem());
                        }
                        if (add)
                        {
                            cargo.addItemToInventory(file.getGrabbedItem(), false, false);
                            file.tookItemFromStatus();
                            file.swapped = true;
                        }
                        else
                        {
                            // Any failed drop over the cargo shows the notice about standing in
                            // front of the ship before the item returns to the status.
                            if (cargo.boundingBox().Contains(file.container.GetLocalMousePosition()))
                            {
                                TextAlertManager.newPlatINVstring("This crewman must stand infront of the ship to drop off their item to the mission cargo");
                            }
                            file.returnItemToStatus();
                        }
                    }
                    cargo.checkAllSlots();
                    file.clearGrabbedItem();
                }
            }
            file.resetImages();
        }
    }

    /// <summary>
    /// Each call moves the panel up by transferspeed × modspeed × deltaTime until y reaches 0, then
    /// snaps it to 0; with transferspeed 15 and a modspeed of 1 that is 15 units a second. On
    /// arrival, a single selected crewman becomes the shown one, displayCharacter rebuilds the
    /// panel, and both requests are cleared.
    /// </summary>
    private void maximizeUp()
    {
        if (pleaseMaximize && isMinimized)
        {
            if (!istransfering)
            {
                istransfering = true;
                CRSoundManager.playSoundEffect("ui_up");
            }
            y += (transferspeed * SettingsManager.modspeed) * Time.deltaTime;
            if (y >= 0)
            {
            	if(CrewmenManager.getSelectedCrewmen().Count == 1){
            		currentVisibleIndex = CrewmenManager.getCrewmansIndex(CrewmenManager.getSelectedCrewmen()[0]);
            	}
                displayCharacter(currentVisibleIndex);
                istransfering = false;
                pleaseMaximize = false;
                pleaseMinimize = false;
                isMinimized = false;
                y = 0;
            }
        }
    }

    /// <summary>
    /// Mirror of maximizeUp. The rest y, minus half the screen height minus half the panel height,
    /// is the same value PlanetUI assigns at creation.
    /// </summary>
    private void minimizeDown()
    {
        if (pleaseMinimize && !isMinimized)
        {
            if (!istransfering)
            {
                istransfering = true;
                CRSoundManager.playSoundEffect("ui_down");
            }
            y -= (transferspeed * SettingsManager.modspeed) * Time.deltaTime;
            if (y <= -(Futile.screen.halfHeight) - height / 2)
            {
                istransfering = false;
                pleaseMinimize = false;
                pleaseMaximize = false;
                isMinimized = true;
                y = -(Futile.screen.halfHeight) - height / 2;
            }
        }
    }
}
