/*
 * Configures the leather hood under colorName "wildarmor" at 4 armor, the lowest of that set,
 * leaving obscuresHair false.
 */
using UnityEngine;

public class ARMORwildarmor_helmet : CrewArmor
{
    public ARMORwildarmor_helmet()
    {
        name = "leather hood";
        armorName = "armor_wildarmor_helmet";
        colorName = "wildarmor";
        statusImageString = "armor-head-wildarmor-statusimage";
        inventoryItemToGenerate = "inventory_armor_wildarmor_helmet";
        armorValue = 4;
		armorValueOrig = 4;
        isArmor = true;
        isHead = true;
    }
}
