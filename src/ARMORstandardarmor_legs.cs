/*
 * Configures the standard leggings at 2 armor, one below the standard chest and helmet, with only
 * isArmor and isLegs set.
 */
using UnityEngine;

public class ARMORstandardarmor_legs : CrewArmor
{
    public ARMORstandardarmor_legs()
    {
        name = "Standard Pants";
        armorName = "armor_standardarmor_leggings";
        colorName = "standardarmor";
        statusImageString = "armor-legs-standardarmor-statusimage";
        inventoryItemToGenerate = "inventory_armor_standardarmor_leggings";
        armorValue = 2;
		armorValueOrig = 2;
        isArmor = true;
        isLegs = true;
    }
}
