/*
 * EXP trait that adds 0.00002 to the manager's summed EXP modifier; Slow on the Uptake cancels it
 * exactly.
 */
using UnityEngine;

public class Trait_FastLearner : Trait 
{
	public Trait_FastLearner ()
	{
		name = "Fast Learner";
		modifier = .00002f;
		description = "Some people just grasp things quickly. This crewman has no problems gaining EXP 2% faster.";
		isEXPmodifier = true;
		saveString =  "fastlearner";
	}
}
