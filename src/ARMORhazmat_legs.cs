/*
 * Configures the hazmat leggings at 7 armor, equal to the hazmat chest; only isArmor and the legs
 * slot flag are raised.
 */
using UnityEngine;

public class ARMORhazmat_legs : CrewArmor
{
    public ARMORhazmat_legs()
    {
        name = "Hazmat Suit";
        armorName = "armor_hazmat_leggings";
        colorName = "hazmat";
        statusImageString = "armor-legs-hazmat-statusimage";
        inventoryItemToGenerate = "inventory_armor_hazmat_leggings";
        armorValue = 7;
		armorValueOrig = 7;
        isArmor = true;
        isLegs = true;
    }
}
