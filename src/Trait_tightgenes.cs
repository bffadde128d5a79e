public class Trait_tightgenes : Trait
{
	/// <summary>
	/// Subtracts 0.06 from the summed movement modifier.
	/// </summary>
	public Trait_tightgenes()
	{
		name = "Tight Genes";
		modifier = -.06f;
		description = "Some people just aren't born to run. Moves slower.";
		isMovementModifier = true;
		saveString = "tightgenes";
	}
}
