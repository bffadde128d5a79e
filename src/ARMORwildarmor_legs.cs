/*
 * Configures the leather leggings under colorName "wildarmor" at 5 armor, between the hood and
 * chest, with no effect flags.
 */
using UnityEngine;

public class ARMORwildarmor_legs : CrewArmor
{
    public ARMORwildarmor_legs()
    {
        name = "Leather Pants";
        armorName = "armor_wildarmor_leggings";
        colorName = "wildarmor";
        statusImageString = "armor-legs-wildarmor-statusimage";
        inventoryItemToGenerate = "inventory_armor_wildarmor_leggings";
        armorValue = 5;
		armorValueOrig = 5;
        isArmor = true;
        isLegs = true;
    }
}
