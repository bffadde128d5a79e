/// <summary>
/// The item left by cleaning up ooze. It stacks to 100 and sells for half its cost.
/// </summary>
public class inventory_ooze : CRInventoryItem
{
	public inventory_ooze()
	{
		saveName = "inventory_ooze";
		setSprite("ooze");
		hoverInfo = "Ooze";
		maxStack = 100;
		detailString = "A pile of ooze, cleaned up and stored away.";
		itemName = "The Ooze";
		cost = 10;
		sellCost = 5;
	}
}
