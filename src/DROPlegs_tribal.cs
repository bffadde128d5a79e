/// <summary>
/// Tribal leggings drop generating inventory_armor_tribal_leggings, saved as drop_tribal_legs,
/// scattered randomly and outlined yellow without an offset.
/// </summary>
public class DROPlegs_tribal : DroppableItem
{

    public DROPlegs_tribal():base()
    {
        setSprite("human_pants_tribal_stand");
        name = "pants";
        saveString = "drop_tribal_legs";
        itemToGenerate = "inventory_armor_tribal_leggings";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
