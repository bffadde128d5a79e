/// <summary>
/// The item picked from fruit vines. It stacks to 100 and sells for half its cost.
/// </summary>
public class inventory_fruit : CRInventoryItem
{
	public inventory_fruit()
	{
		saveName = "inventory_fruit";
		setSprite("fruit");
		hoverInfo = "Fruit";
		maxStack = 100;
		detailString = "Fruit, ripe and ready to eat.";
		itemName = "Fruit";
		cost = 20;
		sellCost = 10;
	}
}
