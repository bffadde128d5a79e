/*
 * Configures the holy torso piece at 8 armor with sparks on; armorValueOrig is given the same 8 as
 * armorValue.
 */
using UnityEngine;

public class ARMORholy_chest : CrewArmor
{
    public ARMORholy_chest()
    {
        name = "Holy Robes";
        armorName = "armor_holy_chestpeice";
        colorName = "holy";
        statusImageString = "armor-torso-holy-statusimage";
        inventoryItemToGenerate = "inventory_armor_holy_chestpeice";
        armorValue = 8;
		armorValueOrig = 8;
        isArmor = true;
        isTorso = true;
        sparks = true;
    }
}
