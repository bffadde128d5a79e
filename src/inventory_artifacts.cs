/// <summary>
/// An artifact inventory item saved as "inventory_artifact", stacking to 100, costing 150 and
/// selling for half that, 75.
/// </summary>
public class inventory_artifacts : CRInventoryItem
{
	public inventory_artifacts()
	{
		saveName = "inventory_artifact";
		setSprite("artifacts");
		hoverInfo = "Artifacts";
		maxStack = 100;
		detailString = "Rare artifacts from ancient civilizations. They probably belong in a museum.";
		itemName = "Ancient Artifacts";
		cost = 150;
		sellCost = 75;
	}
}
