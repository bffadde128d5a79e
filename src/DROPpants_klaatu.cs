/// <summary>
/// Klaatu leggings drop generating inventory_armor_klaatu_leggings, saved as drop_klaatulegs,
/// scattered randomly and then outlined yellow.
/// </summary>
public class DROPpants_klaatu : DroppableItem
{

    public DROPpants_klaatu():base()
    {
        setSprite("human_pants_klaatu_stand");
        name = "pants";
        saveString = "drop_klaatulegs";
        itemToGenerate = "inventory_armor_klaatu_leggings";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
