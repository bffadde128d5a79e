public class Trait_nerd :Trait
{
	/// <summary>
	/// Both flags are set, but the manager stops at the accuracy flag, so only accuracy drops by
	/// 0.05.
	/// </summary>
	public Trait_nerd()
	{
		name = "Nerdy";
		modifier = -.05f;
		description = "Book smart, not street smart. Slightly worse accuracy when firing a gun, slightly faster increase of EXP.";
		improvesWeaponAccuracy = true;
		isEXPmodifier = true;
		saveString = "nerd";
	}
}
