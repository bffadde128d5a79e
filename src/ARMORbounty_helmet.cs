/*
 * Configures the bounty helmet at 11 armor; it sets obscuresHair and statics, not sparks, unlike
 * the bounty chest and leggings sharing colorName "bounty".
 */
using UnityEngine;

public class ARMORbounty_helmet : CrewArmor
{
    public ARMORbounty_helmet()
    {
        name = "Experimental Human Helmet";
        armorName = "armor_bounty_helmet";
        colorName = "bounty";
        statusImageString = "armor-head-bounty-statusimage";
        inventoryItemToGenerate = "inventory_armor_bounty_helmet";
        armorValue = 11;
		armorValueOrig = 11;
        isArmor = true;
        isHead = true;
        obscuresHair = true;
        statics = true;
    }
}
