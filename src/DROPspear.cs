/// <summary>
/// Spear drop generating inventory_gun_spear, saved as drop_spear, thrown randomly and outlined
/// yellow.
/// </summary>
public class DROPspear : DroppableItem
{

    public DROPspear():base()
    {
        setSprite("drop_spear");
        name = "spear";
        saveString = "drop_spear";
        itemToGenerate = "inventory_gun_spear";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
