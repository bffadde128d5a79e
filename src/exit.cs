/*
 * An exit region: goToNextLevel uses nextRoomIndex as a maps index and passes idToUse to
 * getEnterFromId.
 */
using UnityEngine;

public class exit : FNode
{
	public Vector2 position;
	public int nextRoomIndex;
	public float width;
	public float height;
	public Vector2 nextRoomEnterSpot;
	public string idToUse=string.Empty;
	public exit ()
	{
	}
	public Rect boundingBox(){
		Rect r=new Rect(position.x,position.y, width, height);
		return r;
	}
}
