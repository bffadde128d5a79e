/*
 * Configures the bounty leggings at 11 armor with sparks on, matching the chest piece's flag while
 * the bounty helmet uses statics instead.
 */
using UnityEngine;

public class ARMORbounty_legs : CrewArmor
{
    public ARMORbounty_legs()
    {
        name = "Experimental Human Leggings";
        armorName = "armor_bounty_leggings";
        colorName = "bounty";
        statusImageString = "armor-legs-bounty-statusimage";
        inventoryItemToGenerate = "inventory_armor_bounty_leggings";
        armorValue = 11;
		armorValueOrig = 11;
        isArmor = true;
        isLegs = true;
        sparks = true;
    }
}
