/// <summary>
/// A gun drop with a yellow outline, saved as drop_ar15, whose item to generate is
/// inventory_gun_ar15.
/// </summary>
public class DROPar15 : DroppableItem
{
	public DROPar15()
	{
		this.setSprite("drop_ar15");
		this.name = "gun";
		this.saveString = "drop_ar15";
		this.itemToGenerate = "inventory_gun_ar15";
		this.setExplodeVector();
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
