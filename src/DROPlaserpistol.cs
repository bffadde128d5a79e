/// <summary>
/// Gun drop that yields inventory_gun_laspistol, is saved under drop_lasp and flies out along a
/// random explode vector before outlining.
/// </summary>
public class DROPlaserpistol : DroppableItem
{

    public DROPlaserpistol():base()
    {
        setSprite("drop_lasp");
        name = "gun";
        saveString = "drop_lasp";
        itemToGenerate = "inventory_gun_laspistol";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
