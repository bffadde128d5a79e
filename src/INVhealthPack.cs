using UnityEngine;

/// <summary>
/// First aid kit: dragged onto a crewman it heals 10 hp, and a healthpack pickup gives it. It is
/// not equippable and works on the planet or on the ship.
/// </summary>
public class INVhealthPack : CRInventoryItem
{
	public INVhealthPack()
	{
		setSprite("INV_healthpack");
		// The same key as the healthpack pickup's item to generate.
		saveName = "healthpack";
		heals = true;
		// The tutorial hurts a crewman by 10 and hands over one pack to mend it.
		healAmount = 10;
		maxStack = 100;
		hoverInfo = "Health Pack";
		detailString = "A basic first aid kit. Heals 10 hp";
		itemName = "health pack";
		cost = 200;
		sellCost = 100;
	}
}
