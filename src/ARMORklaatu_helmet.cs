/*
 * Configures the klaatu helmet at 8 armor, one below the chest and leggings, setting both
 * obscuresHair and sparks.
 */
using UnityEngine;

public class ARMORklaatu_helmet : CrewArmor
{
    public ARMORklaatu_helmet()
    {
        name = "Gortoid Helmet";
        armorName = "armor_klaatu_helmet";
        colorName = "klaatu";
        statusImageString = "armor-head-klaatu-statusimage";
        inventoryItemToGenerate = "inventory_armor_klaatu_helmet";
        armorValue = 8;
		armorValueOrig = 8;
        isArmor = true;
        isHead = true;
        obscuresHair = true;
        sparks = true;
    }
}
