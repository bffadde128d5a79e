/*
 * Defines the small E-WAR dish item, equippable and stacking to four; its gun key and save name
 * match GUNewarclassone's gunString and inventoryString.
 */
using UnityEngine;

public class CRINVewar_human_one : CRInventoryItem
{
	public CRINVewar_human_one()
	{
		this.saveName = "inventory_ewar_one";
		this.setupAsGun("ewar_one");
		this.setSprite("ewarone");
		this.hoverInfo = "ewar";
		this.maxStack = 4;
		this.isEquip = true;
		this.detailString = "Low power dish which can scramble enemy sensors.  " +
			"Reduces enemy accuracy for a short time. Req. 2 energy.";
		this.itemName = "Small E-WAR dish";
		cost = 1800;
		this.sellCost = 550;
	}
}
