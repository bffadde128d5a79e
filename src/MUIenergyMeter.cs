/*
 * A single power meter row: background, fill sprite, optional icon, and plus and minus buttons.
 * Button releases only set the public addPower and removePower flags. The owning panel reads and
 * clears those flags, so the meter never changes ship state itself.
 */
using System;

public class MUIenergyMeter : CRinteractable
{
    /// <summary>
    /// Static, so setting it blocks the buttons of every meter at once.
    /// </summary>
    public static bool disable = false;
    public bool isSystem;
    public bool isEngine;
    public bool isEquip;
    public bool addPower;
    public bool removePower;
    private FSprite icon;
    private FSprite meter;
    private FButton powerUp;
    private FButton powerDown;

    public MUIenergyMeter()
    {
        setSprite("powerMeter");
        hoverInfo = "EN:0";
        shouldSortByZ = true;
        this.meter = new FSprite("energymeter_engines0");
        this.meter.x = 9;
        AddChild(this.meter);
        // Draw order: fill at 1, buttons at 2, icon at 3 (setIcon), so the icon draws above the
        // rest.
        this.meter.sortZ = 1f;
        powerUp = new FButton("powerplusUP", "powerplusDOWN");
        powerUp.x = width / 2 - powerUp.sprite.width / 2;
        AddChild(powerUp);
        powerUp.sortZ = 2f;
        powerDown = new FButton("powernegUP", "powernegDOWN");
        powerDown.x = -13;
        AddChild(powerDown);
        powerDown.sortZ = 2f;
        // The plus button's release sets addPower and the minus button's release sets removePower,
        // whatever the handler names suggest.
        powerUp.SignalRelease += HandleDownSignalRelease;
        powerDown.SignalRelease += HandleUpSignalRelease;
    }

    void HandleDownSignalRelease(FButton button)
    {
        if (!disable)
        {
            this.addPower = true;
            MouseManager.registerLeftUsed();
            // Pressing either button also ends any blink by restoring the icon to white and fully
            // opaque.
            if (icon != null && icon.color != UnityEngine.Color.white)
            {
                icon.color = UnityEngine.Color.white;
                icon.alpha = 1f;
            }
        }
    }
    void HandleUpSignalRelease(FButton button)
    {
        if (!disable)
        {
            this.removePower = true;
            MouseManager.registerLeftUsed();
            if (icon != null && icon.color != UnityEngine.Color.white)
            {
                icon.color = UnityEngine.Color.white;
                icon.alpha = 1f;
            }
        }
    }
    public FSprite GetIcon()
    {
        return this.icon;
    }
    public void setIcon(string str)
    {
        this.icon = new FSprite(str);
        this.icon.x = -(this.width / 2) + this.icon.width / 2;
        this.AddChild(this.icon);
        this.icon.sortZ = 3f;
    }
    /// <summary>
    /// Asks MouseManager for the plus or minus cursor while the mouse is over the matching button.
    /// </summary>
    public void checkForIcon()
    {
        UnityEngine.Vector2 localPos = GetLocalMousePosition();


        if (this.powerUp.boundingBox().Contains(localPos))
        {
            MouseManager.addCursor();
        }
        else if (this.powerDown.boundingBox().Contains(localPos))
        {
            MouseManager.subtractCursor();
        }
    }
    /// <summary>
    /// Each call turns the icon red and lowers its alpha by deltaTime times modspeed times 0.01. It
    /// wraps back to 1 at zero. The red stays until a button is pressed.
    /// </summary>
    public void blink()
    {
        if (icon != null)
        {
            if (icon.color != UnityEngine.Color.red)
            {
                icon.color = UnityEngine.Color.red;

            }
            icon.alpha -= .01f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
            if (icon.alpha <= 0)
            {
                icon.alpha = 1f;
            }
        }

    }
    public void setMeterWithElement(FAtlasElement element)
    {
        this.meter.element = element;
    }

}
