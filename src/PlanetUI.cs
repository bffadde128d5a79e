/*
 * Holds the planet HUD and the sliding inventory panel as a static singleton, and each frame reads
 * hotkeys, updates both, and feeds the HUD the first selected crewman. Static helpers let other
 * code query hover and visibility, toggle the inventory, and raise or clear the take-off request
 * in main.pleasePod. takeOff and returnthis check that request against tutorial, resource and leak
 * conditions. The helpers read instance directly, so a PlanetUI must have been constructed first.
 */
using UnityEngine;

public class PlanetUI : FContainer
{
    private HUDmain main;
    private static PlanetUI instance = null;
    private PUIinventory inventory;

    public static bool FileIsTyping(){
        return instance.inventory.IsTyping();
    }

    public static bool IsVisible(){
        return instance.isVisible;
    }

    public static HUDmain GetMain(){
        return instance.main;
    }

    public static void remoteTakeoff(){
        instance.main.pleasePod = true;
    }

    public bool isUIbeingHovered(){
        return main.isMainBeingHovered();
    }

    /// <summary>
    /// Hidden UI never counts as hovered. An open inventory counts as hovered anywhere on screen;
    /// otherwise the HUD decides.
    /// </summary>
    public static bool isHoveringUI(){
        if(!instance.isVisible){return false;}
        bool mainPlanet = instance.isUIbeingHovered();
        if(mainPlanet == false && !instance.inventory.isMinimized){
            return true;
        }
        return mainPlanet;
    }

    public static void display(){
        instance.isVisible = true;
    }

    public static void hide(){
        instance.isVisible = false;
    }

    public static void callInventory(){
        instance.main.pleaseInv = true;
    }

    /// <summary>
    /// The camera is held when no PlanetUI exists or the inventory is open.
    /// </summary>
    public static bool pauseCamera(){
        if(instance == null || !instance.inventory.isMinimized){
            return true;
        }
        return false;
    }

    public static bool inventoryUP(){
        if(instance != null && !instance.inventory.isMinimized){
            return true;
        }
        return false;
    }

    public static void addItemToInventory(CRInventoryItem item){
        if(instance != null && instance.inventory != null && item != null){
            instance.inventory.addItemToInventory(item);
        }
    }

    public static void clearTakeOff(){
        instance.main.pleasePod = false;
    }

    public PlanetUI()
    {
        shouldSortByZ = true;

        // A new PlanetUI removes the previous one's children and detaches it before taking its
        // place.
        if(instance != null){
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }

            main = new HUDmain();
            AddChild(main);
            main.sortZ = 5;
            inventory = new PUIinventory();
            // The inventory starts below the screen at the same rest y that minimizeDown uses;
            // sortZ 6 draws it over the HUD at 5.
            inventory.y = -(Futile.screen.height / 2) - inventory.height / 2;
            AddChild(inventory);
            inventory.sortZ = 6;
        instance = this;
    }
    public static int tempHideAlerts;
    public static int hideAlertAmount;
    
    private bool doubleUpdated;
    private string lastID = string.Empty;

    public void update()
    {

        // Hotkeys work only while the crew file is not taking text, once the tutorial is past
        // level 1 or complete, and while the UI is visible.
        if(!FileIsTyping()){
            if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 1){
                if (instance.isVisible)
                {
                    if (Input.GetKeyUp(KeyCode.I) && !FileIsTyping())
                    {
                        if (inventory.isMinimized)
                        {
                            inventory.pleaseMaximize = true;
                        }
                        else
                        {
                            inventory.pleaseMinimize = true;
                        }
                    }

                    if (Input.GetKeyUp(KeyCode.O) && !instance.main.pleasePod)
                    {
                        instance.main.pleasePod = true;
                    }

                    // Each Escape release closes one layer: the inventory, then the quest log,
                    // then the ship menu before the trade screen. Only when all of them are closed
                    // does it open the in-game menu and pause, and only when landed, not taking
                    // off, and past tutorial level 1.
                    if (Input.GetKeyUp(KeyCode.Escape) && instance.isVisible )
                    {
                        if (!inventory.isMinimized)
                        {
                            inventory.pleaseMinimize = true;
                        }
                        else
                        {
                            if(PUquestlog.Active()){
                                PUquestlog.Hide();
                                return;
                            }
                            if(PUtrade.active()){
                                if(ShipMenu.active()){
                                    ShipMenu.hide();
                                    return;
                                }
                                PUtrade.hide();
                                return;
                            }
                            if (!PauseManager.pause && inventory.isMinimized && !PlanetManager.isTakingOff() && PlanetManager.getInstance().landed && TutorialManager.TutorialLevel() > 1)
                            {
                                MouseManager.registerLeftUsed();
                                IGmainMenu igmmm = new IGmainMenu(null);
                                instance.inventory.container.AddChild(igmmm);
                                igmmm.sortZ = 1000;
                                igmmm.MoveToFront();
                                PauseManager.pause = true;
                            }
                        }
                    }
                    if(Input.GetKeyUp(KeyCode.L)){
                        if(PUquestlog.Active()){
                            PUquestlog.Hide();
                        }else if(inventory.isMinimized && !PlanetManager.isTakingOff() && PlanetManager.getInstance().landed){
                            PUquestlog.Display(instance.main.container);
                        }
                    }   
                }
            }
        }

        // The HUD updates every frame, even when hidden or when the hotkeys were skipped.
        main.updateDetails();

        main.HoverCheck();
        main.UpdateSelections();
        inventory.update();

        // The stats panel follows the first selected crewman while that crewman is alive and the
        // UI is visible. Options are offered only when the crewman stands in the planet area's
        // map.
        if (CrewmenManager.hasSelectedACrewman() && CrewmenManager.getSelectedCrewmen() != null && CrewmenManager.getSelectedCrewmen().Count > 0 && CrewmenManager.getSelectedCrewmen()[0] != null 
            && CrewmenManager.getSelectedCrewmen()[0].getHealth() > 0 && instance != null &&  instance.isVisible){
            main.update(CrewmenManager.getSelectedCrewmen()[0]);
            if(CrewmenManager.getSelectedCrewmen()[0].container == PlanetManager.getLevel().area.map ){
                if(!main.showingOptions()){
                    main.displayOption (CrewmenManager.getSelectedCrewmen()[0]);
                }
                // A change of selected id clears the options, so the showingOptions check above
                // can rebuild them for the new crewman on the next frame.
                if(lastID != CrewmenManager.getSelectedCrewmen()[0].id){
                    lastID = CrewmenManager.getSelectedCrewmen()[0].id;
                    main.clearOptions();
                }
            }
        }else{
            // hasPLayerData makes the clearing run once when the selection is lost; resetting
            // lastID gives the same crewman fresh options when reselected.
            if(main.hasPLayerData){
                
                main.clearStatsDisplay();
                main.hasPLayerData = false;
                main.clearOptions();
                lastID = string.Empty;
            }
            main.updateButtons();
        }

        if (main.pleaseInv)
        {
            main.pleaseInv = false;
            if (inventory.isMinimized)
            {
                inventory.pleaseMaximize = true;
            }
            else
            {
                inventory.pleaseMinimize = true;
            }
        }
        
    }

    /// <summary>
    /// Only one step of the slide runs here; later update calls finish it.
    /// </summary>
    public static void MinimizeInventory()
    {
        instance.inventory.pleaseMinimize = true;
        instance.inventory.update();
    }

    public static void unTakeOff()
    {
        instance.main.pleasePod = false;
    }

    /// <summary>
    /// Returns true when take-off was requested, except during tutorial level 8 with resources
    /// left, which cancels the request with a notice.
    /// </summary>
    public static bool takeOff()
    {
        if (instance == null || instance.main.pleasePod == false)
        {
            return false;
        }
        if (instance != null && instance.main.pleasePod && !TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 8 && PlanetManager.getLevel().area.resources.Count > 0)
        {
            instance.main.pleasePod = false;
            TextAlertManager.newHUDdetailstring("Gather all scrap before taking off");
            return false;
        }
        return true;
    }
    /// <summary>
    /// Returns false on every path. When take-off was requested, it cancels the request with a
    /// notice if the ship has leaks or tutorial level 8's objective count is not yet met.
    /// </summary>
    public bool returnthis()
    {
        if (instance != null && instance.main.pleasePod)
        {
            if (PlanetManager.getship().leaks != null && PlanetManager.getship().leaks.Count > 0)
            {
                instance.main.pleasePod = false;
                TextAlertManager.newHUDdetailstring("Repair all leaks before taking off");
                return false;
            }
            if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 8 && PlanetManager.getLevel().objectiveCurrent < PlanetManager.getLevel().objectiveMax)
            {
                Debug.Log(PlanetManager.getLevel().objectiveCurrent + " , " + PlanetManager.getLevel().objectiveMax);
                instance.main.pleasePod = false;
                TextAlertManager.newHUDdetailstring("Gather all resources before leaving");
                return false;
            }
        }
        return false;
    }

    public static void updateUI()
    {
        instance.update();
    }
}
