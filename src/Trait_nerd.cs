public class Trait_nerd :Trait
{
	/// <summary>
	/// Accuracy drops by 0.05. The manager counts a trait's one modifier under its first flag only,
	/// with EXP before accuracy, so no EXP flag is set: it would take the 0.05 off EXP instead.
	/// </summary>
	public Trait_nerd()
	{
		name = "Nerdy";
		modifier = -.05f;
		description = "Book smart, not street smart. Slightly worse accuracy when firing a gun, slightly faster increase of EXP.";
		improvesWeaponAccuracy = true;
		saveString = "nerd";
	}
}
