/*
 * Configures the spacesuit torso piece at 2 armor with no effect flags, sharing colorName
 * "spacesuit" with the leggings.
 */
using UnityEngine;

public class ARMORspacesuit_chest : CrewArmor
{
    public ARMORspacesuit_chest()
    {
        name = "Spacesuit";
        armorName = "armor_spacesuit_chestpeice";
        colorName = "spacesuit";
        statusImageString = "armor-torso-spacesuit-statusimage";
        inventoryItemToGenerate = "inventory_armor_spacesuit_chestpeice";
        armorValue = 2;
		armorValueOrig = 2;
        isArmor = true;
        isTorso = true;
    }
}
