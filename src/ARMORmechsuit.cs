/*
 * Configures the mech suit as a torso piece at 22 armor, the highest shown, with obscuresBody,
 * sparks and statics all set.
 */
using UnityEngine;

public class ARMORmechsuit : CrewArmor
{
    public ARMORmechsuit()
    {
        name = "Mech Suit";
        armorName = "armor_mechsuit_chestpeice";
        colorName = "mechsuit";
        statusImageString = "armor-torso-mechsuit-statusimage";
        inventoryItemToGenerate = "inventory_armor_mechsuit_chestpeice";
        armorValue = 22;
		armorValueOrig = 22;
        isArmor = true;
        isTorso = true;
        obscuresBody = true;
        sparks = true;
        statics = true;
    }
}
