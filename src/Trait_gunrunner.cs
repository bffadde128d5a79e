/*
 * Sets only the gun-runner flag, which the manager reports through RunsGUns; no modifier is
 * assigned here.
 */
using UnityEngine;

/// <summary>
/// Class for gun runners.
/// </summary>
public class Trait_gunrunner:Trait
{
	public Trait_gunrunner()
	{
		name = "Gun Runner";
		isGunRUnner = true;
		description = "This crewmen seems to be smuggling guns, and cutting you in on the deals. Randomly gives money, or is attacked by pirates.";
		saveString = "gunrunner";
	}
}
