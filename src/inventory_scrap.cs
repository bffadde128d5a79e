/// <summary>
/// The item harvested from scrap piles. It stacks to 100 and sells for half its cost; humans want it.
/// </summary>
public class inventory_scrap : CRInventoryItem
{
	public inventory_scrap()
	{
		saveName = "inventory_scrap";
		setSprite("scrap");
		hoverInfo = "scrap";
		maxStack = 100;
		detailString = "Salvaged scrap metal. Useful for repairs, and humans pay for it.";
		itemName = "Scrap";
		cost = 40;
		sellCost = 20;
	}
}
