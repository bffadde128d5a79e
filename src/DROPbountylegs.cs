/// <summary>
/// A pants drop with the bounty legs sprite and a yellow outline. Unlike the bounty chest and head
/// drops, it applies no sprite offset.
/// </summary>
public class DROPbountylegs : DroppableItem
{
	public DROPbountylegs()
	{
		this.setSprite("human_pants_bounty_stand");
		this.name = "pants";
		this.saveString = "drop_bounty_legs";
		this.itemToGenerate = "inventory_armor_bounty_leggings";
		this.setExplodeVector();
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
