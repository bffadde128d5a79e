/// <summary>
/// The item harvested from rare plants. It stacks to 100 and sells for half its cost.
/// </summary>
public class inventory_plant : CRInventoryItem
{
	public inventory_plant()
	{
		saveName = "inventory_plant";
		setSprite("plant");
		hoverInfo = "Plants";
		maxStack = 100;
		detailString = "Rare plants and herbs.";
		itemName = "Rare Plants";
		cost = 60;
		sellCost = 30;
	}
}
