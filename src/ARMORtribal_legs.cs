/*
 * Configures the tribal leggings at 2 armor, the lowest of the tribal set, with only isArmor and
 * isLegs raised.
 */
using UnityEngine;

public class ARMORtribal_legs : CrewArmor
{
    public ARMORtribal_legs()
    {
        name = "tribal pants";
        armorName = "armor_tribal_leggings";
        colorName = "tribal";
        statusImageString = "armor-legs-tribal-statusimage";
        inventoryItemToGenerate = "inventory_armor_tribal_leggings";
        armorValue = 2;
		armorValueOrig = 2;
        isArmor = true;
        isLegs = true;
    }
}
