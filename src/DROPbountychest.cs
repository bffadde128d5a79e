/// <summary>
/// A chest drop whose bounty chest sprite is shifted -8 on y in its container, with a yellow
/// outline and the bounty chestpiece item.
/// </summary>
public class DROPbountychest : DroppableItem
{
	public DROPbountychest()
	{
		this.setSprite("human_chestpiece_bounty_stand");
		this.name = "chest";
		this.itemToGenerate = "inventory_armor_bounty_chestpeice";
		this.setExplodeVector();
		this.manuallyMoveBaseSpriteInContainer(0f, -8f);
		this.saveString = "drop_bounty_chest";
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
