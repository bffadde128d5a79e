/// <summary>
/// Gun drop yielding inventory_gun_oldlasgun under the drop_oldlas save key, launched randomly and
/// outlined yellow.
/// </summary>
public class DROPoldlas : DroppableItem
{

    public DROPoldlas() :base()
    {
        setSprite("drop_oldlas");
        name = "gun";
        saveString = "drop_oldlas";
        itemToGenerate = "inventory_gun_oldlasgun";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
