/// <summary>
/// A chest drop showing the standardarmor chest sprite, shifted -8 on y inside its container and
/// outlined in yellow, that generates the standardarmor chestpiece inventory item.
/// </summary>
public class DROPchest_standardarmor : DroppableItem
{
	public DROPchest_standardarmor()
	{
		this.setSprite("human_chestpiece_standardarmor_stand");
		this.name = "chest";
		this.itemToGenerate = "inventory_armor_standardarmor_chestpeice";
		this.setExplodeVector();
		this.saveString = "drop_standardarmor_chest";
		this.manuallyMoveBaseSpriteInContainer(0f, -8f);
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
