/// <summary>
/// Wild armor leggings drop that generates inventory_armor_wildarmor_leggings, saved as
/// drop_wildarmor_legs, with a random explode vector and no offset.
/// </summary>
public class DROPpants_wildarmor :DroppableItem
{

    public DROPpants_wildarmor() : base()
    {
        setSprite("human_pants_wildarmor_stand");
        name = "pants";
        saveString = "drop_wildarmor_legs";
        itemToGenerate = "inventory_armor_wildarmor_leggings";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
