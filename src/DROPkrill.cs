/// <summary>
/// Boost drop for inventory_krill that calls CancelExplode instead of setExplodeVector, so it
/// starts grounded and explode gives it no push or bounce.
/// </summary>
public class DROPkrill : DroppableItem
{

    public DROPkrill():base()
    {
        setSprite("boost_krill");
        name = "Srill";
        itemToGenerate = "inventory_krill";
        CancelExplode();
        saveString = "drop_krill";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }

}
