/*
 * Moves parentObject toward endPosition at speed per unit of scaled time, recomputing the
 * direction from its current position on each Update. Once the object is within speed of the end,
 * it snaps to endPosition and sets done. Example: with speed 2, an object 10 away moves along the
 * line until it is within 2, then it jumps to the end.
 */
using UnityEngine;

public class TweenedObject : FNode
{
	public CRobject parentObject;
	public Vector2 startPosition;
	public Vector2 endPosition;
	public float speed;
	public bool done;

	public TweenedObject()
	{
	}

	public void Update()
	{
		float xx = parentObject.x;
		float yy = parentObject.y;
		float numx = endPosition.x;
		float numy = endPosition.y;
		float deltax = (numx - xx);
		float deltay = (numy - yy);

		float distance = (float)Mathf.Sqrt(deltax * deltax + deltay * deltay);
		float unit_delta_x = speed * deltax / distance;
		float unit_delta_y = speed * deltay / distance;

		parentObject.x += unit_delta_x * SettingsManager.modspeed * Time.deltaTime;
		parentObject.y += unit_delta_y * SettingsManager.modspeed * Time.deltaTime;
		if (Vector2.Distance(endPosition, parentObject.GetPosition()) <= speed)
		{
			parentObject.SetPosition(endPosition);
			done = true;
		}
	}
}
