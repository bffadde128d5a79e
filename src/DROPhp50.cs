/// <summary>
/// Boost drop with the 50hp sprite that generates inventory_hp50, scatters randomly on construction
/// and is outlined yellow.
/// </summary>
public class DROPhp50 : DroppableItem
{

    public DROPhp50() : base()
    {
        setSprite("boost_50hp");
        name = "hp50";
        itemToGenerate = "inventory_hp50";
        setExplodeVector();
        saveString = "drop_hp50";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
