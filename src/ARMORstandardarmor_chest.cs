/*
 * Configures the standard armor torso piece at 3 armor with no effect flags; colorName
 * "standardarmor" is shared by the whole set.
 */
using UnityEngine;

public class ARMORstandardarmor_chest : CrewArmor
{
    public ARMORstandardarmor_chest()
    {
        name = "Standard Armor";
        armorName = "armor_standardarmor_chestpeice";
        colorName = "standardarmor";
        statusImageString = "armor-torso-standardarmor-statusimage";
        inventoryItemToGenerate = "inventory_armor_standardarmor_chestpeice";
        armorValue = 3;
		armorValueOrig = 3;
        isArmor = true;
        isTorso = true;
    }
}
