/// <summary>
/// Sets the explodes flag; its name "Thin Skin" is shared with Trait_weak.
/// </summary>
public class Trait_explodes :Trait
{
	public Trait_explodes()
	{
		name = "Thin Skin";
		modifier = -10f;
		description = "Explosive personality. This crewman will explode if they die.";
		explodes = true;
		saveString = "explodes";
	}
}
