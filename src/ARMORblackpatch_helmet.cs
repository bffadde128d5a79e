/*
 * Configures an eye patch head piece worth 1 armor; armorValueOrig starts equal to armorValue, and
 * the strings are later read through CrewArmor getters.
 */
using UnityEngine;

public class ARMORblackpatch_helmet :CrewArmor
{
    public ARMORblackpatch_helmet()
    {
        name = "Eye patch";
        armorName = "armor_eyepatch_helmet";
        colorName = "eyepatch";
        statusImageString = "armor-head-eyepatch-statusimage";
        inventoryItemToGenerate = "inventory_armor_eyepatch_helmet";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isHead = true;
    }
}
