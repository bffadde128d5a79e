/*
 * Configures a hazmat head piece: sets the CrewArmor string keys, an armor value of 4 in both
 * value fields, and the head and obscuresHair flags.
 */
using UnityEngine;

public class AMORhazmat_helmet : CrewArmor
{
    public AMORhazmat_helmet()
    {
        name = "Hazmat Suit";
        armorName = "armor_hazmat_helmet";
        colorName = "hazmat";
        statusImageString = "armor-head-hazmat-statusimage";
        inventoryItemToGenerate = "inventory_armor_hazmat_helmet";
        armorValue = 4;
		armorValueOrig = 4;
        isArmor = true;
        obscuresHair = true;
        isHead = true;
        
    }
}
