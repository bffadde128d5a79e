/*
 * Crew-XP trait whose 0.001 replaces, rather than adds to, the manager's crew EXP value.
 */
using UnityEngine;

public class Trait_IJ : Trait
{

	public Trait_IJ()
	{
		name = "Janitor";
		description = "This crewmen loves to keep the ship clean. + 0.001 exp to all aboard his ship.";
		saveString = "janitor";
		modifier = .001f;
		boostsCrewXP = true;
	}
}
