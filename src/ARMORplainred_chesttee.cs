/*
 * Configures a red T-shirt torso piece worth 1 armor; colorName and status image use "redtee", the
 * item keys "plainred".
 */
using UnityEngine;

public class ARMORplainred_chesttee : CrewArmor
{
    public ARMORplainred_chesttee()
    {
        name = "T Shirt";
        armorName = "armor_plainred_chestpeicetee";
        colorName = "redtee";
        statusImageString = "armor-torso-redtee-statusimage";
        inventoryItemToGenerate = "inventory_armor_plainred_chestpeicetee";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isTorso = true;
    }
}
