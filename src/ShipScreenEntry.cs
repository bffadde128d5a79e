/*
 * Builds one ship's fleet panel: the ship picture, its name cut to 15 letters, armor and shield
 * meters, and crew rows shown five at a time. setData creates the picture, the title and the crew
 * rows. fleetindex must already be set before it runs, because each row copies that value.
 * updateStats turns the ship's values into hover text and meter tiers and handles clicks on the
 * scroll buttons. It runs runMeterCharge until the meters have animated up to their tiers; after
 * that, tier changes are drawn straight away. currentTop marks the first visible crew row and is
 * shared by the scroll, redisplay and add methods.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShipScreenEntry : CRobject {
    public int index;
    private FLabel title;
    private int currentTop;
    public int fleetindex;
    private FLabel armorLabel;
    private FLabel shieldLabel;
    private CRInfoObject armorMeter;
    private CRInfoObject shieldMeter;
    private CRTextInput textWriter;
    public bool ranCharge;
    private int maxletters = 15;
    /// <summary>
    /// These start far above any expected value, so the first updateArmor or updateShields call
    /// sees a change and works out the meter tier.
    /// </summary>
    private float currentArmor = 999999999;
    private float currentShield = 999999999;

    private float cooldown = 0.5f;
    private float cooldownOG = 0.5f;

    /// <summary>
    /// Meter tiers count up from 0, one per 5 percent of the original value. chargeShield and
    /// chargeArmor count the frames that the charge-up animation has already shown.
    /// </summary>
    private int shieldPercent;
    private int armorPercent;
    private int chargeShield;
    private int chargeArmor;
    
    public int counter = 20;
    private List<ShipCrewEntry> crewmen;
    private CRobject upBTN;
    private CRobject downBTN;
    private FSprite sprite;

    public ShipScreenEntry(){
        setSprite("shipfile");
        shieldMeter = new CRInfoObject();
        armorMeter = new CRInfoObject();
        shieldMeter.setSprite("shields0");
        armorMeter.setSprite("armor0");
        shieldMeter.x = 22;
        shieldMeter.y = (shieldMeter.height / 4) + 9;
        armorMeter.x = shieldMeter.x;
        armorMeter.y = shieldMeter.y - 11;
        AddChild(armorMeter);
        AddChild(shieldMeter);

        crewmen = new List<ShipCrewEntry>();

        armorLabel = new FLabel("emulogic", "armor");
        shieldLabel = new FLabel("emulogic","shields");
        armorLabel.scale = 0.5f;
        shieldLabel.scale = 0.5f;
        armorLabel.alignment = FLabelAlignment.Right;
        shieldLabel.alignment = FLabelAlignment.Right;
        // The right-aligned labels end 2 units left of the meter's left edge, at the same heights
        // as their meters.
        shieldLabel.x = shieldMeter.x - 2 - (shieldMeter.width / 2);
        shieldLabel.y = shieldMeter.y;
        armorLabel.y = armorMeter.y;
        armorLabel.x = shieldLabel.x;

        AddChild(shieldLabel);
        AddChild(armorLabel);

        upBTN = new CRobject();
        upBTN.setSprite("upSM");
        upBTN.x = width / 2 - upBTN.width - 4;
        upBTN.y = -upBTN.height - 10;
        AddChild(upBTN);
        downBTN = new CRobject();
        downBTN.setSprite("downSM");
        downBTN.x = upBTN.x;
        downBTN.y = -(height/2) + downBTN.height + 4;
        AddChild(downBTN);

        // "0" marks a meter with no reading. HandleHover skips the shield hover while it stays
        // "0".
        armorMeter.hoverInfo = "0";
        shieldMeter.hoverInfo = "0";
    }

    public bool ClickedPicture(){
        // The picture exists only after setData, so no click counts before then.
        if(sprite == null){
            return false;
        }
        
        if(GetShipBoundingBox().Contains(GetLocalMousePosition())){
            return true;
        }
        
        return false;
    }

    public List<ShipCrewEntry> getALlCrew(){
        return crewmen;
    }

    public Rect GetShipBoundingBox(){
        // Returns a rect centred on the ship sprite. The sprite must already be set, as setData
        // does.
        Rect r = new Rect(sprite.x - (sprite.width / 2), sprite.y - (sprite.height / 2), sprite.width, sprite.height);
        return r;
    }

    public void HandleHover(){
            HoverInfoManager.checkIfHovering(armorMeter);
        if(shieldMeter.hoverInfo != "0"){
            HoverInfoManager.checkIfHovering(shieldMeter);
        }
        // Releasing the right button posts the ship's description and stats to the ship-screen
        // alert slot. Because the colour is compared first, the hover sound plays once on entering
        // the picture, not on every frame.
        if(GetShipBoundingBox().Contains(sprite.container.GetLocalMousePosition())){
            MouseManager.attentionCursor();

            if(Input.GetMouseButtonUp(1)){
                    TextAlertManager.newShipScreenString(ShipManager.getShipByIndex(fleetindex).description + " "+ShipManager.getShipByIndex(fleetindex).statstring);
            }
            if(sprite.color != HexToColor(DBlime())){
                sprite.color = HexToColor(DBlime());
                CRSoundManager.playSoundEffect("hoveroption");
            }
        }else{
            if(sprite.color != Color.white){
                sprite.color = Color.white;
            }
        }
    }

    public void setData(Ship ship, List<Crewmen> crew){
        index = ship.currentIndex;
        sprite = new FSprite(ship.detailScanString);
        sprite.y = 37;
        AddChild(sprite);
        string t = "";
        // Copies at most maxletters characters of the name.
        for(int i = 0; i < maxletters; i++){
            if(i < ship.shipName.Length){
                t += ship.shipName[i];
            }
        }
        title = new FLabel("emulogic", t);
        title.scale = 0.5f;
        title.y = sprite.y + 25;
        AddChild(title);

        // Rows stack downward from y -17, each one its height plus 2 below the last. Rows from the
        // sixth onward start hidden, which matches a five-row window at currentTop 0.
        float c = -17;
        for(int i = 0; i < crew.Count; i++){
            ShipCrewEntry sce = new ShipCrewEntry(crew[i]);
            sce.x = -5;
            sce.y = c;
            AddChild(sce);
            c -= sce.height + 2;
            crewmen.Add(sce);
            sce.fleetindex = fleetindex;
            if(i >= 5){
                sce.isVisible = false;
            }
        }
    }

    public void reDisplay(){
        float c = -17;
        for(int i = 0; i < crewmen.Count; i++){
            // Shows the five-row window that starts at currentTop and re-stacks only those rows
            // from y -17. For example, with 8 crew and currentTop 2, rows 2 to 6 are shown.
            if(i >= currentTop && i < currentTop + 5){
                crewmen[i].y = c;
                c -= crewmen[i].height + 2;
                crewmen[i].isVisible = true;
            }else{
                crewmen[i].isVisible = false;
            }
        }
    }

    public void scrollDOwn(){
        currentTop++;
        // currentTop is held between 0 (see scrollUp) and crewmen.Count.
        if(currentTop >= crewmen.Count){
            currentTop = crewmen.Count;
        }
        reDisplay();
    }

    public void scrollUp(){
        currentTop--;
        if(currentTop < 0){
            currentTop = 0;
        }
        reDisplay();
    }

    public void resetDisplay(){
        float c = -17;
        for(int i = 0; i < crewmen.Count; i++){
            if(i >= currentTop && i < currentTop + 5){
                crewmen[i].y = c;
                c -= crewmen[i].height + 2;
                crewmen[i].isVisible = true;
            }else{
                crewmen[i].isVisible = false;
            }
            // Unlike reDisplay, this also stamps each row with index, the ship's currentIndex
            // taken in setData.
            crewmen[i].fleetindex = index;
        }
    }

    public void updateCrewShip(Ship ship){
        foreach(ShipCrewEntry sce in crewmen){
            sce.crewman.setCurrentShip(ship, fleetindex);

        }
    }
    public void removeEntryFromList(ShipCrewEntry i){
        crewmen.Remove(i);
    }

    public void addCrewEntry(ShipCrewEntry e){
        e.x = -4;
        // A new row goes below the current last row, or at -17 when the list is empty. It is taken
        // out of its old container before it joins this one.
        if(crewmen.Count > 0){
            e.y = crewmen[crewmen.Count - 1].y - (crewmen[crewmen.Count - 1].height + 2);
        }else{
            e.y = -17;
        }
        crewmen.Add(e);
        e.RemoveFromContainer();
        AddChild(e);
        e.setSnapData();
        e.fleetindex = fleetindex;
        // The row is hidden when its position falls past the end of the visible window.
        if(crewmen.IndexOf(e) >= currentTop + 5){
            e.isVisible = false;
        }
    }

    public void clear(){
        // Empties the crew list, then detaches every child and takes this entry off the display.
        if(crewmen != null){
            crewmen.Clear();
        }
        RemoveAllChildren();
        RemoveFromContainer();
    }

    public ShipCrewEntry checkForEntryGrab(){
        Vector2 v = GetLocalMousePosition();
        foreach(ShipCrewEntry sce in crewmen){
            if(sce.isVisible){
                Rect r = sce.boundingBox();
                if(r.Contains(v)){
                    // The first visible row under the mouse is returned only while the ship still
                    // has armor. For a destroyed ship this posts an alert and gives null, so its
                    // crew cannot be dragged.
                    if(ShipManager.getShipByIndex(fleetindex).armor > 0){
                        return sce;
                    }else{
                        TextAlertManager.newShipScreenString("That ship has been destroyed");
                        return null;
                    }
                }
            }
        }
        return null;   
    }

    public Rect getClickBoxForLabel(FLabel label){
        // Estimates the label's area at 6 units per character and 10 units high, starting at its
        // x. For example, "armor" gives 30 by 10.
        Rect r = new Rect(label.x, label.y - 5, label.text.Length * 6, 10);
        return r;
    }

    public void updateStats(Ship ship){
        // Nothing updates for a null ship or for one with no armor left.
        if(ship != null){
            if(ship.armor > 0){
                // Hover text is floored to two decimals, so 47.389 becomes 47.38. It is reassigned
                // only when the text changes.
                float amt = Mathf.Floor(ship.armor * 100) / 100;
                if(armorMeter.hoverInfo != amt.ToString()){
                    armorMeter.hoverInfo = amt.ToString();
                }
                
                // The shield hover is set only for ships with original shields; otherwise it stays
                // "0".
                if(ship.shieldOrig > 0){
                    float shieldamt = Mathf.Floor(ship.shields * 100) / 100;
                    if(shieldMeter.hoverInfo != shieldamt.ToString()){
                        shieldMeter.hoverInfo = (Mathf.Floor(ship.shields * 100) / 100).ToString();
                    }
                }

                Vector2 v = GetLocalMousePosition();
                if(crewmen != null && crewmen.Count > 0){
                    for(int i = 0; i < crewmen.Count; i++){
                        if(crewmen[i].boundingBox().Contains(v)){
                            MouseManager.grabberCursor();
                        }
                    }
                }

                // A left-button release over the up or down button scrolls the crew window.
                if(Input.GetMouseButtonUp(0)){
                    if(upBTN.boundingBox().Contains(v)){
                        scrollUp();
                    }else if(downBTN.boundingBox().Contains(v)){
                        scrollDOwn();
                    }
                }

                // Each meter gets its current and original values as a two-element array.
                float[] armT = new float[2];
                armT[0] = ship.armor;
                armT[1] = ship.armorOrig;
                float[] shieldT = new float[2];
                shieldT[0] = ship.shields;
                shieldT[1] = ship.shieldOrig;

                updateArmor(armT);
                updateShields(shieldT);
                // The meter targets are worked out just above, so the charge animation already
                // knows how far to run.
                if(!ranCharge){
                    runMeterCharge();
                }
            }
        }
    }

    private void updateArmor(float[] amount){
        if(currentArmor != amount[0]){
            currentArmor = amount[0];
            if(amount[1] > 0){
                // The tier is the percent remaining divided by 5, floored. For example, armor 37
                // of 80 gives 37 / 0.8 = 46.25 percent, then 9.25, so tier 9 and sprite "armor9".
                // Full armor gives "armor20".
                float orig = amount[1] / 100;
                float curvalue = amount[0] / orig;
                int curramount = (int)Mathf.Floor(curvalue / 5);
                armorPercent = curramount;
                // Until the charge animation finishes, only the target tier is stored, and
                // runMeterCharge draws the frames.
                if(ranCharge){
                    armorMeter.setElement(Futile.atlasManager.GetElementWithName("armor"+curramount));
                }
                
            }else{
                // An original value of zero shows the empty frame.
                armorMeter.setElement(Futile.atlasManager.GetElementWithName("armor0"));
            }
        }
    }

    public void runMeterCharge(){
        // Each time the 0.5 cooldown runs out, every meter at or below its target moves one frame
        // up from 0. The powerup sound plays once for that tick.
        cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
        if(cooldown <= 0){
            cooldown = cooldownOG;
            bool playsound = false;
            if(chargeArmor <= armorPercent && armorPercent > 0){
                armorMeter.setElement(Futile.atlasManager.GetElementWithName("armor"+chargeArmor));
                chargeArmor++;
                playsound = true;
            }

            if(chargeShield <= shieldPercent && shieldPercent > 0){
                shieldMeter.setElement(Futile.atlasManager.GetElementWithName("shields"+chargeShield));
                chargeShield++;
                playsound = true;
            }
            if(playsound){
                CRSoundManager.playSoundEffect("powerup");
            }
            // The charge is done when both counters have reached their targets. A meter at tier 0
            // never steps but already meets this.
            if(chargeArmor >= armorPercent && chargeShield >= shieldPercent){
                ranCharge = true;
            }
        }
    }

    private void updateShields(float[] amount){
        if(currentShield != amount[0]){
            currentShield = amount[0];
            // Uses the same tier formula as updateArmor, with shield sprites.
            if(amount[1] > 0){
                float orig = amount[1] / 100;
                float curvalue = amount[0] / orig;
                int curramount = (int)Mathf.Floor(curvalue / 5);
                shieldPercent = curramount;

                if(ranCharge){
                    shieldMeter.setElement(Futile.atlasManager.GetElementWithName("shields"+curramount));
                }
            }else{
                shieldMeter.setElement(Futile.atlasManager.GetElementWithName("shields0"));
            }
        }
    }
}
