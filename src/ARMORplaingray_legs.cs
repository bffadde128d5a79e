/*
 * Configures plain gray leggings worth 1 armor; colorName is spelled "grey" while the other keys
 * use "plaingray".
 */
using UnityEngine;

public class ARMORplaingray_legs : CrewArmor
{
    public ARMORplaingray_legs()
    {
        name = "Pants";
        armorName = "armor_plaingray_leggings";
        colorName = "grey";
        statusImageString = "armor-legs-plaingray-statusimage";
        inventoryItemToGenerate = "inventory_armor_plaingray_leggings";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isLegs = true;
    }
}
