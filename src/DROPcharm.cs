/// <summary>
/// A quest drop that does not jump, reuses the keycard sprite, is named Charm, is outlined in
/// yellow and is flagged for quest item 14.
/// </summary>
public class DROPcharm : DroppableItem
{
	public DROPcharm()
	{
		this.setSprite("drop_keycard");
		this.name = "Charm";
		this.setExplodeVector();
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
		this.detailString = "A special charm.";
		this.givesQuestItem = true;
		this.questItem = 14;
		this.saveString = "drop_charm";
		this.doesntJump = true;
	}
}
