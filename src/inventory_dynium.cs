/// <summary>
/// The item harvested from raw dynium deposits. It stacks to 100 and sells for half its cost.
/// </summary>
public class inventory_dynium : CRInventoryItem
{
	public inventory_dynium()
	{
		saveName = "inventory_dynium";
		setSprite("dynium");
		hoverInfo = "Dynium";
		maxStack = 100;
		detailString = "Raw dynium powder. Smelted, it becomes one of the hardest substances in the galaxy.";
		itemName = "Raw Dynium";
		cost = 200;
		sellCost = 100;
	}
}
