/// <summary>
/// Note drop saved as xiwang_note that sets justData and gives quest item 7.
/// </summary>
public class drop_xiwang_finalNote : DroppableItem
{
	public drop_xiwang_finalNote ()
	{
		setSprite("note");
		detailString = "New Item Added to Log";
		justData = true;
		setExplodeVector();
		
		saveString = "xiwang_note";
		
		givesQuestItem = true;
		questItem = 7;
	}
}
