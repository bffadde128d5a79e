/*
 * Configures the leather torso piece under colorName "wildarmor" at 6 armor, the highest of that
 * set, with no effect flags.
 */
using UnityEngine;

public class ARMORwildarmor_chest : CrewArmor
{
    public ARMORwildarmor_chest()
    {
        name = "Leather Armor";
        armorName = "armor_wildarmor_chestpeice";
        colorName = "wildarmor";
        statusImageString = "armor-torso-wildarmor-statusimage";
        inventoryItemToGenerate = "inventory_armor_wildarmor_chestpeice";
        armorValue = 6;
		armorValueOrig = 6;
        isArmor = true;
        isTorso = true;
    }
}
