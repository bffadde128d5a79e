/// <summary>
/// Adds 10 to the manager's summed HPadjustment; Trait_weak subtracts the same amount.
/// </summary>
public class Trait_sturdy:Trait
{
	public Trait_sturdy()
	{
		name = "Sturdy";
		modifier = 10;
		description = "Some people crumble under pressure. This crewmen is the pressure. +10 max HP.";
		permanentHPAdjust = true;
		saveString = "sturdy";
	}
}
