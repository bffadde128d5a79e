/*
 * Configures the holy head piece at 7 armor with sparks on; unlike several other helmets it leaves
 * obscuresHair false.
 */
using UnityEngine;

public class ARMORholy_helmet : CrewArmor
{
    public ARMORholy_helmet()
    {
        name = "Holy Hood";
        armorName = "armor_holy_helmet";
        colorName = "holy";
        statusImageString = "armor-head-holy-statusimage";
        inventoryItemToGenerate = "inventory_armor_holy_helmet";
        armorValue = 7;
		armorValueOrig = 7;
        isArmor = true;
        isHead = true;
        sparks = true;
    }
}
