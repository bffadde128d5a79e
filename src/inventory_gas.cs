/// <summary>
/// The item harvested from gas deposits. It stacks to 100 and sells for half its cost.
/// </summary>
public class inventory_gas : CRInventoryItem
{
	public inventory_gas()
	{
		saveName = "inventory_gas";
		setSprite("gas");
		hoverInfo = "Gas";
		maxStack = 100;
		detailString = "Gas from a valuable deposit.";
		itemName = "Gas";
		cost = 300;
		sellCost = 150;
	}
}
