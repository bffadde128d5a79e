/// <summary>
/// A chest drop showing the spacesuit chest sprite, shifted -8 on y in its container and outlined
/// in yellow, that generates the spacesuit chestpiece inventory item.
/// </summary>
public class DROPchestpeice_spacesuit : DroppableItem
{
	public DROPchestpeice_spacesuit()
	{
		this.setSprite("human_chestpiece_spacesuit_stand");
		this.name = "chest";
		this.itemToGenerate = "inventory_armor_spacesuit_chestpeice";
		this.setExplodeVector();
		this.saveString = "drop_spacesuit_chest";
		this.manuallyMoveBaseSpriteInContainer(0f, -8f);
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
