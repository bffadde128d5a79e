/// <summary>
/// Leggings drop generating inventory_armor_freeze_leggings; unlike the helmet and chest drops it
/// applies no base sprite offset before outlining.
/// </summary>
public class DROPlegs_freeze : DroppableItem
{

    public DROPlegs_freeze() : base()
    {
        setSprite("human_pants_freeze_stand");
        name = "pants";
        saveString = "drop_freeze_legs";
        itemToGenerate = "inventory_armor_freeze_leggings";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
