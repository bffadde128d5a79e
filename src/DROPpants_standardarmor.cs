/// <summary>
/// Standard armor leggings drop generating inventory_armor_standardarmor_leggings under
/// drop_standardarmor_legs, with a random explode vector and a yellow outline.
/// </summary>
public class DROPpants_standardarmor : DroppableItem
{ 

    public DROPpants_standardarmor():base()
    {
        setSprite("human_pants_standardarmor_stand");
        name = "pants";
        saveString = "drop_standardarmor_legs";
        itemToGenerate = "inventory_armor_standardarmor_leggings";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
