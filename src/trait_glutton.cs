/// <summary>
/// Glutton. Requires double food
/// </summary>
public class trait_glutton : Trait
{
	/// <summary>
	/// The manager reads only the flag; the modifier is not summed.
	/// </summary>
	public trait_glutton()
	{
		name = "Glutton";
		modifier = 5f;
		description = "A galaxy of food awaits! Crewmen requires double food";
		isFood = true;
		saveString = "glutton";
	}
}
