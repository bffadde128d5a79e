/// <summary>
/// Multiplies the amount of money you get.
/// </summary>
public class Trait_ezmone:Trait
{
	/// <summary>
	/// The manager casts the modifier to int and adds it to the extra coins total.
	/// </summary>
	public Trait_ezmone()
	{
		name = "Easy Money";
		modifier = 5;
		description = "Unlike most hacks this crewman gets phat stacks. Gets more money from enemies.";
		multipliesMoneyAmount = true;
		saveString = "ezmoney";
	}
}
