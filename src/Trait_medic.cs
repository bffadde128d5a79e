/// <summary>
/// The manager reads this trait as the medic flag that IsMedic returns.
/// </summary>
public class Trait_medic:Trait
{

	public Trait_medic()
	{
		name = "Medic";
		modifier = 2.0f;
		description = "A kind soul for a dark time. Heals others around them when they themselves are healed.";
		isMedic = true;
		saveString = "medic";
	}
}
