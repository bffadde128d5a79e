/// <summary>
/// Adds 50 to the manager's summed chanceToLive, which is read through the public field.
/// </summary>
public class Trait_first : Trait
{


	public Trait_first()
	{
		name = "Survivor";
		description = "The first crewman of this mission. A true survivor. Has a random chance to avoid dying.";
		saveString = "first";
		modifier = 50f;
		avoidsDeath = true;
	}
}
