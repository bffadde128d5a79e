/*
 * Holds an achievement's name and id; the constructor also sets its out parameter to true.
 */
using UnityEngine;

public class Achievement : FNode
{

	public string id; //used to identify achievement 
	public string name;
	public bool found;

	public Achievement(string n, string eyedee, out bool found)
	{
		name = n;
		id = eyedee;
		found = true;
	}

}
