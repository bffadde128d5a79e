/*
 * Live trait: each time its 15 cooldown runs out in the manager's tick, -1 goes into the live HP
 * adjustment.
 */
using UnityEngine;

/// <summary>
/// Trait_doomed.
/// </summary>
public class Trait_doomed:Trait
{
	
	public Trait_doomed()
	{
		name = "Doomed";
		modifier = -1.0f;
		description = "This crewmember got the death card. Loses HP slowly until dead.";
		adustsHP = true;
		isLive = true;
		saveString = "doomed";
		cooldown = 15f;
		cooldownOG = 15f;
	}
}
