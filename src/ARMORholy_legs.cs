/*
 * Configures the holy leggings at 8 armor with sparks on, matching the holy chest piece in both
 * value and flags.
 */
using UnityEngine;

public class ARMORholy_legs : CrewArmor
{
    public ARMORholy_legs()
    {
        name = "Holy Pants";
        armorName = "armor_holy_leggings";
        colorName = "holy";
        statusImageString = "armor-legs-holy-statusimage";
        inventoryItemToGenerate = "inventory_armor_holy_leggings";
        armorValue = 8;
		armorValueOrig = 8;
        isArmor = true;
        isLegs = true;
        sparks = true;
    }
}
