/// <summary>
/// A panel of six gun slots stacked 9 units apart, starting at y = 18. Each update matches every
/// slot to the same index in ship.getGuns(). A slot is re-equipped when it holds a different gun
/// object, and cleared and powered down when its entry becomes null. Every slot then runs its own
/// update. Number keys 1 to 6 set hotkeyTurnOn on the matching slot, but only if it holds a gun.
/// </summary>
public class MUIguns : MUIobject
{
    private MUIGunSlot[] slots;

    public MUIguns() : base()
    {
        setSprite("gunui");
        // The slot count is fixed at 6, and update reads ship.getGuns() up to index 5.
        this.slots = new MUIGunSlot[6];
        float y = 18f;
        float x = 56f;
        for (int i = 0; i < 6; i++)
        {
            MUIGunSlot gunSlot = new MUIGunSlot();
            gunSlot.buttonnumber = i + 1;
            gunSlot.gunSlot = i;
            this.slots[i] = gunSlot;
            this.AddChild(gunSlot);
            gunSlot.x = x;
            gunSlot.y = y;
            y -= 9f;

        }
    }
    public void update(Ship ship)
    {
        for (int i = 0; i < 6; i++)
        {
            if (ship.getGuns()[i] != null)
            {
                // Compares by reference, so a different gun object in the same index is
                // re-equipped even if it is equal in content.
                if (this.slots[i].getGunData() == null || this.slots[i].getGunData() != ship.getGuns()[i])
                {
                    this.slots[i].clearData();
                    this.slots[i].equip(ship.getGuns()[i]);

                }
            }
            else if ((ship.getGuns()[i] == null) && this.slots[i].isEquipped)
            {
                // Runs only for slots still marked equipped, so an empty slot is not powered down
                // again on every frame.
                this.slots[i].clearData();
                this.slots[i].powerDown();
            }
            this.slots[i].update();
        }

        // GetKeyUp is true only on the frame the key is released, so holding the key sets the flag
        // once.
        if(UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha1) && slots[0].getGunData() != null)
        {
            slots[0].hotkeyTurnOn = true;
        }

        if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha2) && slots[1].getGunData() != null)
        {
            slots[1].hotkeyTurnOn = true;
        }

        if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha3) && slots[2].getGunData() != null)
        {
            slots[2].hotkeyTurnOn = true;
        }

        if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha4) && slots[3].getGunData() != null)
        {
            slots[3].hotkeyTurnOn = true;
        }

        if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha5) && slots[4].getGunData() != null)
        {
            slots[4].hotkeyTurnOn = true;
        }

        if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha6) && slots[5].getGunData() != null)
        {
            slots[5].hotkeyTurnOn = true;
        }
    }
    /// <summary>
    /// Fills only an empty slot. An occupied slot keeps its gun. slot must be 0 to 5.
    /// </summary>
    public void equipGunToSlot(int slot, ShipGun gun)
    {
        if (!this.slots[slot].filled())
        {
            this.slots[slot].equip(gun);

        }
    }
}
