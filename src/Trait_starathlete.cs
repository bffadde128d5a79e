/*
 * Adds 0.25 to summed movement; with Tight Genes' -0.06 a crewman ends at 0.19.
 */
using UnityEngine;

public class Trait_starathlete : Trait 
{
	public Trait_starathlete ()
	{
		name = "Star Athlete";
		modifier = .25f;
		description = "Everyone loves this crewman. They're a terrific athlete. Moves faster.";
		isMovementModifier = true;
		saveString = "starathlete";
	}
}
