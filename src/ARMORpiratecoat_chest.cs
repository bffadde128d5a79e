/*
 * Configures a pirate coat torso piece at 2 armor; its colorName "bluejacketyellowtrim" differs
 * from the "piratecoat" stem used in its other keys.
 */
using UnityEngine;

public class ARMORpiratecoat_chest : CrewArmor
{
    public ARMORpiratecoat_chest()
    {
        name = "pirate Coat";
        armorName = "armor_piratecoat_chestpeice";
        colorName = "bluejacketyellowtrim";
        statusImageString = "armor-torso-piratecoat-statusimage";
        inventoryItemToGenerate = "inventory_armor_piratecoat_chestpeice";
        armorValue = 2;
		armorValueOrig = 2;
        isArmor = true;
        isTorso = true;
    }
}
