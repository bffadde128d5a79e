/// <summary>
/// Adds 0.05 to the summed repair modifier that GetRepairModifier returns.
/// </summary>
public class trait_greasemonkey : Trait
{
	public trait_greasemonkey()
	{
		name = "Grease Monkey";
		modifier = 0.05f;
		description = "This crewman repairs things better than the average monkey. Faster repair";
		betterRepair = true;
		saveString = "greasemonkey";
	}
}
