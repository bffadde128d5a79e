/*
 * Sets only the hipster flag, which the manager reports through IsHipster; no modifier is assigned
 * here.
 */
using UnityEngine;


/// <summary>
/// Trait_hipster.
/// </summary>
public class Trait_hipster:Trait
{

	public Trait_hipster()
	{
		name = "Hipster";
		hipster = true;
		description = "This crewman will only go to use a station if no one onboard is using the same type of station.";
		saveString = "hipster";
	}
}
