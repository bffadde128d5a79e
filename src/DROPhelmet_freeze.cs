/// <summary>
/// Helmet drop generating inventory_armor_freeze_helmet; after the random explode vector it offsets
/// the base sprite by (0, -16), then saves as drop_freeze_helmet.
/// </summary>
public class DROPhelmet_freeze : DroppableItem
{

    public DROPhelmet_freeze():base()
    {
        setSprite("human_head_freeze_stand");
       
        name = "helmet";
        itemToGenerate = "inventory_armor_freeze_helmet";
        setExplodeVector();
        this.manuallyMoveBaseSpriteInContainer(0, -16);
        saveString = "drop_freeze_helmet";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
