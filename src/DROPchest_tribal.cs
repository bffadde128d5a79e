/// <summary>
/// A chest drop with the tribal chest sprite shifted -8 on y in its container, a yellow outline,
/// and the tribal chestpiece item to generate.
/// </summary>
public class DROPchest_tribal : DroppableItem
{
	public DROPchest_tribal()
	{
		this.setSprite("human_chestpiece_tribal_stand");
		this.name = "chest";
		this.itemToGenerate = "inventory_armor_tribal_chestpeice";
		this.setExplodeVector();
		this.manuallyMoveBaseSpriteInContainer(0f, -8f);
		this.saveString = "drop_tribal_chest";
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
