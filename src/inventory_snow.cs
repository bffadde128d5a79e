/// <summary>
/// The item picked up from snow piles. It stacks to 100 and sells for nothing; carried back to
/// space it becomes a puddle.
/// </summary>
public class inventory_snow : CRInventoryItem
{
	public inventory_snow()
	{
		saveName = "inventory_snow";
		setSprite("snow");
		hoverInfo = "Snow";
		maxStack = 100;
		detailString = "A pile of snow. It melts into a puddle once it leaves the planet.";
		itemName = "Snow";
		cost = 0;
		sellCost = 0;
	}
}
