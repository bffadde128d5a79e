/// <summary>
/// Boost drop for inventory_zapzat that calls CancelExplode rather than setExplodeVector, so it
/// rests grounded with no scatter.
/// </summary>
public class DROPzapzat : DroppableItem
{

    public DROPzapzat() : base()
    {
        setSprite("boost_zapzat");
        name = "Zap Zat";
        itemToGenerate = "inventory_zapzat";
        CancelExplode();
        saveString = "drop_zapzat";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }

}
