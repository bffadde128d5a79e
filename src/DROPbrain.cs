/// <summary>
/// A quest drop that does not jump, has a brain sprite and a yellow outline, and is flagged to give
/// quest item 12.
/// </summary>
public class DROPbrain : DroppableItem
{
	public DROPbrain()
	{
		this.setSprite("drop_brain");
		this.name = "Brain";
		this.setExplodeVector();
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
		this.detailString = "A brain.";
		this.givesQuestItem = true;
		this.questItem = 12;
		this.saveString = "drop_brain";
		this.doesntJump = true;
	}
}
