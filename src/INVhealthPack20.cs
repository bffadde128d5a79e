using UnityEngine;

/// <summary>
/// The larger first aid kit the "healthpack +20" pickup gives: dragged onto a crewman it heals
/// 20 hp. It is not equippable and works on the planet or on the ship.
/// </summary>
public class INVhealthPack20 : CRInventoryItem
{
	public INVhealthPack20()
	{
		setSprite("INV_healthpack20");
		// The same key as the healthpack +20 pickup's item to generate.
		saveName = "healthpack20";
		heals = true;
		healAmount = 20;
		maxStack = 100;
		hoverInfo = "Health Pack +20";
		detailString = "An advanced first aid kit. Heals 20 hp";
		itemName = "health pack +20";
		cost = 400;
		sellCost = 200;
	}
}
