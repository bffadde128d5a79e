/// <summary>
/// Subtracts 0.00002 from summed EXP, exactly offsetting Fast Learner when a crewman has both.
/// </summary>
public class Trait_slowToLearn:Trait
{
	public Trait_slowToLearn()
	{
		name = "Slow on the Uptake";
		modifier = -.00002f;
		description = "Some people just grasp things quickly. This crewman doesn't. EXP 2% slower.";
		isEXPmodifier = true;
		saveString = "slowlearner";
	}
}
