/// <summary>
/// The item collected from purified water. It stacks to 100 and sells for half its cost.
/// </summary>
public class inventory_pwater : CRInventoryItem
{
	public inventory_pwater()
	{
		saveName = "inventory_pwater";
		setSprite("pwater");
		hoverInfo = "Water";
		maxStack = 100;
		detailString = "Purified water.";
		itemName = "Purified Water";
		cost = 50;
		sellCost = 25;
	}
}
