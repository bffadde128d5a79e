/*
 * Defines the med vat, the top medical station tier, which stacks only to two and is bought for
 * 4000 and sold for 1500.
 */
using UnityEngine;

public class CRINVmedical_human_three : CRInventoryItem
{
	public CRINVmedical_human_three()
	{
		this.saveName ="inventory_station_medical_huaman_three";
		this.setSprite("inv_med3");
		this.setupAsShipStation("station_medical_huaman_three");
		this.hoverInfo = "medical";
		this.maxStack = 2;
		this.detailString = "Quickly heals crew when used. Req. 2 energy.";
		this.itemName = "Med Vat";
		cost = 4000;
		this.sellCost = 1500;
	}
}
