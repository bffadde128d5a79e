/// <summary>
/// A data-only note drop that sets quest item 11, the planet-level adjustment flag, a fixed id and
/// level 1.
/// </summary>
public class DROPbo : DroppableItem
{
	public DROPbo()
	{
		this.saveString = "drop_bo";
		this.setSprite("note");
		this.justData = true;
		this.givesQuestItem = true;
		this.questItem = 11;
		this.adjustPLanetLevel = true;
		this.id = "Gadaad";
		this.level = 1;
	}
}
