/// <summary>
/// Flags the crewman as a pugilist, which the manager reports through IsPugilist.
/// </summary>
public class Trait_Pugilist : Trait
{

	public Trait_Pugilist()
	{
		name = "Pugilist";
		modifier = 6;
		description = "A Wopping +3 damage to unarmed attacks. It's not bragging if you can back it up.";
		isPugilist = true;
		saveString = "pugilist";
	}
}
