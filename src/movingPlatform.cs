/*
 * Platform tile passed to setCanMove with its start and offsets, then placed at startPos.
 */
using UnityEngine;

public class movingPlatform : specialTile
{
	public movingPlatform(Vector2 startPos, float addX, float removeX) {
		this.isPlatform = true;
		this.setCanMove(startPos,addX,removeX);
		this.setSprite("humanplatform");
		this.x = startPos.x;
		this.y = startPos.y; 
	}
}
