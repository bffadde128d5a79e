/*
 * An entry point: a rectangle whose corner is position, used by goToNextLevel to place arriving
 * players.
 */
using UnityEngine;
public class enter : FNode
{
	public Vector2 position;
	public int nextRoomIndex;
	public float width;
	public float height;
	public string id;
	public enter ()
	{
	}
	public Rect boundingBox(){
		Rect r=new Rect(position.x,position.y, width, height);
		return r;
	}
}
