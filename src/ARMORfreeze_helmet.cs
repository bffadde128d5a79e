/*
 * Configures the freeze helmet at 10 armor; it obscures hair and sets statics rather than sparks,
 * unlike the other freeze pieces.
 */
using UnityEngine;

public class ARMORfreeze_helmet : CrewArmor
{
    public ARMORfreeze_helmet()
    {
        name = "Environment Helmet";
        armorName = "armor_freeze_helmet";
        colorName = "freeze";
        statusImageString = "armor-head-freeze-statusimage";
        inventoryItemToGenerate = "inventory_armor_freeze_helmet";
        armorValue = 10;
		armorValueOrig = 10;
        isArmor = true;
        isHead = true;
        obscuresHair = true;
        statics = true;
    }
}
