/*
 * Movement trait whose modifier of 75 is summed into the manager's movement modifier.
 */
using UnityEngine;

public class Trait_Edwards : Trait {

	public Trait_Edwards()
	{
		name = "Legendary Captain";
		modifier = 75;
		description = "This captain has a mastery of Interstellar travel and is well known around the galaxy.";
		isMovementModifier = true; 
		saveString = "edwards";
	}
}
