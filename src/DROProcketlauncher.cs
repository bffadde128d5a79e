/// <summary>
/// Gun drop that yields inventory_gun_rocketlauncher, saved as drop_rocketlauncher, scattering
/// randomly before its outline is set.
/// </summary>
public class DROProcketlauncher : DroppableItem
{

    public DROProcketlauncher() : base()
    {
        setSprite("drop_rocketlauncher");
        name = "gun";
        saveString = "drop_rocketlauncher";
        itemToGenerate = "inventory_gun_rocketlauncher";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
