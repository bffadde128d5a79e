/*
 * Makes an interactable chest tile that bursts 25 coins and drops a random item, under a
 * randomized id.
 */
using System;

using UnityEngine;


public class TreasureChest : specialTile
{
	public TreasureChest ()
	{
		var flip = UnityEngine.Random.Range(0,10);
		
		if(flip > 5){
			id = "treasure";
		}else{
			id = "trayzure";
		}
		id += UnityEngine.Random.Range(-100000,10000);
		setAsCanInteract("chest");
		setAsExplodesCoins(25);
		setAsDropsRandomItem();
	}
}
