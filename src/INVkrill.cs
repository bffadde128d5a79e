/*
 * Inventory item for the krill upgrade. Its save name, upgrade key and sprite name match the
 * strings set in Upgrade_krill, and it stacks to one.
 */
using UnityEngine;

public class INVkrill:CRInventoryItem
{
	public INVkrill()
	{
		saveName = "inventory_krill";
		setupAsUpgrade("krill");
		setSprite("boost_krill");
		hoverInfo = "Symbiont";
		maxStack = 1;
		isUpgrade = true;
		detailString= "One time Augment. This symbiont usually takes a lifetime to bond with, but has been genetically modified to make the process instant. Fires high power energy beam that consumes crewmen hunger level.";
		itemName = "hp + 20";
		cost = 5000;
		sellCost = 1000;
	}
}
