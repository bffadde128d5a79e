/// <summary>
/// Looting trait whose -0.01 offsets Grabby's +0.01 in the manager's summed looting modifier.
/// </summary>
public class Trait_butterfingers:Trait
{

	public Trait_butterfingers()
	{
		name ="Butterfingers";
		modifier = -0.01f;
		description = "Literally butter on fingers. Not literally. Loots items slightly slower.";
		isLootingMOdifier = true;
		saveString = "butterfingers";
	}
}
