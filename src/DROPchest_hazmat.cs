/// <summary>
/// A chest drop with the hazmat chest sprite shifted -8 on y in its container, a yellow outline,
/// and the hazmat chestpiece item to generate.
/// </summary>
public class DROPchest_hazmat : DroppableItem
{
	public DROPchest_hazmat()
	{
		this.setSprite("human_chestpiece_hazmat_stand");
		this.name = "chest";
		this.itemToGenerate = "inventory_armor_hazmat_chestpeice";
		this.setExplodeVector();
		this.manuallyMoveBaseSpriteInContainer(0f, -8f);
		this.saveString = "drop_hazmat_chest";
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
