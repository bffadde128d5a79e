/// <summary>
/// Drop named gun with the riot shield sprite that generates inventory_gun_riotshield, with a
/// random explode vector and a yellow outline.
/// </summary>
public class DROPshield : DroppableItem
{

    public DROPshield() : base()
    {
        setSprite("drop_riotshield");
        name = "gun";
        saveString = "drop_riotshield";
        itemToGenerate = "inventory_gun_riotshield";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
