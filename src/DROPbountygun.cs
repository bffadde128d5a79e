/// <summary>
/// A gun drop that uses the handcannon sprite and save key, generates the handcannon inventory gun,
/// and has a yellow outline.
/// </summary>
public class DROPbountygun : DroppableItem
{
	public DROPbountygun()
	{
		this.setSprite("drop_handcannon");
		this.name = "gun";
		this.saveString = "drop_handcannon";
		this.itemToGenerate = "inventory_gun_handcannon";
		this.setExplodeVector();
		this.setupOutline();
		this.setOutlineColor(UnityEngine.Color.yellow);
	}
}
