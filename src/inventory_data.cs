/// <summary>
/// A data inventory item saved as "inventory_data", stacking to 100, costing 80 and selling for 40.
/// </summary>
public class inventory_data : CRInventoryItem
{
	public inventory_data()
	{
		saveName = "inventory_data";
		setSprite("data");
		hoverInfo = "data";
		maxStack = 100;
		detailString = "Important data. Well, hopefully important.";
		itemName = "Data";
		cost = 80;
		sellCost = 40;
	}
}
