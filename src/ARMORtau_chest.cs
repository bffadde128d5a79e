/*
 * Configures the tau torso piece at 8 armor with both sparks and statics on, flags shared by every
 * tau piece.
 */
using UnityEngine;

public class ARMORtau_chest : CrewArmor
{
    public ARMORtau_chest()
    {
        name = "Alien Armor";
        armorName = "armor_tau_chestpeice";
        colorName = "tau";
        statusImageString = "armor-torso-tau-statusimage";
        inventoryItemToGenerate = "inventory_armor_tau_chestpeice";
        armorValue = 8;
		armorValueOrig = 8;
        isArmor = true;
        isTorso = true;
        sparks = true;
        statics = true;
    }
}
