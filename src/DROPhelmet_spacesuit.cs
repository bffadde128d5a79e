/// <summary>
/// Spacesuit helmet drop drawn with the armor-fishbowl head sprite; it generates
/// inventory_armor_spacesuit_helmet, is offset by (0, -16) and saves as drop_spacesuit_head.
/// </summary>
public class DROPhelmet_spacesuit : DroppableItem
{

    public DROPhelmet_spacesuit() : base()
    {
        setSprite("human_head_armor-fishbowl_stand");
        name = "helmet";
        itemToGenerate = "inventory_armor_spacesuit_helmet";
        setExplodeVector();
        this.manuallyMoveBaseSpriteInContainer(0, -16);
        saveString = "drop_spacesuit_head";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
