/// <summary>
/// A chest drop with the klaatu chest sprite shifted -8 on y in its container, outlined in yellow,
/// naming the klaatu chestpiece item to generate.
/// </summary>
public class DROPchest_klaatu : DroppableItem
{
	public DROPchest_klaatu()
	{
		this.setSprite("human_chestpiece_klaatu_stand");
		this.name = "chest";
		this.saveString = "drop_klaatuchest";
		this.itemToGenerate = "inventory_armor_klaatu_chestpeice";
		this.setExplodeVector();
		this.manuallyMoveBaseSpriteInContainer(0f, -8f);
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
