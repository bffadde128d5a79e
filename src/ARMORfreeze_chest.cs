/*
 * Configures the freeze torso piece at 10 armor with sparks on; it shares colorName "freeze" with
 * the matching helmet and leggings.
 */
using UnityEngine;

public class ARMORfreeze_chest : CrewArmor
{
    public ARMORfreeze_chest()
    {
        name = "Environment Suit";
        armorName = "armor_freeze_chestpeice";
        colorName = "freeze";
        statusImageString = "armor-torso-freeze-statusimage";
        inventoryItemToGenerate = "inventory_armor_freeze_chestpeice";
        armorValue = 10;
		armorValueOrig = 10;
        isArmor = true;
        isTorso = true;
        sparks = true;
    }
}
