/// <summary>
/// Adds 0.25 to summed accuracy; Needs Glasses' -0.25 cancels it.
/// </summary>
public class Trait_keeneye:Trait
{

	public Trait_keeneye()
	{
		name = "Keen eye";
		modifier = .25f;
		description = "This crewmen has slightly better accuracy when firing a gun.";
		improvesWeaponAccuracy = true;
		saveString = "keeneye";
	}
}
