/// <summary>
/// Sword drop generating inventory_gun_sword under drop_sword, with a random explode vector and a
/// yellow outline.
/// </summary>
public class DROPsword : DroppableItem
{

    public DROPsword() :base()
    {
        setSprite("drop_sword");
        name = "sword";
        saveString = "drop_sword";
        itemToGenerate = "inventory_gun_sword";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
