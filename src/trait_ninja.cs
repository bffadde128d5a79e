/// <summary>
/// Sets the ninja flag reported by IsNinja, with a modifier of 6.
/// </summary>
public class trait_ninja : Trait {

	public trait_ninja()
	{
		name = "NInja";
		modifier = 6f;
		description = "You don't see this crewmen until it's too late. chance to instantly teleport to enemy.";
		isNinja = true;
		saveString = "ninja";
	}
}
