/*
 * Configures the klaatu torso piece at 9 armor with sparks on; the same colorName links it to the
 * klaatu helmet and leggings.
 */
using UnityEngine;

public class ARMORklaatu_chest : CrewArmor
{
    public ARMORklaatu_chest()
    {
        name = "Gortoid chest armor";
        armorName = "armor_klaatu_chestpeice";
        colorName = "klaatu";
        statusImageString = "armor-torso-klaatu-statusimage";
        inventoryItemToGenerate = "inventory_armor_klaatu_chestpeice";
        armorValue = 9;
		armorValueOrig = 9;
        isArmor = true;
        isTorso = true;
        sparks = true;
    }
}
