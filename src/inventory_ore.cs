/// <summary>
/// The item harvested from ore deposits. It stacks to 100 and sells for half its cost.
/// </summary>
public class inventory_ore : CRInventoryItem
{
	public inventory_ore()
	{
		saveName = "inventory_ore";
		setSprite("ore");
		hoverInfo = "Ore";
		maxStack = 100;
		detailString = "Rock with traces of precious ore in it.";
		itemName = "Precious Ore";
		cost = 100;
		sellCost = 50;
	}
}
