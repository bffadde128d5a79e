/// <summary>
/// The gems that asteroid events give. It stacks to 100 and sells for half its cost; the Kaidun
/// want it.
/// </summary>
public class inventory_gem : CRInventoryItem
{
	public inventory_gem()
	{
		saveName = "inventory_gem";
		setSprite("gem");
		hoverInfo = "Gems";
		maxStack = 100;
		detailString = "Gems and minerals salvaged from an asteroid. The Kaidun want them.";
		itemName = "Gems";
		cost = 250;
		sellCost = 125;
	}
}
