/*
 * Configures a head piece at 15 armor that obscures hair and sets sparks; it is the only shown
 * piece that sets boostsMelee.
 */
using UnityEngine;

public class ARMORzerohelmet : CrewArmor
{
    public ARMORzerohelmet()
    {
        name = "Nil";
        armorName = "armor_zero_helmet";
        colorName = "zero";
        statusImageString = "armor-head-zero-statusimage";
        inventoryItemToGenerate = "inventory_armor_zero_helmet";
        armorValue = 15;
		armorValueOrig = 15;
        isArmor = true;
        isHead = true;
        obscuresHair = true;
        boostsMelee = true;
        name = "Helmet";
        sparks = true;
    }
}
