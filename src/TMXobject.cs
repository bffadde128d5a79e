/*
 * Data for one object from a map's object groups, filled by TMXMap.getObjects.
 */
using UnityEngine;

public class TMXobject :FNode {

	public Vector2 spot;
	public string name;
	public string type;
	public float width;
	public float height;
	public int assignedNumber;
	public string property1;
	public string property2;
	public string property1value;
	public string property2value;

	public TMXobject()
	{

	}
}
