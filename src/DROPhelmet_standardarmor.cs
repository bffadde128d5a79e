/// <summary>
/// Standard armor helmet drop that generates inventory_armor_standardarmor_helmet, moves its base
/// sprite by (0, -16) and is saved under drop_standardarmor_head.
/// </summary>
public class DROPhelmet_standardarmor : DroppableItem
{ 

    public DROPhelmet_standardarmor():base()
    {
        setSprite("human_head_standardarmor_stand");
        name = "helmet";
        itemToGenerate = "inventory_armor_standardarmor_helmet";
        setExplodeVector();
        this.manuallyMoveBaseSpriteInContainer(0, -16);
        saveString = "drop_standardarmor_head";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
