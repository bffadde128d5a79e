/*
 * Configures power armor as a torso piece at 20 armor, setting the same three flags as the mech
 * suit, obscuresBody, sparks and statics, at two less armor.
 */
using UnityEngine;

public class ARMORpowerarmor_chest : CrewArmor
{
    public ARMORpowerarmor_chest()
    {
        name = "Power Armor";
        armorName = "armor_powerarmor_chestpeice";
        colorName = "powerarmor";
        statusImageString = "armor-torso-powerarmor-statusimage";
        inventoryItemToGenerate = "inventory_armor_powerarmor_chestpeice";
        armorValue = 20;
		armorValueOrig = 20;
        isArmor = true;
        isTorso = true;
        obscuresBody = true;
        sparks = true;
        statics = true;
    }
}
