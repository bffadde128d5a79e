/*
 * Configures a spelunker's hat worn in the head slot, worth 1 armor, with no effect flags beyond
 * isArmor and isHead.
 */
using UnityEngine;

public class ARMORspelunky_hat : CrewArmor
{
    public ARMORspelunky_hat()
    {
        name = "Spelunkers Hat";
        armorName = "armor_spelunky_helmet";
        colorName = "spelunky";
        statusImageString = "armor-head-spelunky-statusimage";
        inventoryItemToGenerate = "inventory_armor_spelunky_helmet";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isHead = true;
    }
}
