/// <summary>
/// Shows the ship's spare energy pool and three subsystem meters (engines, stations, weapons), and
/// moves energy between the pool and the subsystems. On each frame, updateEnergy first applies the
/// plus and minus clicks that the meters have flagged, changing the Ship's fields. It then pushes
/// the ship's values to the four displays. A display changes its sprite, hover text and effects
/// only when its value differs from the cached one. The cached fields start at 999999, so the first
/// update refreshes everything. empActive and empInactive tint all four displays red and
/// translucent, or back to normal. A subsystem meter also returns to white by itself when its
/// energy changes to a positive value.
/// </summary>
public class MUIenergy : MUIobject
{
    private FSprite energyMeter;
    private MUIenergyMeter systemMeter;
    private MUIenergyMeter engineMeter;
    private MUIenergyMeter equipmentMeter;

    /// <summary>
    /// These are the last values shown. The 999999 start differs from any real energy, so the first
    /// update of each meter always loads a sprite and hover text.
    /// </summary>
    private int currentEnergy = 999999;
    private int currentSystemEnergy = 999999;
    private int currentEngineEnergy = 999999;
    private int currentEquipmentEnergy = 999999;

    public MUIenergy() : base()
    {
        setSprite("energyui");

        energyMeter = new FSprite("energybar0");
        // Counts up from the panel's bottom edge (-height / 2), so the pool bar sits near the
        // bottom and stays there if the panel art changes height.
        energyMeter.y = -height / 2 + energyMeter.height + 7.5f;
        energyMeter.x = energyMeter.width / 4 - 1;
        AddChild(energyMeter);

        FLabel energyLabel = new FLabel("emulogic", "EN");
        energyLabel.scale = 0.5f;
        // Sprites and labels are centred on their x, so this puts the label's right edge at the
        // bar's left edge.
        energyLabel.x = energyMeter.x - energyMeter.width / 2 - energyLabel.textRect.width / 2;
        energyLabel.y = energyMeter.y - 1;
        AddChild(energyLabel);

        engineMeter = new MUIenergyMeter();
        engineMeter.x = -5.5f;
        // The engine meter goes at the top. Each later meter is placed one meter height plus 1
        // unit below the one before it.
        engineMeter.y = height / 2 - engineMeter.height / 2 - 1;
        AddChild(engineMeter);
        engineMeter.setIcon("enginepowericon");

        systemMeter = new MUIenergyMeter();
        systemMeter.y = engineMeter.y - engineMeter.height - 1;
        systemMeter.x = engineMeter.x;
        AddChild(systemMeter);
        systemMeter.setIcon("systempowericon");

        equipmentMeter = new MUIenergyMeter();
        equipmentMeter.x = engineMeter.x;
        equipmentMeter.y = systemMeter.y - systemMeter.height - 1;
        AddChild(equipmentMeter);
        equipmentMeter.setIcon("equippowericon");
    }

    /// <summary>
    /// Dims all four displays to translucent red. The subsystem update methods undo this per meter
    /// once that meter's energy changes to above zero. The pool bar stays tinted until empInactive.
    /// </summary>
    public void empActive()
    {
        this.energyMeter.color = UnityEngine.Color.red;
        this.energyMeter.alpha = 0.4f;
        this.equipmentMeter.setColor(UnityEngine.Color.red);
        this.equipmentMeter.alpha = 0.4f;
        this.engineMeter.setColor(UnityEngine.Color.red);
        this.engineMeter.alpha = 0.4f;
        this.systemMeter.setColor(UnityEngine.Color.red);
        this.systemMeter.alpha = 0.4f;
    }
    public void empInactive()
    {
        this.energyMeter.color = UnityEngine.Color.white;
        this.energyMeter.alpha = 1f;
        this.equipmentMeter.setColor(UnityEngine.Color.white);
        this.equipmentMeter.alpha = 1f;
        this.engineMeter.setColor(UnityEngine.Color.white);
        this.engineMeter.alpha = 1f;
        this.systemMeter.setColor(UnityEngine.Color.white);
        this.systemMeter.alpha = 1f;
    }
    /// <summary>
    /// Each call fades the icon a little (see MUIenergyMeter.blink), so these must be called every
    /// frame for the blink to show.
    /// </summary>
    public void blinkSystemsPower()
    {
        this.systemMeter.blink();
    }
    public void blinkEnginePower()
    {
        this.engineMeter.blink();
    }
    public void blinkWeaponPower()
    {
        this.equipmentMeter.blink();
    }

    public void initialSetPower()
    {
    }
    /// <summary>
    /// Turns the click flags set by the meter buttons into one-unit transfers between
    /// ship.currentEnergy (the pool) and a subsystem. Each subsystem is capped at 12, and every
    /// transfer needs at least one crewman.
    /// </summary>
    public void updateEnergyFromUserInput(Ship ship)
    {
        if (systemMeter.addPower)
        {
            // The flag is cleared before the checks, so a click is used up even when it is refused
            // and never repeats on a later frame.
            systemMeter.addPower = false;
            // Example: pool 3, systems 12 gives no change because the cap is reached. Pool 0 gives
            // no change either. Pool 3, systems 5, crew 2 gives pool 2, systems 6.
            if (ship.currentEnergy > 0 && ship.systemEnergy < 12 && ship.crewCount > 0)
            {
                ship.currentEnergy--;
                ship.systemEnergy++;

            }
            else if (ship.crewCount <= 0)
            {
                // The alert appears only when the lack of crew is the reason. An empty pool or a
                // full meter refuses silently.
                TextAlertManager.newSingleStringAlert("This ship has no crewmen to activate its systems");
            }
        }
        if (systemMeter.removePower)
        {
            systemMeter.removePower = false;
            // Removing power needs only energy in the subsystem. The pool has no upper limit here.
            if (ship.systemEnergy > 0 && ship.crewCount > 0)
            {
                ship.currentEnergy++;
                ship.systemEnergy--;

            }
            else if (ship.crewCount <= 0)
            {
                TextAlertManager.newSingleStringAlert("This ship has no crewmen to activate its systems");
            }
        }

        // Same rules as the systems meter, applied to ship.engineEnergy.
        if (engineMeter.addPower)
        {
            engineMeter.addPower = false;
            if (ship.currentEnergy > 0 && ship.engineEnergy < 12 && ship.crewCount > 0)
            {
                ship.currentEnergy--;
                ship.engineEnergy++;

            }
            else if (ship.crewCount <= 0)
            {
                TextAlertManager.newSingleStringAlert("This ship has no crewmen to activate its systems");
            }


        }
        if (engineMeter.removePower)
        {
            engineMeter.removePower = false;
            if (ship.engineEnergy > 0 && ship.crewCount > 0)
            {
                ship.currentEnergy++;
                ship.engineEnergy--;
            }
            else if (ship.crewCount <= 0)
            {
                TextAlertManager.newSingleStringAlert("This ship has no crewmen to activate its systems");
            }

        }
        // The equipment meter drives ship.weaponEnergy, with the same cap of 12 and the same crew
        // rule.
        if (equipmentMeter.addPower)
        {
            equipmentMeter.addPower = false;
            if (ship.currentEnergy > 0 && ship.weaponEnergy < 12 && ship.crewCount > 0)
            {
                ship.currentEnergy--;
                ship.weaponEnergy++;

            }
            else if (ship.crewCount <= 0)
            {
                TextAlertManager.newSingleStringAlert("This ship has no crewmen to activate its systems");
            }

        }
        if (equipmentMeter.removePower)
        {
            equipmentMeter.removePower = false;
            if (ship.weaponEnergy > 0 && ship.crewCount > 0)
            {
                ship.currentEnergy++;
                ship.weaponEnergy--;

            }
            else if (ship.crewCount <= 0)
            {
                TextAlertManager.newSingleStringAlert("This ship has no crewmen to activate its systems");
            }

        }
    }
    /// <summary>
    /// User input is applied first, so the meters below show the new values on the same frame as
    /// the click.
    /// </summary>
    public void updateEnergy(Ship ship)
    {
        updateEnergyFromUserInput(ship);
        updateCurrentEnergy(ship.currentEnergy);
        updateCurrentEngineEnergy(ship.engineEnergy);
        updateCurrentSystemsEnergy(ship.systemEnergy);
        updateCurrentEquipmentEnergy(ship.weaponEnergy);
    }

    /// <summary>
    /// The pool bar has sprites energybar0 to energybar26. Values are clamped into that range, so
    /// 30 shows energybar26 and -2 shows energybar0.
    /// </summary>
    public void updateCurrentEnergy(int energy)
    {
        if (energy != currentEnergy)
        {
            currentEnergy = energy;
            int whichSprite = energy;
            if (whichSprite > 26)
            {
                whichSprite = 26;
            }
            else if (whichSprite < 0)
            {
                whichSprite = 0;
            }
            energyMeter.element = Futile.atlasManager.GetElementWithName("energybar" + whichSprite);
        }

    }
    /// <summary>
    /// The cursor check and the hover check run on every call, even without a value change, so the
    /// cursor icon and hover info follow the mouse each frame.
    /// </summary>
    public void updateCurrentSystemsEnergy(int energy)
    {
        systemMeter.checkForIcon();
        HoverInfoManager.checkIfHovering(systemMeter);
        if (energy != currentSystemEnergy)
        {
            // The previous value is kept before it is overwritten, so the effect check below can
            // compare old and new.
            int oldEnergy = currentSystemEnergy;
            currentSystemEnergy = energy;
            int whichSprite = energy;
            if (whichSprite > 12)
            {
                whichSprite = 26;
            }
            else if (whichSprite < 0)
            {
                whichSprite = 0;
            }
            systemMeter.setMeterWithElement(Futile.atlasManager.GetElementWithName("energymeter_systems" + whichSprite));
            // The hover text shows the raw energy, not the clamped sprite index.
            systemMeter.setNewHoverText("Stations: " + energy + " EN");

            if (energy > (oldEnergy + 100))
            {
                TextFX statFX = new TextFX("+stations", this.GetPosition(), UnityEngine.Color.green);
                statFX.start.y += engineMeter.y;

                statFX.x = this.x;
                statFX.y = this.y + engineMeter.y;
                container.AddChild(statFX);
                SpecialFX.runTextEffect(statFX);

            }
            // Clears an EMP tint from this meter once it holds power again.
            if (energy > 0 && systemMeter.currentColor() != UnityEngine.Color.white)
            {
                systemMeter.setColor(UnityEngine.Color.white);
                systemMeter.alpha = 1f;
            }

        }
    }
    public void updateCurrentEngineEnergy(int energy)
    {
        HoverInfoManager.checkIfHovering(engineMeter);
        engineMeter.checkForIcon();
        if (energy != currentEngineEnergy)
        {
            int oldEnergy = currentEngineEnergy;
            currentEngineEnergy = energy;
            int whichSprite = energy;
            if (whichSprite > 12)
            {
                whichSprite = 26;
            }
            else if (whichSprite < 0)
            {
                whichSprite = 0;
            }

            engineMeter.setMeterWithElement(Futile.atlasManager.GetElementWithName("energymeter_engines" + whichSprite));
            engineMeter.setNewHoverText("Engines: " + energy + " EN");

            // Example: a change from 1 to 0 plays red "-engines", and a change from 0 to 3 plays
            // green "+engines". A change from 3 to 4 plays nothing, because the old value was not
            // 0.
            if(energy <= 0)
            {
                TextFX statFX = new TextFX("-engines", this.GetPosition(), UnityEngine.Color.red);
                statFX.start.y += engineMeter.y;

                statFX.x = this.x;
                statFX.y = this.y + engineMeter.y;
                container.AddChild(statFX);
                SpecialFX.runTextEffect(statFX);
            }
            else if(energy > oldEnergy && oldEnergy == 0)
            {
                TextFX statFX = new TextFX("+engines", this.GetPosition(), UnityEngine.Color.green);
                statFX.start.y += engineMeter.y;

                statFX.x = this.x;
                statFX.y = this.y + engineMeter.y;
                container.AddChild(statFX);
                SpecialFX.runTextEffect(statFX);
            }

            if(energy > 0 && engineMeter.currentColor() != UnityEngine.Color.white)
            {
                engineMeter.setColor(UnityEngine.Color.white);
                engineMeter.alpha = 1f;
            }

        }
    }
    public void updateCurrentEquipmentEnergy(int energy)
    {
        HoverInfoManager.checkIfHovering(equipmentMeter);
        equipmentMeter.checkForIcon();
        if (energy != currentEquipmentEnergy)
        {
            int oldEnergy = currentEquipmentEnergy;
            currentEquipmentEnergy = energy;
            int whichSprite = energy;
            if (whichSprite > 12)
            {
                whichSprite = 26;
            }
            else if (whichSprite < 0)
            {
                whichSprite = 0;
            }
            equipmentMeter.setMeterWithElement(Futile.atlasManager.GetElementWithName("energymeter_equipment" + whichSprite));
            // The equipment meter is labelled "Weapons" and reports ship.weaponEnergy.
            equipmentMeter.setNewHoverText("Weapons: " + energy + " EN");

            if (energy > (oldEnergy + 100))
            {
                TextFX statFX = new TextFX("+weapons", this.GetPosition(), UnityEngine.Color.green);
                statFX.start.y += engineMeter.y;

                statFX.x = this.x;
                statFX.y = this.y + engineMeter.y;
                container.AddChild(statFX);
                SpecialFX.runTextEffect(statFX);

            }
            // Same EMP-tint reset as the other subsystem meters.
            if (energy > 0 && equipmentMeter.currentColor() != UnityEngine.Color.white)
            {
                equipmentMeter.setColor(UnityEngine.Color.white);
                equipmentMeter.alpha = 1f;
            }
        }
    }
}
