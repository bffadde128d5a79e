/// <summary>
/// Boost drop with the 20hp sprite that generates inventory_hp20, scatters randomly on construction
/// and is outlined yellow.
/// </summary>
public class DROPhp20 : DroppableItem
{

    public DROPhp20() : base()
    {
        setSprite("boost_20hp");
        name = "hp20";
        itemToGenerate = "inventory_hp20";
        setExplodeVector();
        saveString = "drop_hp20";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
