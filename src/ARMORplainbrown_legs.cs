/*
 * Configures plain brown leggings worth 1 armor with colorName "brown"; only isArmor and the legs
 * slot flag are raised.
 */
using UnityEngine;

public class ARMORplainbrown_legs : CrewArmor
{
    public ARMORplainbrown_legs()
    {
        name = "Pants";
        armorName = "armor_plainbrown_leggings";
        colorName = "brown";
        statusImageString = "armor-legs-plainbrown-statusimage";
        inventoryItemToGenerate = "inventory_armor_plainbrown_leggings";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isLegs = true;
    }
}
