/*
 * Configures the spacesuit helmet at 1 armor; colorName "armor-fishbowl" and status key
 * "spacehelmet" differ from the other spacesuit pieces.
 */
using UnityEngine;

public class ARMORspacesuit_helmet : CrewArmor
{
    public ARMORspacesuit_helmet()
    {
        name = "Spacesuit";
        armorName = "armor_spacesuit_helmet";
        colorName = "armor-fishbowl";
        statusImageString = "armor-head-spacehelmet-statusimage";
        inventoryItemToGenerate = "inventory_armor_spacesuit_helmet";
        armorValue = 1;
		armorValueOrig = 1;
        isArmor = true;
        isHead = true;
    }
}
