/// <summary>
/// A chest drop with the tau chest sprite shifted -8 on y in its container, a yellow outline, and
/// the tau chestpiece inventory item to generate.
/// </summary>
public class DROPchest_tau : DroppableItem
{
	public DROPchest_tau()
	{
		this.setSprite("human_chestpiece_tau_stand");
		this.name = "chest";
		this.itemToGenerate = "inventory_armor_tau_chestpeice";
		this.setExplodeVector();
		this.manuallyMoveBaseSpriteInContainer(0f, -8f);
		this.saveString = "drop_tau_chest";
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
