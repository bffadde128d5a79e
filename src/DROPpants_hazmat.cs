/// <summary>
/// Hazmat leggings drop that generates inventory_armor_hazmat_leggings, saved as drop_hazmat_legs,
/// with a random explode vector and no offset.
/// </summary>
public class DROPpants_hazmat : DroppableItem
{

    public DROPpants_hazmat() : base()
    {
        setSprite("human_pants_hazmat_stand");
        name = "pants";
        saveString = "drop_hazmat_legs";
        itemToGenerate = "inventory_armor_hazmat_leggings";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
