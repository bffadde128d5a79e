/*
 * Builds the Pixcoin item, which stacks to 999 and sells for 0.
 */
using UnityEngine;

public class PixCoin : CRInventoryItem {
	
	public PixCoin()
	{
		setSprite("pixcoin");
		saveName = "pixcoin";
		hoverInfo = "Pixcoin";
		maxStack = 999;
		detailString = "A physical token for a single digital Pixcoin.";
		itemName = "Pixcoin";
		// Unity's integer Random.Range leaves out its upper bound, so each new coin costs between
		// 1 and 199.
		cost = UnityEngine.Random.Range(1, 200);
		sellCost = 0;
	}
}
