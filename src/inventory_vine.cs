/// <summary>
/// The item pulled from vines and blue vines. It stacks to 100 and sells for half its cost.
/// </summary>
public class inventory_vine : CRInventoryItem
{
	public inventory_vine()
	{
		saveName = "inventory_vine";
		setSprite("vine");
		hoverInfo = "Roots";
		maxStack = 100;
		detailString = "Roots pulled from vines. Someone might pay for them.";
		itemName = "Valuable Roots";
		cost = 30;
		sellCost = 15;
	}
}
