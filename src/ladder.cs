/*
 * Special tile that uses a ladder sprite and sets isLadder when built.
 */
using UnityEngine;

public class ladder : specialTile {
	public ladder() {
		setSprite("humanladder");
		isLadder = true;
	}
}
