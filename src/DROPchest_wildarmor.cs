/// <summary>
/// A chest drop showing the wildarmor chest sprite shifted -8 on y in its container, with a yellow
/// outline and the wildarmor chestpiece item to generate.
/// </summary>
public class DROPchest_wildarmor : DroppableItem
{
	public DROPchest_wildarmor()
	{
		this.setSprite("human_chestpiece_wildarmor_stand");
		this.name = "chest";
		this.itemToGenerate = "inventory_armor_wildarmor_chestpeice";
		this.setExplodeVector();
		this.manuallyMoveBaseSpriteInContainer(0f, -8f);
		this.saveString = "drop_wildarmor_chest";
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
