/// <summary>
/// A quest drop that does not jump, uses the keycard sprite with a yellow outline, and is flagged
/// to give quest item 25.
/// </summary>
public class DROPComic : DroppableItem
{
	public DROPComic()
	{
		this.setSprite("drop_keycard");
		this.name = "comic";
		this.setExplodeVector();
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
		this.detailString = "A very old and valuable comic.";
		this.givesQuestItem = true;
		this.questItem = 25;
		this.saveString = "drop_comic";
		this.doesntJump = true;
	}
}
