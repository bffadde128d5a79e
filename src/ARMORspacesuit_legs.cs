/*
 * Configures the spacesuit leggings at 2 armor, equal to the spacesuit chest, with only isArmor
 * and isLegs set.
 */
using UnityEngine;

public class ARMORspacesuit_legs : CrewArmor
{
    public ARMORspacesuit_legs()
    {
        name = "Spacesuit";
        armorName = "armor_spacesuit_leggings";
        colorName = "spacesuit";
        statusImageString = "armor-legs-spacesuit-statusimage";
        inventoryItemToGenerate = "inventory_armor_spacesuit_leggings";
        armorValue = 2;
		armorValueOrig = 2;
        isArmor = true;
        isLegs = true;
    }
}
