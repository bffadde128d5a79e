/*
 * Configures the hazmat torso piece at 7 armor with no effect flags; colorName "hazmat" is shared
 * with the hazmat helmet and leggings.
 */
using UnityEngine;

public class ARMORhazmat_chest : CrewArmor
{
    public ARMORhazmat_chest()
    {
        name = "Hazmat Suit";
        armorName = "armor_hazmat_chestpeice";
        colorName = "hazmat";
        statusImageString = "armor-torso-hazmat-statusimage";
        inventoryItemToGenerate = "inventory_armor_hazmat_chestpeice";
        armorValue = 7;
		armorValueOrig = 7;
        isArmor = true;
        isTorso = true;
    }
}
