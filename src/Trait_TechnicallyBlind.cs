/// <summary>
/// Trait technically blind.
/// </summary>
public class Trait_TechnicallyBlind:Trait
{

	public Trait_TechnicallyBlind()
	{
		name = "Technically Blind";
		// A negative value under the accuracy flag; summed with Trait_keeneye's 0.25 it gives
		// -2.75.
		modifier = -3;
		description = "There's a broad side of that barn?. Terrible accuracy when firing a gun.";
		improvesWeaponAccuracy = true;
		saveString = "technicallyblind";
	}
}
