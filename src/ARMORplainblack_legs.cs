/*
 * Configures plain black leggings worth 1 armor, using colorName "black" while the other keys use
 * the "plainblack" stem.
 */
using UnityEngine;

public class ARMORplainblack_legs : CrewArmor
{
    public ARMORplainblack_legs()
    {
        name = "Pants";
        armorName = "armor_plainblack_leggings";
        colorName = "black";
        statusImageString = "armor-legs-plainblack-statusimage";
        inventoryItemToGenerate = "inventory_armor_plainblack_leggings";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isLegs = true;
    }
}
