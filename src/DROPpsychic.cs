/// <summary>
/// Boost drop named Temporal Stone that generates inventory_psychic, scatters randomly and is
/// outlined yellow.
/// </summary>
public class DROPpsychic : DroppableItem
{

    public DROPpsychic() : base()
    {
        setSprite("boost_psychic");
        name = "Temporal Stone";
        itemToGenerate = "inventory_psychic";
        setExplodeVector();
        saveString = "drop_psychic";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }

}
