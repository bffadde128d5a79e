/*
 * Range trait that adds 10 to the manager's range modifier. It shares the name "Keen eye" with
 * Trait_keeneye, so a manager holding one skips the other.
 */
using UnityEngine;

public class Trait_Sharpshooter : Trait 
{
	public Trait_Sharpshooter()
	{
		name = "Keen eye";
		modifier = 10f;
		description = "This crewmen can spot the bit on a microbe. Increased weapon range.";
		increasesRange = true;
		saveString = "sharpshooter";
	}
}
