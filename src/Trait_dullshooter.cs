/// <summary>
/// Uses the range flag with -10, cancelling Trait_Sharpshooter's +10 in the summed range modifier.
/// </summary>
public class Trait_dullshooter: Trait
{
	public Trait_dullshooter()
	{
		name = "Dull Eyes";
		modifier = -10f;
		description = "How many fingers am I holding up? I dont know. Decreased weapon range.";
		increasesRange = true;
		saveString = "dullshooter";
	}
}
