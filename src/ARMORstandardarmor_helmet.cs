/*
 * Configures the standard helmet at 3 armor, equal to the standard chest; it leaves obscuresHair
 * false and sets no effect flags.
 */
using UnityEngine;

public class ARMORstandardarmor_helmet : CrewArmor
{
    public ARMORstandardarmor_helmet()
    {
        name = "standard Helmet";
        armorName = "armor_standardarmor_helmet";
        colorName = "standardarmor";
        statusImageString = "armor-head-standardarmor-statusimage";
        inventoryItemToGenerate = "inventory_armor_standardarmor_helmet";
        armorValue = 3;
		armorValueOrig = 3;
        isArmor = true;
        isHead = true;
    }
}
