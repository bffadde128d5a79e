/*
 * Drives a HUD panel showing the selected crewman's weapon sprite, a stepped ammo meter and hover
 * text with the weapon name and ammo. updateStats runs per frame. It swaps the weapon sprite
 * between the gun's on and off images by ammo, feeds current and max ammo to updateArmor, and
 * calls runMeterCharge until the meter has stepped up to its level. The shown crewman is tracked
 * by id. The meter and sprite are reset by clearStats, or when the player is null or unselected
 * and a sprite is shown.
 */
using UnityEngine;

public class HUDgun : MUIobject {
	/// <summary>
	/// Meter whose atlas element is swapped among frames named gstructure plus a step number.
	/// </summary>
	FSprite healthMeter;
    /// <summary>
    /// Until set, updateArmor changes the meter frame only for near-empty amounts and leaves the
    /// rest to runMeterCharge.
    /// </summary>
    public bool ranCharge;
	float currenthealth = 1000000000;
	/// <summary>
	/// Drained by 0.1 * modspeed * deltaTime per runMeterCharge call and refilled from cooldownOG,
	/// so frame time and the speed setting pace the meter steps.
	/// </summary>
	float cooldown = 0.5f;
	float cooldownOG = 0.5f;
	/// <summary>
	/// Meter level in five-percent steps, 0 to 20 from empty to full ammo.
	/// </summary>
	int healthPercent;
	public int counter = 20;
	/// <summary>
	/// Next frame the charge shows; clearStats resets it to 0 so charging starts at the empty
	/// frame.
	/// </summary>
	int chargehealth = 01968999;
	CRobject weaponSprite;

    public HUDgun()
        : base()
	{

		setSprite("hudgun");//placeholder empty background for now

		healthMeter = new FSprite("gstructure0");
		healthMeter.x = 10;
		healthMeter.y = 0;
		AddChild(healthMeter);
        hoverInfo = string.Empty;
	}

    public void clearStats()
    {
        float[] amount = new float[2];
        amount[0] = 0;
        amount[1] = 100;
        // Called before ranCharge is cleared; an amount of 0 passes the near-empty test, so the
        // frame drops to gstructure0 unless the stored amount is already 0.
        updateArmor(amount);
        chargehealth = 0;
        this.ranCharge = false;
        healthPercent = 0;
        this.hoverInfo = string.Empty;
        if(weaponSprite != null) {
            weaponSprite.RemoveAllChildren();
            weaponSprite.RemoveFromContainer();
            weaponSprite = null;
        }
    }

    public void updateStats(Crewmen player)
    {
        if(!PlanetUI.inventoryUP()) {
            HoverInfoManager.checkIfHovering(this);
        }
        // Clearing id makes the next selected crewman count as new.
        if(player == null) {
            if(id != string.Empty) {
                id = string.Empty;
            }
			
        }
        if(player != null && player.isSelected) {
				
            // Runs only when the selected crewman changes; a crewman with no gun gets an empty
            // meter and no weapon sprite.
            if(player.id != id) {
                id = player.id;
                if(player.getGun() != null) {
                    if(player.getGun().currentAmmo > 0) {
                        updateWeaponSprite(player.getGun().onSprite);
                    } else if(player.getGun().currentAmmo <= 0) {
                        updateWeaponSprite(player.getGun().offSprite);
                    }
                   
                    this.hoverInfo = player.getGun().name;
                    if(!player.getGun().isMelee)
                        this.hoverInfo += " " + player.getGun().currentAmmo + "/" + player.getGun().maxAmmo;
                } else {
                    float[] amount = new float[2];
                    // 0.1 of 100 floors to step 0 and passes the amount[0] <= 0.1 test, so
                    // updateArmor shows the empty frame at once.
                    amount[0] = 0.1f;
                    amount[1] = 100;
                    updateArmor(amount);
                    updateWeaponSprite(string.Empty);
                }
				

            }
            if(player.getGun() != null) {
                if(player.getGun().currentAmmo > 0) {
                    updateWeaponSprite(player.getGun().onSprite);
                } else if(player.getGun().currentAmmo <= 0) {
                    updateWeaponSprite(player.getGun().offSprite);
                }
                float[] amount = new float[2];
                amount[0] = player.getGun().currentAmmo;
                amount[1] = player.getGun().maxAmmo;

                // Unarmed uses the same near-empty amount as having no gun.
                if(player.getGun().name == "unarmed") {
                    amount[0] = 0.1f;
                    amount[1] = 100;
                }

                updateArmor(amount);
                // The charge keeps running each frame until it sets ranCharge.
                if(!ranCharge)
                    runMeterCharge();
            }
            return;
        } else {
            // Null or unselected player: clear id, empty the meter and remove the sprite.
            if(weaponSprite != null) {
                id = string.Empty;
                float[] amount = new float[2];
                amount[0] = 0.1f;
                amount[1] = 100;
                updateArmor(amount);
                weaponSprite.RemoveFromContainer();
                weaponSprite.RemoveAllChildren();
                weaponSprite = null;
            }
        }
    }

    //fill up left to right
    private void updateArmor(float[] amount)
    {
        // Unchanged amounts skip all work, so the frame is only recomputed on a change.
        if(currenthealth != amount[0]) {
            currenthealth = amount[0];
            if(amount[1] > 0) {
                // Converts to percent, then to five-percent steps; 7 of 12 ammo gives scale 8.33,
                // 58.3 percent, step 11.
                float scale = 100 / amount[1];
                float newhealth = amount[0] * scale;
                int newPercent = (int)(Mathf.Floor(newhealth / 5));
                if(newPercent < 0)
                    newPercent = 0;
                healthPercent = newPercent;
                if(ranCharge || amount[0] <= 0.1f) {
                    Crewmen player = CrewmenManager.getCrewmanById(id);
                    if(player != null) {
                        if(player.getGun() != null) {

                            this.hoverInfo = player.getGun().name;
                            if(player.getGun().isMelee) {
                            } else {
                                this.hoverInfo += " " + player.getGun().currentAmmo + "/" + player.getGun().maxAmmo;
                            }
                        }

                    }
                    healthMeter.element = Futile.atlasManager.GetElementWithName("gstructure" + newPercent);
                }

            } else {
                // A max of 0 or less shows the empty frame.
                healthMeter.element = Futile.atlasManager.GetElementWithName("gstructure0");
            }
        }
    }
    //count the cooldown down until 0 and then step the meter up until it reaches the healthpercent
    public void runMeterCharge()
    {
        cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
        if(cooldown <= 0) {
            cooldown = cooldownOG;
            // Each expired cooldown shows frame chargehealth and advances it by one; a
            // healthPercent of 0 never steps.
            if(chargehealth <= healthPercent && healthPercent > 0) {
                Crewmen player = CrewmenManager.getCrewmanById(id);
                if(player != null) {
                    this.hoverInfo = player.getGun().name;
                    if(player.getGun().isMelee) {
                    } else {
                        this.hoverInfo += " " + player.getGun().currentAmmo + "/" + player.getGun().maxAmmo;
                    }
                }
                
                healthMeter.element = Futile.atlasManager.GetElementWithName("gstructure" + chargehealth);
                chargehealth++;
            }

            // Reaching healthPercent ends the charge, and updateStats stops calling this.
            if(chargehealth >= healthPercent) {
                ranCharge = true;
            }
        }
    }

    /// <summary>
    /// An empty name removes the sprite. Otherwise a new CRobject is built only when none exists or
    /// the name differs, so repeated per-frame calls with the same name do nothing.
    /// </summary>
    public void updateWeaponSprite(string str)
    {
        if(str == string.Empty) {
            if(weaponSprite != null) {
                weaponSprite.RemoveFromContainer();
                weaponSprite.RemoveAllChildren();
                weaponSprite = null;
            }
            return;
        }

        if(weaponSprite == null || str != weaponSprite.getSpriteString()) {
            if(weaponSprite != null) {
                weaponSprite.RemoveFromContainer();
                weaponSprite.RemoveAllChildren();
                weaponSprite = null;
            }
            weaponSprite = new CRobject();
            weaponSprite.setSprite(str);
            AddChild(weaponSprite);
            // Left-aligns the weapon sprite 4 units in from the panel's left edge.
            weaponSprite.x = -(width / 2) + (weaponSprite.width / 2) + 4;
            weaponSprite.y = 1;
            weaponSprite.sortZ = 7;
        }
    }
}
