/// <summary>
/// A chest drop with the holy chest sprite shifted -8 on y in its container, outlined in yellow,
/// generating the holy chestpiece inventory item.
/// </summary>
public class DROPchest_holy : DroppableItem
{
	public DROPchest_holy()
	{
		this.setSprite("human_chestpiece_holy_stand");
		this.name = "chest";
		this.itemToGenerate = "inventory_armor_holy_chestpeice";
		this.setExplodeVector();
		this.manuallyMoveBaseSpriteInContainer(0f, -8f);
		this.saveString = "drop_holychest";
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
