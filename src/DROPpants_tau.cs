/// <summary>
/// Tau leggings drop that yields inventory_armor_tau_leggings, saved as drop_tau_legs, thrown
/// randomly and outlined yellow.
/// </summary>
public class DROPpants_tau : DroppableItem
{

    public DROPpants_tau() :base()
    {
        setSprite("human_pants_tau_stand");
        name = "pants";
        saveString = "drop_tau_legs";
        itemToGenerate = "inventory_armor_tau_leggings";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
