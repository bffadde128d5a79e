/*
 * Configures the tribal helmet at 6 armor, the highest of the tribal set, with only isArmor and
 * isHead raised.
 */
using UnityEngine;

public class ARMORtribal_helmet : CrewArmor
{
    public ARMORtribal_helmet()
    {
        name = "tribal helmet";
        armorName = "armor_tribal_helmet";
        colorName = "tribal";
        statusImageString = "armor-head-tribal-statusimage";
        inventoryItemToGenerate = "inventory_armor_tribal_helmet";
        armorValue = 6;
		armorValueOrig = 6;
        isArmor = true;
        isHead = true;
    }
}
