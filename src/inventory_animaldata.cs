/// <summary>
/// A DNA inventory item saved as "inventory_dna", stacking to 100, costing 70 and selling for 35.
/// </summary>
public class inventory_animaldata : CRInventoryItem
{
	public inventory_animaldata()
	{
		saveName = "inventory_dna";
		setSprite("dnadata");
		hoverInfo = "Dna";
		maxStack = 100;
		detailString = "Various forms of animal data and dna.";
		itemName = "DNA";
		cost = 70;
		sellCost = 35;
	}
}
