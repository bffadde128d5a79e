/// <summary>
/// Boost drop generating inventory_shield, saved as drop_shield, thrown randomly and outlined
/// yellow.
/// </summary>
public class DROPshield1 : DroppableItem
{

    public DROPshield1() : base()
    {
        setSprite("boost_shield");
        name = "shield";
        itemToGenerate = "inventory_shield";
        setExplodeVector();
        saveString = "drop_shield";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
