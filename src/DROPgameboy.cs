/// <summary>
/// Drop named pocket game that generates inventory_gun_gameboy, scatters along a random explode
/// vector and gets a yellow outline.
/// </summary>
public class DROPgameboy : DroppableItem
{

    public DROPgameboy():base()
    {
        setSprite("drop_gameboy");
        name = "pocket game";
        saveString = "drop_gameboy";
        itemToGenerate = "inventory_gun_gameboy";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
