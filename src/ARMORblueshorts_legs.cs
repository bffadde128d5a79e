/*
 * Configures short leggings worth 1 armor; everything is set in the constructor, and only the legs
 * slot flag is raised besides isArmor.
 */
using UnityEngine;

public class ARMORblueshorts_legs : CrewArmor
{
    public ARMORblueshorts_legs()
    {
        name = "Short shorts";
        armorName = "armor_blueshorts_leggings";
        colorName = "blueshorts";
        statusImageString = "armor-legs-blueshorts-statusimage";
        inventoryItemToGenerate = "inventory_armor_blueshorts_leggings";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isLegs = true;
    }
}
