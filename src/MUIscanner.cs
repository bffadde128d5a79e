/*
 * Shows the selected enemy ship in a framed panel, with shield and armor meters, numeric readouts
 * and a name cut to a fixed length. update(shutDown) is meant to run every frame. It sets the
 * panel alpha, drives the scan effect, fades the ship image in and refreshes stats through
 * updateStats. It also consumes CombatManager request flags that clear the details, swap in the
 * currently selected enemy, or remove it. Meters move in 5% steps, and a scanned ship's meters
 * first animate up from zero before direct updates take over. StaticImage has to be called on
 * every frame the interference lasts, because updateStats restores the display on the first frame
 * without it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MUIscanner : MUIobject
{
    public bool isMinimized=false;
    /// <summary>
    /// Local position where both the ship image and the scan effect are placed.
    /// </summary>
    public Vector2 scanspot;
    private Ship ship;

    /// <summary>
    /// Set by StaticImage during the current frame. prevstatic holds the previous frame's value so
    /// that updateStats can detect when static stops.
    /// </summary>
    public bool staticing = false;
    public bool prevstatic = false;

    /// <summary>
    /// Set once a scanned ship's stats are shown; nothing here sets it back to false.
    /// </summary>
    public bool hasData=false;

    /// <summary>
    /// Frame overlay at sortZ 9: above the meters and the ship (5), below the scan effect (10) and
    /// the static overlays (50).
    /// </summary>
    private FSprite cover;

    /// <summary>
    /// Slide speed for minimize and maximize, in units per second before the modspeed scaling.
    /// </summary>
    private float transferspeed = 20;

    /// <summary>
    /// Noise overlays added by StaticImage; each fades out and is removed when its alpha reaches
    /// zero.
    /// </summary>
    private List<CRobject> statics;

    private FXObject scanEffect;

    //Variables for display
    private FLabel armorLabel;
    private FLabel shieldLabel;
    
    private FLabel armorNumbers;
    private FLabel shieldNumbers;

    private FSprite armorMeter;
    private FSprite shieldMeter;

    /// <summary>
    /// False until the charge animation has reached both targets. While it is false, updateArmor
    /// and updateShields record the step count but leave the meter sprites to runMeterCharge.
    /// </summary>
    public bool ranCharge = false;

    /// <summary>
    /// These hold 5% step counts rather than percentages: full capacity gives 20.
    /// </summary>
    private int shieldPercent = 0;
    private int armorPercent = 0;

    public CRInfoObject hoverSprite;

    /// <summary>
    /// The next step index the charge animation will display for each meter.
    /// </summary>
    private int chargeShield = 0;
    private int chargeArmor = 0;

    private int maxLetters = 13;

    private string currentName=string.Empty;
    /// <summary>
    /// A sentinel that differs from any real reading, so the first updateArmor or updateShields
    /// call always refreshes.
    /// </summary>
    private float currentArmor = 999999999;
    private float currentShield = 999999999;
    /// <summary>
    /// Decreases by 0.1 × modspeed × deltaTime and is refilled from cooldownOG. At modspeed 1, one
    /// charge step takes 2.5 seconds.
    /// </summary>
    private float cooldown = .25f;
    private float cooldownOG = .25f;

    public int counter = 20;

    private FLabel nameLabel;

    public MUIscanner()
        : base()
    {
        // Makes the sortZ values set below control the draw order of the children.
        shouldSortByZ = true;

        setSprite("scannerui");

        scanspot = new Vector2(3, 15);

        shieldMeter = new FSprite("shields0");
        armorMeter = new FSprite("armor0");

        shieldMeter.sortZ = 5;
        armorMeter.sortZ = 5;

        shieldMeter.x = (-(shieldMeter.width / 2))+22;
        // The armor meter sits 11 units below the shield meter. The labels are right-aligned 2
        // units left of the meter, and the numbers are left-aligned 4 units right of it.
        shieldMeter.y = -(shieldMeter.height * 2) - (shieldMeter.height / 2)+2.5f;

        armorMeter.x = shieldMeter.x;
        armorMeter.y = shieldMeter.y - 11;

        AddChild(armorMeter);
        AddChild(shieldMeter);

        scanEffect = new FXObject();
        // The effect is prepared once and reused. It is only added to the display when a scan
        // starts.
        scanEffect.callScanEffect();
        scanEffect.x = scanspot.x;
        scanEffect.y = scanspot.y;
        scanEffect.sortZ = 10;


        armorLabel = new FLabel("emulogic", "arm");
        shieldLabel = new FLabel("emulogic", "shld");

        armorLabel.sortZ = 5;
        shieldLabel.sortZ = 5;

        armorLabel.scale = .5f;
        shieldLabel.scale = .5f;

        armorLabel.alignment = FLabelAlignment.Right;
        shieldLabel.alignment = FLabelAlignment.Right;

        shieldLabel.x = (shieldMeter.x-2) - (shieldMeter.width/2);
        shieldLabel.y = shieldMeter.y;

        armorLabel.y = armorMeter.y;
        armorLabel.x = shieldLabel.x;

        AddChild(shieldLabel);
        AddChild(armorLabel);

        shieldNumbers = new FLabel("emulogic", "0");
        shieldNumbers.scale = .5f;
        shieldNumbers.alignment = FLabelAlignment.Left;
        shieldNumbers.x = (shieldMeter.x + (shieldMeter.width/2) + 4);
        shieldNumbers.y = shieldLabel.y;

        AddChild(shieldNumbers);
        shieldNumbers.sortZ = 5;


        armorNumbers = new FLabel("emulogic", "0");
        armorNumbers.scale = .5f;
        armorNumbers.alignment = FLabelAlignment.Left;
        armorNumbers.x = shieldNumbers.x;
        armorNumbers.y = shieldNumbers.y - 11;

        AddChild(armorNumbers);
        armorNumbers.sortZ = 5;

        nameLabel = new FLabel("emulogic", "Name");
        nameLabel.scale = .5f;

        nameLabel.y = (-(height / 2)) + 9;
        AddChild(nameLabel);
        nameLabel.sortZ = 5;

        // Runs before the cover exists but after every meter and label it touches. It leaves the
        // labels hidden and the meters at zero until a scanned ship is charged in.
        clearShip();

        cover = new FSprite("scanneruicover");

        AddChild(cover);
        cover.sortZ = 9;
    }

    /// <summary>
    /// Flicker for interference. Each call gives the ship and the readouts random alpha values, and
    /// with a 7-in-100 chance (93–99 out of 0–99) adds a static overlay.
    /// </summary>
    public void StaticImage()
    {
        staticing = true;
        if (ship != null)
        {
            ship.alpha = UnityEngine.Random.Range(0f, 1f);
        }
        shieldLabel.alpha = UnityEngine.Random.Range(0f, 1f);
        shieldMeter.alpha = UnityEngine.Random.Range(0f, 1f);
        armorLabel.alpha = UnityEngine.Random.Range(0f, 1f);
        armorMeter.alpha = UnityEngine.Random.Range(0f, 1f);
        armorNumbers.alpha = UnityEngine.Random.Range(0f, 1f);
        shieldNumbers.alpha = UnityEngine.Random.Range(0f, 1f);

        if (statics == null)
        {
            statics = new List<CRobject>();
        }

        int randy = UnityEngine.Random.Range(0, 100);

        if (randy > 92)
        {
            CRobject staticIM = new CRobject();
            // The integer overload of Random.Range excludes its maximum, so this gives 1–4.
            int STATi = UnityEngine.Random.Range(1, 5);

            if (STATi < 1)
            {
                STATi = 1;
            }
            else if (STATi > 4)
            {
                STATi = 4;
            }
            staticIM.setSprite("scanstatic" + STATi);
            AddChild(staticIM);
            staticIM.sortZ = 50;
            staticIM.MoveToFront();
            statics.Add(staticIM);
        }

        if (statics != null && statics.Count > 0)
        {
            // Each overlay's alpha drops by 0.1 × modspeed × deltaTime per call. The return after
            // a removal means at most one overlay is removed per call, and it also stops indexing
            // into the list after Remove has shifted it.
            for (int i = 0; i < statics.Count; i++)
            {
                statics[i].alpha -= (.1f * SettingsManager.modspeed * UnityEngine.Time.deltaTime);

                if (statics[i].alpha <= 0)
                {
                    statics[i].RemoveAllChildren();
                    statics[i].RemoveFromContainer();
                    statics.Remove(statics[i]);
                    return;
                }

            }
        }
    }

    /// <summary>
    /// Restores full alpha on the ship and the readouts and removes every static overlay.
    /// </summary>
    public void ResetStatic()
    {
        if (ship!=null)
        {
            ship.alpha = 1f;
        }
        shieldLabel.alpha = 1f;
        shieldMeter.alpha = 1f;
        armorLabel.alpha = 1f;
        armorMeter.alpha = 1f;
        armorNumbers.alpha = 1f;
        shieldNumbers.alpha = 1f;

        if (statics != null && statics.Count > 0)
        {
            foreach (CRobject CR in statics)
            {
                CR.RemoveAllChildren();
                CR.RemoveFromContainer();
            }
            statics.Clear();
        }
    }

    /// <summary>
    /// Starts a scan only when a ship is shown that is not scanned, not dead and not already being
    /// scanned, and the currently visible player ship has crew. It hides the ship image, plays the
    /// scan effect and marks the left click as used.
    /// </summary>
    private void HandleSignalRelease(FButton button)
    {
        if (ship != null && !ship.isScanned && !ship.dead && !ship.beingScanned && ShipManager.getCurrentlyVisibleShip().crewCount > 0)
        {
            CRSoundManager.playSoundEffect("sonar_ping");

            ship.beingScanned = true;

            ship.isVisible = false;
            SpecialFX.runSpecialEffect(scanEffect);
            AddChild(scanEffect);

            MouseManager.registerLeftUsed();
        }
    }

    /// <summary>
    /// Stats and the name are only displayed for a scanned ship, but the static bookkeeping at the
    /// end runs every call.
    /// </summary>
    public void updateStats(Ship ship)
    {
        if (ship.isScanned)
        {
            hasData = true;
            float[] arm = { ship.armor, ship.armorOrig };
            float[] she = { ship.shields, ship.shieldOrig };

            updateArmor(arm);
            updateShields(she);
            if (ranCharge == false)
            {
                runMeterCharge();
            }
            

            if (currentName != ship.shipName)
            {
                currentName = ship.shipName;
                string name = string.Empty;
                // Copies at most maxLetters characters. For example, "Interceptor Mk II" (17
                // characters) becomes "Interceptor M".
                for (int k = 0; k < maxLetters; k++)
                {
                    if (k < currentName.Length)
                    {
                        name = name + currentName[k];
                    }
                }

                nameLabel.text = name;
            }
        }

        // Static ran on the previous frame but not on this one, so the display is restored once.
        if (prevstatic == true && staticing == false)
        {
            ResetStatic();
        }
        prevstatic = staticing;
        // Cleared on every call, so staticing reflects only StaticImage calls made since the last
        // updateStats.
        staticing = false;
    }

    /// <summary>
    /// amount is {current, max}. Example: 45 of 60 gives conversion 0.6 and amt 75, so tens is 15
    /// and the sprite is "armor15", while the label shows the floored raw value, 45. Unchanged
    /// readings are skipped. A max of zero or less shows an empty meter and "0.0".
    /// </summary>
    private void updateArmor(float[] amount)
    {
        if (currentArmor != amount[0])
        {
            currentArmor = amount[0];

            if (amount[1] > 0)
            {
                float conversion = amount[1] / 100;
                float amt = amount[0] / conversion;

                int tens = (int)Mathf.Floor(amt / 5);

                armorPercent = tens;

                if (ranCharge == true)
                {
                    armorMeter.element = Futile.atlasManager.GetElementWithName("armor" + tens);
                }
                armorNumbers.text = ((int)Mathf.Floor(currentArmor)).ToString();
            }
            else
            {
                armorMeter.element = Futile.atlasManager.GetElementWithName("armor" + 0);
                armorNumbers.text = "0.0";
            }
        }
    }

    /// <summary>
    /// Each time the cooldown expires, every meter with a nonzero target steps one frame, from 0 up
    /// to and including its target, and the powerup sound plays unless tactical pause is on.
    /// Example: armor target 15 and shield target 0 takes 16 steps and leaves chargeArmor at 16,
    /// which sets ranCharge.
    /// </summary>
    public void runMeterCharge()
    {
        // Reveals the labels and numbers that clearShip hid.
        if (armorLabel.isVisible == false)
        {
            armorLabel.isVisible = true;
            shieldLabel.isVisible = true;
            shieldNumbers.isVisible = true;
            armorNumbers.isVisible = true;
        }

        cooldown -= .1f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
        if (cooldown <= 0f)
        {
            cooldown = cooldownOG;

            bool playedChargeSound = false;

            if (chargeArmor <= armorPercent && armorPercent > 0)
            {
                armorMeter.element = Futile.atlasManager.GetElementWithName("armor" + (chargeArmor));
                chargeArmor++;
                playedChargeSound = true;
            }

            if (chargeShield <= shieldPercent && shieldPercent> 0)
            {
                shieldMeter.element = Futile.atlasManager.GetElementWithName("shields" + (chargeShield));
                chargeShield++;
                playedChargeSound = true;
            }

            if (playedChargeSound == true && !PauseManager.tacticalPause)
            {
                CRSoundManager.playSoundEffect("powerup");
            }

            if (chargeArmor >= armorPercent && chargeShield >= shieldPercent)
            {
                ranCharge = true;
            }
        }
    }

    private void updateShields(float[] amount)
    {
        if (currentShield != amount[0])
        {
            currentShield = amount[0];

            if (amount[1] > 0)
            {
                float conversion = amount[1] / 100;
                float amt = amount[0] / conversion;

                int tens = (int)Mathf.Floor(amt / 5);

                shieldPercent = tens;

                if (ranCharge == true)
                {
                    shieldMeter.element = Futile.atlasManager.GetElementWithName("shields" + tens);
                }
                shieldNumbers.text = ((int)Mathf.Floor(currentShield)).ToString();
            }
            else
            {
                shieldMeter.element = Futile.atlasManager.GetElementWithName("shields" + 0);
                shieldNumbers.text = "0.0";
            }
        }
    }

    /// <summary>
    /// Detaches the current ship and returns the panel to its empty state: hidden labels, zero
    /// meters, blank name, and ranCharge false so the next scanned ship replays the charge
    /// animation.
    /// </summary>
    public void clearShip()
    {
        if (ship != null)
        {
            RemoveChild(ship);
            ship = null;
        }

        float[] arm = { 0, 100 };
        float[] she = { 0, 100 };

        shieldPercent = 0;
        armorPercent = 0;
        currentArmor = 0;
        currentShield = 0; 
        updateArmor(arm);
        updateShields(she);
        chargeShield = 0;
        chargeArmor = 0;

        armorNumbers.isVisible = false;
        shieldNumbers.isVisible = false;
        shieldLabel.isVisible = false;
        armorLabel.isVisible = false;

        shieldPercent = 0;
        armorPercent = 0;
        currentArmor = 0;
        currentShield = 0;
        updateArmor(arm);
        updateShields(she);
        // The sentinels are restored so the next real reading always differs and triggers a
        // refresh.
        currentArmor = 999999999;
        currentShield = 999999999;
        chargeShield = 0;
        chargeArmor = 0;
        ranCharge = false;
        shieldMeter.element = Futile.atlasManager.GetElementWithName("shields" + 0);
        armorMeter.element = Futile.atlasManager.GetElementWithName("armor" + 0);
        nameLabel.text = string.Empty;
    }

    /// <summary>
    /// Stops the effect when there is no ship, no scan in progress, or no combat. Otherwise, while
    /// scanTime is positive, it restarts the effect each time it completes, so the effect loops for
    /// the length of the scan.
    /// </summary>
    private void handleScanning()
    {
        if (ship == null || !ship.beingScanned || !CombatManager.inCombat)
        {
            scanEffect.isComplete = true;
        }
        else if (ship != null && ship.scanTime >0 && ship.beingScanned)
        {
            if (scanEffect.isComplete)
            {
                scanEffect.reset();
                AddChild(scanEffect);
                scanEffect.x = scanspot.x;
                scanEffect.y = scanspot.y;
                SpecialFX.runSpecialEffect(scanEffect);
            }
        }
    }

    public new void update(bool shutDown)
    {
        // Alpha snaps straight to 0 or 1 with shutDown; no fade.
        if (alpha > 0 && shutDown)
        {
            alpha = 0;
        }
        else if (alpha < 1 && !shutDown)
        {
            alpha = 1;
        }

        if (ship != null && ship.beingScanned)
        {
            handleScanning();
        }

        if (ship != null)
        {
            // Shows the ship image again once no scan is hiding it, as long as armor is positive.
            if (!ship.isVisible && ship.armor > 0 && !ship.beingScanned)
            {
                ship.isVisible = true;
            }
            updateStats(ship);

            if (ship.alpha <= 1)
            {
                // Fades in from the 0 set on swap-in. At modspeed 1, 0.05 per second takes 20
                // seconds to reach full alpha, unless StaticImage changes it first.
                ship.alpha = ship.alpha + (.05f * SettingsManager.modspeed * Time.deltaTime);

            }
        }

        // Blanks the meters, name and numbers but keeps the ship attached.
        if (CombatManager.pleaseClearDetails)
        {
            CombatManager.pleaseClearDetails = false;
            shieldMeter.element = Futile.atlasManager.GetElementWithName("shields" + 0);
            armorMeter.element = Futile.atlasManager.GetElementWithName("armor" + 0);
            nameLabel.text = string.Empty;
            armorNumbers.text = string.Empty;
            shieldNumbers.text = string.Empty;
        }

        if (CombatManager.pleaseDisplayEnemyImages)
        {
            CombatManager.pleaseDisplayEnemyImages = false;
            // The pending remove flag is consumed too, so the block at the end of this method does
            // not clear the ship that was just added.
            CombatManager.pleaseRemoveEnemyImages = false;
            if (ship != null)
            {
                clearShip();
            }
            ship = CombatManager.getTheCurrentSelectedEnemyShip();
            ship.alpha = 0;
            addImageToScanner(ship);
            if (ship.isScanned)
            {
                // This assignment makes the following comparison differ unless the ship's name
                // equals this literal, so the name label is rewritten even when currentName
                // already held the ship name.
                currentName = "fluffer";
                if (currentName != ship.shipName)
                {
                    currentName = ship.shipName;
                    string name = string.Empty;
                    for (int k = 0; k < maxLetters; k++)
                    {
                        if (k < currentName.Length)
                        {
                            name = name + currentName[k];
                        }
                    }

                    nameLabel.text = name;
                }
            }
            else if (ship.unknownName != null && nameLabel.text != ship.unknownName)
            {
                nameLabel.text = ship.unknownName;
                if (currentName != ship.unknownName)
                {
                    currentName = ship.unknownName;
                    string name = string.Empty;
                    for (int k = 0; k < maxLetters; k++)
                    {
                        if (k < currentName.Length)
                        {
                            name = name + currentName[k];
                        }
                    }

                    nameLabel.text = name;
                }
            }

            if (!ship.beingScanned)
            {
                ship.isVisible = true;
            }
        }

        // Only reached when no display request came in this frame, because that branch clears this
        // flag.
        if (CombatManager.pleaseRemoveEnemyImages)
        {
            CombatManager.pleaseRemoveEnemyImages = false;
            clearShip();
        }
    }

    /// <summary>
    /// y is the panel's centre, so this keeps the bottom edge (y − height/2) at or above the
    /// screen's bottom edge.
    /// </summary>
    public void InPosition()
    {
        if (y < (-Futile.screen.halfHeight + height / 2))
        {
            y = (-Futile.screen.halfHeight + height / 2);
        }
    }

    public void addImageToScanner(CRobject ob)
    {
        ob.x = scanspot.x;
        ob.y = scanspot.y;
        ob.sortZ = 5;
        AddChild(ob);
    }

    /// <summary>
    /// Slides down one step per call until only the top 10 units remain on screen; the top edge is
    /// then at −halfHeight + 10.
    /// </summary>
    public void minimize()
    {
        if (isMinimized == false)
        {
            y -= transferspeed * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
            if (y <= (-Futile.screen.halfHeight - height / 2)+10)
            {
                isMinimized = true;
                y = (-Futile.screen.halfHeight - height / 2) + 10;
            }
        }
    }

    /// <summary>
    /// Slides up one step per call until the bottom edge rests on the bottom of the screen,
    /// matching the InPosition limit.
    /// </summary>
    public void maximize()
    {
        if (isMinimized == true)
        {
            y += transferspeed * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
            if (y >= (-Futile.screen.halfHeight + height / 2))
            {
                isMinimized = false;
                y = (-Futile.screen.halfHeight + height / 2);
            }

        }
    }
}
