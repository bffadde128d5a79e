/// <summary>
/// Gun drop that uses the archer sprite and save key while generating inventory_gun_bow; scatters
/// randomly, outlined yellow.
/// </summary>
public class DROPgunbow : DroppableItem
{

    public DROPgunbow() : base()
    {
        setSprite("drop_archer");
        name = "gun";
        saveString = "drop_archer";
        itemToGenerate = "inventory_gun_bow";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
