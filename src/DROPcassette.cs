/// <summary>
/// A quest drop that does not jump, reuses the keycard sprite, is named Recording, is outlined in
/// yellow and gives quest item 17.
/// </summary>
public class DROPcassette : DroppableItem
{
	public DROPcassette()
	{
		this.setSprite("drop_keycard");
		this.name = "Recording";
		this.setExplodeVector();
		this.saveString = "dropitem_cassette";
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
		this.detailString = "A primitive recording.";
		this.givesQuestItem = true;
		this.questItem = 17;
		this.doesntJump = true;
	}
}
