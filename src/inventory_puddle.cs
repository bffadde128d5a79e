/// <summary>
/// What snow turns into once it is carried up to space. It stacks to 100 and sells for nothing.
/// </summary>
public class inventory_puddle : CRInventoryItem
{
	public inventory_puddle()
	{
		saveName = "inventory_puddle";
		setSprite("puddle");
		hoverInfo = "Puddle";
		maxStack = 100;
		detailString = "A puddle of water. It used to be snow.";
		itemName = "Puddle";
		cost = 0;
		sellCost = 0;
	}
}
