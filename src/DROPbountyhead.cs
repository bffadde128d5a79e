/// <summary>
/// A helmet drop whose bounty head sprite is shifted -16 on y in its container, outlined in yellow,
/// generating the bounty helmet item.
/// </summary>
public class DROPbountyhead : DroppableItem
{
	public DROPbountyhead()
	{
		this.setSprite("human_head_bounty_stand");
		this.name = "helmet";
		this.itemToGenerate = "inventory_armor_bounty_helmet";
		this.setExplodeVector();
		this.manuallyMoveBaseSpriteInContainer(0f, -16f);
		this.saveString = "drop_bounty_head";
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
