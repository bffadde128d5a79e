/// <summary>
/// Subtracts 10 from HPadjustment; it has the same name as Trait_explodes, so the two can't
/// coexist.
/// </summary>
public class Trait_weak : Trait 
{
	public Trait_weak()
	{
		name = "Thin Skin";
		modifier = -10;
		description = "This crewman takes it on the chin. -10 max HP.";
		permanentHPAdjust = true;
		saveString = "weak";
	}
}
