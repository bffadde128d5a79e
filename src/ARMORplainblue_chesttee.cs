/*
 * Configures a blue T-shirt torso piece worth 1 armor; colorName and status image both use
 * "bluetee", the item keys "plainblue".
 */
using UnityEngine;

public class ARMORplainblue_chesttee : CrewArmor
{
    public ARMORplainblue_chesttee()
    {
        name = "TShirt";
        armorName = "armor_plainblue_chestpeicetee";
        colorName = "bluetee";
        statusImageString = "armor-torso-bluetee-statusimage";
        inventoryItemToGenerate = "inventory_armor_plainblue_chestpeicetee";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isTorso = true;
    }
}
