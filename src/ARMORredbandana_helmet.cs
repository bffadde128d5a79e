/*
 * Configures a bandana head piece worth 1 armor; its colorName is "headband" while the other keys
 * use "redbandana".
 */
using UnityEngine;

public class ARMORredbandana_helmet : CrewArmor
{
    public ARMORredbandana_helmet()
    {
        name = "Bandana";
        armorName = "armor_redbandana_helmet";
        colorName = "headband";
        statusImageString = "armor-head-redbandana-statusimage";
        inventoryItemToGenerate = "inventory_armor_redbandana_helmet";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isHead = true;
    }
}
