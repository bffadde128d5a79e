/*
 * Defines a dog treat item with no gun or station setup, single-stack, bought for 500 and sold for
 * 250.
 */
using UnityEngine;

public class CRINVdogbone : CRInventoryItem
{

	public CRINVdogbone()
	{
		this.setSprite("dogtreat");
		this.saveName = "dogtreat";
		this.hoverInfo = "Dog Treat";
		this.maxStack = 1;
		this.detailString = "A Crunchy Dog Treat.";

		this.itemName = "Dog Treat";
		cost = 500;
		this.sellCost = 250;
	}
}
