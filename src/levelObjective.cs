/// <summary>
/// Data for a level objective: two type flags, a name and text.
/// </summary>
public class levelObjective : FNode
{
	public bool getItem;
	public bool defeatEnemy;
	public string objectiveName=string.Empty;
	public string objectiveText=string.Empty;
	
	public levelObjective ()
	{
	}
}
