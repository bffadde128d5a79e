/// <summary>
/// Helmet drop generating inventory_armor_zero_helmet, offset by (0, -16) like the other head drops
/// and saved as drop_zero.
/// </summary>
public class DROPzero : DroppableItem
{

    public DROPzero() : base()
    {
        setSprite("human_head_zero_stand");
        name = "helmet";
        itemToGenerate = "inventory_armor_zero_helmet";
        setExplodeVector();
        this.manuallyMoveBaseSpriteInContainer(0, -16);
        saveString = "drop_zero";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
