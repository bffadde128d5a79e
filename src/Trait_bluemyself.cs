/// <summary>
/// Trait_bluemyself.
/// </summary>
public class Trait_bluemyself:Trait
{
	/// <summary>
	/// No modifier is set; the manager only turns on its blueMyself flag for this trait.
	/// </summary>
	public Trait_bluemyself()
	{
		name = "Blue Myself";
		blueMyself = true;
		description = "This crewmen aspires to be the understudy of a famous performance group.";
		saveString = "bluemyself";
	}
}
