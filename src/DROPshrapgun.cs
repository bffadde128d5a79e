/// <summary>
/// Drop named Shrap Gun that generates inventory_gun_shrapgun, scatters along a random explode
/// vector and is outlined.
/// </summary>
public class DROPshrapgun : DroppableItem
{

    public DROPshrapgun():base()
    {
        setSprite("drop_shrapgun");
        name = "Shrap Gun";
        saveString = "drop_shrapgun";
        itemToGenerate = "inventory_gun_shrapgun";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
