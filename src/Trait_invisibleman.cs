/// <summary>
/// Sets only the invisible flag, which is copied into the manager's public invisible field on
/// rebuild.
/// </summary>
public class Trait_invisibleman:Trait
{
	public Trait_invisibleman()
	{
		name = "Invisible... person";
		description = "This crewmen discovered a pill which turns things invisible. They never figured out how to turn it off.";
		invisible = true;
		saveString = "invisible";
	}
}
