/// <summary>
/// Wild armor helmet drop generating inventory_armor_wildarmor_helmet; its base sprite is moved by
/// (0, -16) and it saves as drop_wildarmor_head.
/// </summary>
public class DROPhelmet_wildarmor : DroppableItem
{

    public DROPhelmet_wildarmor():base()
    {
        setSprite("human_head_wildarmor_stand");
        name = "helmet";
        itemToGenerate = "inventory_armor_wildarmor_helmet";
        setExplodeVector();
        this.manuallyMoveBaseSpriteInContainer(0, -16);
        saveString = "drop_wildarmor_head";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
