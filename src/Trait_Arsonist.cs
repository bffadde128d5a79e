/// <summary>
/// Starts fires
/// </summary>
public class Trait_Arsonist:Trait
{

	public Trait_Arsonist()
	{
		name = "Arsonist";
		// The manager turns this trait into the flag that Arsonist() returns.
		modifier = 3.0f;
		description = "Keep your eye on this one. Sometimes randomly starts a fire.";
		isArsonist = true;
		saveString = "arsonist";
	}
}
