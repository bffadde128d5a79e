/// <summary>
/// Gun drop generating inventory_gun_googun, with a random explode vector and a yellow outline.
/// </summary>
public class DROPgoogun : DroppableItem
{

    public DROPgoogun() : base()
    {
        setSprite("drop_googun");
        name = "gun";
        saveString = "drop_googun";
        itemToGenerate = "inventory_gun_googun";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }

}
