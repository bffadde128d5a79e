/// <summary>
/// Sets only the flag that the manager reports through IsSolvezo.
/// </summary>
public class Trait_solvezo : Trait
{
	public Trait_solvezo()
	{
		name = "Solvezo";
		description = "This crewmen hardly needs sleep.";
		isSolvezo = true;
		saveString = "solvezo";
	}
}
