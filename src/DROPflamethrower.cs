/// <summary>
/// Drop that yields inventory_gun_flamethrower; it draws a random explode vector before its outline
/// is set up and tinted yellow.
/// </summary>
public class DROPflamethrower : DroppableItem
{

    public DROPflamethrower() : base()
    {

        setSprite("drop_flamethrower");
        name = "gun";
        saveString = "drop_flamethrower";
        itemToGenerate = "inventory_gun_flamethrower";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
