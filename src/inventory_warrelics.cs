/// <summary>
/// The item harvested from war relics. It stacks to 100 and sells for half its cost.
/// </summary>
public class inventory_warrelics : CRInventoryItem
{
	public inventory_warrelics()
	{
		saveName = "inventory_warrelics";
		setSprite("warrelics");
		hoverInfo = "War Relic";
		maxStack = 100;
		detailString = "Relics of an old war. Collectors pay well for them.";
		itemName = "War Relics";
		cost = 150;
		sellCost = 75;
	}
}
