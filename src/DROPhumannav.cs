/// <summary>
/// Station drop using the dop_nav sprite that generates inventory_station_navigation_huaman_one,
/// saved as drop_nav, scattering randomly before outlining.
/// </summary>
public class DROPhumannav : DroppableItem
{

    public DROPhumannav() : base()
    {
        setSprite("dop_nav");
        name = "navigation";
        itemToGenerate = "inventory_station_navigation_huaman_one";
        setExplodeVector();
        saveString = "drop_nav";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
