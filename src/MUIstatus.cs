/*
 * Shows the player ship's status: shield and armor meters with labels and numbers, icons for hull
 * repair and shield charging, a glow while conditions are active, and a row of condition icons.
 * updateStats(ship) runs each frame. It detaches the text-box labels while the panel is hidden,
 * handles hover on the two icons, and refreshes the meters, which first animate up from zero as in
 * the scanner panel but with sprite indices capped at 20. It then lays out the conditions and
 * toggles the indicators. FlashShield and FlashArmor float a "+n" text effect beside a meter.
 */
using System;
using System.Linq;
using UnityEngine;

public class MUIstatus : MUIobject
{
    private CRTextBox armorLabel;
    private CRTextBox shieldLabel;
    
    private FLabel armorNumbers;
    private FLabel shieldNumbers;

    private FSprite armorMeter;
    private FSprite shieldMeter;

    private CRInfoObject autorep;

    private CRInfoObject autorcharge;

    public bool ranCharge=false;

    private int shieldPercent = 0;
    private int armorPercent = 0;

    private FSprite glowSprite;

    private int chargeShield = 0;
    private int chargeArmor = 0;

    /// <summary>
    /// The ship whose condition objects are currently parented here; when a different ship is
    /// passed in, those objects are detached.
    /// </summary>
    private Ship s;

    private float currentArmor = 999999999;
    private float currentShield = 999999999;
    /// <summary>
    /// At modspeed 1, each charge step takes 5 seconds, since the cooldown falls by 0.1 per second.
    /// </summary>
    private float cooldown = .5f;
    private float cooldownOG = .5f;

    public int counter = 20;

    /// <summary>
    /// A sentinel that forces a condition layout on the first call and after a ship switch.
    /// </summary>
    private int conditionCount=999;

    public MUIstatus()
        : base()
    {
        setSprite("statusui");

        shieldMeter = new FSprite("shields0");
        armorMeter = new FSprite("armor0");

        shieldMeter.x = (-(shieldMeter.width / 2))+5;
        shieldMeter.y = height/2 - (shieldMeter.height / 2)-2;

        armorMeter.x = shieldMeter.x;
        armorMeter.y = shieldMeter.y - 12;

        AddChild(armorMeter);
        AddChild(shieldMeter);

            // The labels are right-aligned text boxes at half scale, centred 4 units left of the
            // meter's left edge.
            armorLabel = new CRTextBox(1, 1, 1000, .5f, FLabelAlignment.Right, false);
            armorLabel.middle = ((shieldMeter.x - (shieldMeter.width / 2))-4);
            armorLabel.top = armorMeter.y;

            shieldLabel = new CRTextBox(1, 1, 1000, .5f, FLabelAlignment.Right, false);
            shieldLabel.middle = armorLabel.middle;
            shieldLabel.top = shieldMeter.y;
            armorLabel.NewMessage("armor");
            shieldLabel.NewMessage("shield");

            AddChild(shieldLabel);
            AddChild(armorLabel);

        shieldNumbers = new FLabel("emulogic", string.Empty);
        shieldNumbers.scale = .5f;
        shieldNumbers.alignment = FLabelAlignment.Left;
        shieldNumbers.x = (shieldMeter.x + (shieldMeter.width/2) + 3);
        shieldNumbers.y = shieldMeter.y;

        AddChild(shieldNumbers);

        armorNumbers = new FLabel("emulogic", string.Empty);
        armorNumbers.scale = .5f;
        armorNumbers.alignment = FLabelAlignment.Left;
        armorNumbers.x = shieldNumbers.x; 
        armorNumbers.y = shieldNumbers.y - 12; 

        AddChild(armorNumbers);

        glowSprite = new FSprite("statglow");
        // Placed in the bottom-right corner of the panel, 3 units up and 14 units in from the
        // right edge.
        glowSprite.y = (-height / 2) + 3 + (glowSprite.height / 2);
        glowSprite.x = ((width / 2) - 14) - (glowSprite.width / 2);
        glowSprite.alpha = .9f;
        glowSprite.isVisible = false;

        AddChild(glowSprite);

        autorep = new CRInfoObject();
        autorep.setSprite("autorepicon");
        autorep.hoverInfo= "Hull repairing";
        autorep.y = armorMeter.y;
        autorep.x = (-(width / 2)) + 11;

        AddChild(autorep);

        autorep.isVisible = false;

        autorcharge = new CRInfoObject();
        autorcharge.setSprite("autochargeicon");
        autorcharge.hoverInfo = "Shield Charging";
        autorcharge.y = shieldMeter.y;
        autorcharge.x = (-(width / 2)) + 10;

        AddChild(autorcharge);
        autorcharge.isVisible = false;
    }

    /// <summary>
    /// Amounts of zero or less show nothing. The text is placed at the bottom of the shield meter
    /// in the colour from DBlime.
    /// </summary>
    public void FlashShield(int amount)
    {
        if (amount > 0)
        {
            TextFX clink = new TextFX("+" + amount, Vector2.zero, HexToColor(DBlime()));

            clink.x = shieldMeter.x;
            clink.y = shieldMeter.y - (shieldMeter.height/2);

            AddChild(clink);
            SpecialFX.runTextEffect(clink);
        }
    }

    public void FlashArmor(int amount)
    {
        if (amount > 0)
        {
            TextFX clink = new TextFX("+" + amount, Vector2.zero, HexToColor(DBlime()));

            clink.x = armorMeter.x-8;
            clink.y = armorMeter.y - (shieldMeter.height / 2);

            AddChild(clink);
            SpecialFX.runTextEffect(clink);
        }
    }

    public void hideLabels()
    {
        shieldLabel.isVisible = false;
        armorLabel.isVisible = false;
        
    }

    /// <summary>
    /// The labels are text boxes that are taken out of the display while the panel or its parent is
    /// hidden or fully transparent, and put back once it shows again.
    /// </summary>
    public void updateStats(Ship ship)
    {
        if (isVisible == false || container.isVisible == false || getBaseAlpha() <= 0 || alpha <=0)
        {
            if (shieldLabel.container != null)
            {
                shieldLabel.RemoveFromContainer();
                armorLabel.RemoveFromContainer();
            }
        }
        else
        {
            if (shieldLabel.container == null)
            {
                AddChild(shieldLabel);
                AddChild(armorLabel);
            }
        }

        if (autorep.isVisible)
        {
            if (autorep.boundingBox().Contains(GetLocalMousePosition()))
            {
                HoverInfoManager.checkIfHovering(autorep);
            }
        }

        if (autorcharge.isVisible)
        {
            if (autorcharge.boundingBox().Contains(GetLocalMousePosition()))
            {
                HoverInfoManager.checkIfHovering(autorcharge);
            }
        }

        float[] arm = { ship.armor, ship.armorOrig };
        float[] she = { ship.shields, ship.shieldOrig };

        updateArmor(arm);
        updateShields(she);
        if (ranCharge == false)
        {
            runMeterCharge();
        }
        updateConditions(ship);

        // The alert fires each time the charging icon turns on: when the ship has shield capacity,
        // its shields are below maximum and it has energy. The icon goes off when there is no
        // capacity, the shields are full, or the energy runs out.
        if (ship.shieldOrig > 0 && ship.shields < ship.shieldOrig && ship.currentEnergy > 0 && autorcharge.isVisible == false)
        {
            TextAlertManager.newSingleStringAlert("Excess power is now charging shields");
            autorcharge.isVisible = true;
        }
        else if (ship.shieldOrig == 0 || ship.shields == ship.shieldOrig || ship.currentEnergy <= 0)
        {
            if (autorcharge.isVisible == true)
            {
                autorcharge.isVisible = false;
            }
        }

        // The repair icon simply follows whether engAMT is positive.
        if (ship.engAMT > 0 && autorep.isVisible == false)
        {
            autorep.isVisible = true;
        }
        else if (ship.engAMT <=0 && autorep.isVisible)
        {
            autorep.isVisible = false;
        }

        if (ship.getAllShipConditions() != null && ship.getAllShipConditions().Count > 0)
        {
            if (glowSprite.isVisible == false)
            {
                glowSprite.isVisible = true;
            }
        }
        else
        {
            if (glowSprite.isVisible == true)
            {
                glowSprite.isVisible = false;
            }
        }

        if (glowSprite.isVisible)
        {
            // Flickers the glow between alpha 0.6 and 1.0 each frame.
            float alph = .8f;
            alph = alph + (UnityEngine.Random.Range(-.2f, .2f));
            glowSprite.alpha = alph;
        }

        armorLabel.update();
        shieldLabel.update();
    }

    /// <summary>
    /// Condition icons are parented to this panel from left to right, starting 50 units left of the
    /// right edge, each top-aligned 1 unit below the panel top. Layout reruns only when the count
    /// differs from the previous layout.
    /// </summary>
    public void updateConditions(Ship ship)
    {
        if (s != ship)
        {
            if (s != null && s.getAllShipConditions() != null)
            {
                foreach (ShipConditions sh in s.getAllShipConditions())
                {
                    sh.RemoveFromContainer();
                }
            }
            conditionCount = 999;
            s = ship;
        }

        if (s.getAllShipConditions() != null && s.getAllShipConditions().Count != conditionCount)
        {
            float x = (width / 2) - 50;
            foreach (ShipConditions sh in s.getAllShipConditions())
            {
                if (sh.hasImage == false)
                {
                    sh.setSprite(sh.imageString);
                }
                // Detaching before adding moves the condition from whatever parent it had.
                sh.RemoveFromContainer();
                AddChild(sh);
                sh.x = x;
                // The next icon's x moves on by half the width plus 3. Example: 10-wide icons land
                // at W/2 − 50, W/2 − 42, W/2 − 34.
                x += (sh.width / 2) +3;
                sh.y = (height / 2) - 1 - (sh.height / 2);
            }

            conditionCount = s.getAllShipConditions().Count;
        }
    }

    /// <summary>
    /// Works like the scanner's version, but the sprite index is capped at 20. Example: 130 of 100
    /// gives tens = 26, so the sprite is "armor20" while the label reads 130.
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
                    armorMeter.element = Futile.atlasManager.GetElementWithName("armor" + Mathf.Min(tens, 20));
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
    /// Steps each meter with a nonzero target one frame per expired cooldown, with the sprite index
    /// capped at 20. Unlike the scanner, it plays the sound even during tactical pause and does not
    /// reveal any labels.
    /// </summary>
    public void runMeterCharge()
    {
        cooldown -= .1f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
        if (cooldown <= 0f)
        {
            cooldown = cooldownOG;

            bool playedChargeSound = false;

            if (chargeArmor <= armorPercent && armorPercent > 0)
            {
                int val = chargeArmor;
                if (val > 20)
                {
                    val = 20;
                }
                armorMeter.element = Futile.atlasManager.GetElementWithName("armor" + val);
                chargeArmor++;
                playedChargeSound = true;
            }

            if (chargeShield <= shieldPercent && shieldPercent > 0)
            {
                int val = chargeShield;
                if (val > 20)
                {
                    val = 20;
                }
                shieldMeter.element = Futile.atlasManager.GetElementWithName("shields" + val);
                chargeShield++;
                playedChargeSound = true;
            }

            if (playedChargeSound)
            {
                CRSoundManager.playSoundEffect("powerup");
            }

            if (chargeArmor >= armorPercent && chargeShield >= shieldPercent)
            {
                ranCharge = true;
            }
        }
    }

    /// <summary>
    /// Like updateArmor: amount is {current, max}, and the sprite is only swapped after the charge
    /// animation has finished.
    /// </summary>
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
}
