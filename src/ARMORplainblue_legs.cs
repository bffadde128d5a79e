/*
 * Configures plain blue leggings worth 1 armor with colorName "blue"; only isArmor and the legs
 * slot flag are raised.
 */
using UnityEngine;

public class ARMORplainblue_legs : CrewArmor
{
    public ARMORplainblue_legs()
    {
        name = "Blue Pants";
        armorName = "armor_plainblue_leggings";
        colorName = "blue";
        statusImageString = "armor-legs-plainblue-statusimage";
        inventoryItemToGenerate = "inventory_armor_plainblue_leggings";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isLegs = true;
    }
}
