/// <summary>
/// Station drop that generates inventory_station_scanner_huaman_one, saved as drop_scan, with a
/// random explode vector and a yellow outline.
/// </summary>
public class DROPhumanscan : DroppableItem
{

    public DROPhumanscan() : base()
    {
        setSprite("drop_scan");
        name = "scanner";
        itemToGenerate = "inventory_station_scanner_huaman_one";
        setExplodeVector();
        saveString = "drop_scan";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
