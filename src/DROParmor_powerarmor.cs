/// <summary>
/// A chest drop that shows the power-armor chest stand sprite with a yellow outline and names the
/// matching chestpiece inventory item.
/// </summary>
public class DROParmor_powerarmor : DroppableItem
{
	public DROParmor_powerarmor()
	{
		this.setSprite("human_chestpiece_powerarmor_stand");
		this.name = "chest";
		this.itemToGenerate = "inventory_armor_powerarmor_chestpeice";
		this.setExplodeVector();
		this.saveString = "drop_powerarmor";
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
