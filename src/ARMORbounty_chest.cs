/*
 * Configures the bounty torso piece at 12 armor, one more than its helmet and leggings, with
 * sparks on and armorValueOrig matching armorValue.
 */
using UnityEngine;

public class ARMORbounty_chest : CrewArmor
{
    public ARMORbounty_chest()
    {
        name = "Experimental Human Chestpiece";
        armorName = "armor_bounty_chestpeice";
        colorName = "bounty";
        statusImageString = "armor-torso-bounty-statusimage";
        inventoryItemToGenerate = "inventory_armor_bounty_chestpeice";
        armorValue = 12;
		armorValueOrig = 12;
        isArmor = true;
        isTorso = true;
        sparks = true;
    }
}
