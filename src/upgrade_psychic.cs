/// <summary>
/// Temporal Stone upgrade: it sets isPsychic without an HP boost, making the manager's IsPsychic
/// true. Its strings pair with INVupgrade_psychic.
/// </summary>
public class upgrade_psychic:CrewmanUpgrade
{
	
	public upgrade_psychic ()
	{
		name = "Temporal Stone";
		description= "Holding this small stone give the user a unexplainable perception of space time, allowing them to sometimes predict and dodge attacks";
		saveString = "psychic";
		modifier = 0.0f;
		isPsychic = true;
		inventoryString = "inventory_psychic";
		spriteString = "boost_psychic";
		hoverString = "Temporal Stone";
	}
}
