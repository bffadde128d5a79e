/*
 * Configures a green T-shirt torso piece worth 1 armor; colorName and status image use "greentee",
 * the item keys "plaingreen".
 */
using UnityEngine;

public class ARMORplaingreen_chesttee : CrewArmor
{
    public ARMORplaingreen_chesttee()
    {
        name = "T Shirt";
        armorName = "armor_plaingreen_chestpeicetee";
        colorName = "greentee";
        statusImageString = "armor-torso-greentee-statusimage";
        inventoryItemToGenerate = "inventory_armor_plaingreen_chestpeicetee";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isTorso = true;
    }
}
