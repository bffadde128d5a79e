/*
 * Configures the tribal torso piece at 4 armor with no effect flags; colorName "tribal" is shared
 * with its helmet and leggings.
 */
using UnityEngine;

public class ARMORtribal_chest : CrewArmor
{
    public ARMORtribal_chest()
    {
        name = "Tribal Shoulder pads";
        armorName = "armor_tribal_chestpeice";
        colorName = "tribal";
        statusImageString = "armor-torso-tribal-statusimage";
        inventoryItemToGenerate = "inventory_armor_tribal_chestpeice";
        armorValue = 4;
		armorValueOrig = 4;
        isArmor = true;
        isTorso = true;
    }
}
