/// <summary>
/// Turns on the manager's public inspires field, which a rebuild resets before it rescans the
/// traits.
/// </summary>
public class Trait_inspires : Trait
{
	public Trait_inspires()
	{
		name = "Inspires";
		modifier = .001f;
		description = "An example to us all! Crewman on the same ship gain extra experience when using stations.";
		isInspire = true;
		saveString = "inspire";
	}
}
