/// <summary>
/// Gun drop that generates inventory_gun_larifle while drawing the drop_parifle sprite; it scatters
/// randomly and gets a yellow outline.
/// </summary>
public class DROPlarifle : DroppableItem
{

    public DROPlarifle() : base()
    {
        setSprite("drop_parifle");
        name = "gun";
        saveString = "drop_larifle";
        itemToGenerate = "inventory_gun_larifle";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }

}
