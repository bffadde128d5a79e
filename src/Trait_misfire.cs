/// <summary>
/// Adds 2 to the manager's summed misfireChance, which is a public field.
/// </summary>
public class Trait_misfire : Trait
{

	public Trait_misfire()
	{
		name = "Needs a Manual";
		modifier = 2.0f;
		description = "This crewman has little experience with weapons - but a lot of luck! Sometimes misfires.";
		chanceToNotFire = true;
		saveString = "misfire";
	}
}
