/// <summary>
/// Tribal helmet drop that generates inventory_armor_tribal_helmet, scatters randomly, offsets its
/// base sprite by (0, -16) and saves as drop_tribal_head.
/// </summary>
public class DROPhelmet_tribal : DroppableItem
{

    public DROPhelmet_tribal() : base()
    {
        setSprite("human_head_tribal_stand");
        name = "helmet";
        itemToGenerate = "inventory_armor_tribal_helmet";
        setExplodeVector();
        this.manuallyMoveBaseSpriteInContainer(0, -16);
        saveString = "drop_tribal_head";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
