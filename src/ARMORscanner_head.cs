/*
 * Configures a scanner head piece worth 1 armor; it is the only shown piece that sets
 * givesDodgeChance, and it also sets statics.
 */
using UnityEngine;

public class ARMORscanner_head : CrewArmor
{
    public ARMORscanner_head()
    {
        name = "Scanner";
        armorName = "armor_scanner_helmet";
        colorName = "scanner";
        statusImageString = "armor-head-scanner-statusimage";
        inventoryItemToGenerate = "inventory_armor_scanner_helmet";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isHead = true;
        givesDodgeChance = true;
        statics = true;
    }
}
