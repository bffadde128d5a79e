/*
 * Configures a bow worn in the head slot, worth 1 armor, with no effect flags beyond isArmor and
 * isHead.
 */
using UnityEngine;

public class ARMORbow : CrewArmor
{
    public ARMORbow()
    {
        name = "Bow";
        armorName = "armor_bow_helmet";
        colorName = "bow";
        statusImageString = "armor-head-bow-statusimage";
        inventoryItemToGenerate = "inventory_armor_bow_helmet";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isHead = true;
    }
}
