/// <summary>
/// Spacesuit leggings drop that generates inventory_armor_spacesuit_leggings, is saved as
/// drop_spacesuit_legs and scatters along a random explode vector.
/// </summary>
public class DROPpants_spacesuit : DroppableItem
{

    public DROPpants_spacesuit():base()
    {
        setSprite("human_pants_spacesuit_stand");
        name = "pants";
        saveString = "drop_spacesuit_legs";
        itemToGenerate = "inventory_armor_spacesuit_leggings";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
