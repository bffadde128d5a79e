/*
 * Configures the klaatu leggings at 9 armor with sparks on, the same value and flag as the klaatu
 * chest piece.
 */
using UnityEngine;

public class ARMORklaatu_legs : CrewArmor
{
    public ARMORklaatu_legs()
    {
        name = "Gortoid Leggins";
        armorName = "armor_klaatu_leggings";
        colorName = "klaatu";
        statusImageString = "armor-legs-klaatu-statusimage";
        inventoryItemToGenerate = "inventory_armor_klaatu_leggings";
        armorValue = 9;
		armorValueOrig = 9;
        isArmor = true;
        isLegs = true;
        sparks = true;
    }
}
