/*
 * Configures the freeze leggings at 10 armor with sparks on, the same value and flag as the freeze
 * chest piece.
 */
using UnityEngine;

public class ARMORfreeze_legs : CrewArmor
{
    public ARMORfreeze_legs()
    {
        name = "Environment Pants";
        armorName = "armor_freeze_leggings";
        colorName = "freeze";
        statusImageString = "armor-legs-freeze-statusimage";
        inventoryItemToGenerate = "inventory_armor_freeze_leggings";
        armorValue = 10;
		armorValueOrig = 10;
        isArmor = true;
        isLegs = true;
        sparks = true;
    }
}
