/*
 * Subtracts 0.06 from the manager's summed movement modifier, the same amount as Tight Genes.
 */
using UnityEngine;

public class Trait_lethargic: Trait 
{
	public Trait_lethargic ()
	{
		name = "Lethargic";
		modifier = -.06f;
		description = "This crewmen doesn't have much going for him. Moves slower.";
		isMovementModifier = true;
		saveString = "lethargic";
	}
}
