/// <summary>
/// The item harvested from fire stones. It stacks to 100 and sells for half its cost.
/// </summary>
public class inventory_firestone : CRInventoryItem
{
	public inventory_firestone()
	{
		saveName = "inventory_firestone";
		setSprite("firestone");
		hoverInfo = "Fire Stone";
		maxStack = 100;
		detailString = "A strange, fiery stone.";
		itemName = "Fire Stone";
		cost = 250;
		sellCost = 125;
	}
}
