/*
 * Configures the tau helmet at 8 armor; besides sparks and statics it obscures hair, unlike the
 * tau chest and leggings.
 */
using UnityEngine;

public class ARMORtau_helmet : CrewArmor
{
    public ARMORtau_helmet()
    {
        name = "Alien Armor";
        armorName = "armor_tau_helmet";
        colorName = "tau";
        statusImageString = "armor-head-tau-statusimage";
        inventoryItemToGenerate = "inventory_armor_tau_helmet";
        armorValue = 8;
		armorValueOrig = 8;
        isArmor = true;
        isHead = true;
        obscuresHair = true;
        sparks = true;
        statics = true;
    }
}
