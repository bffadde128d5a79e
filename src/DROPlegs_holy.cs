/// <summary>
/// Holy leggings drop saved as drop_holylegs that generates inventory_armor_holy_leggings, with a
/// random explode vector and no sprite offset.
/// </summary>
public class DROPlegs_holy : DroppableItem
{

    public DROPlegs_holy():base()
    {
        setSprite("human_pants_holy_stand");
        name = "pants";
        saveString = "drop_holylegs";
        itemToGenerate = "inventory_armor_holy_leggings";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
