/*
 * Configures the tau leggings at 4 armor, half the tau chest and helmet, keeping both sparks and
 * statics set.
 */
using UnityEngine;

public class ARMORtau_legs : CrewArmor
{
    public ARMORtau_legs()
    {
        name = "Alien Armor";
        armorName = "armor_tau_leggings";
        colorName = "tau";
        statusImageString = "armor-legs-tau-statusimage";
        inventoryItemToGenerate = "inventory_armor_tau_leggings";
        armorValue = 4;
		armorValueOrig = 4;
        isArmor = true;
        isLegs = true;
        sparks = true;
        statics = true;
    }
}
