/// <summary>
/// Helmet drop using the scanner head sprite; it generates inventory_armor_scanner_helmet with the
/// (0, -16) base offset the head drops use and saves as drop_scanarmor.
/// </summary>
public class DROPscanarm : DroppableItem
{

    public DROPscanarm() : base()
    {
        setSprite("human_head_scanner_stand");
        name = "helmet";
        itemToGenerate = "inventory_armor_scanner_helmet";
        setExplodeVector();
        this.manuallyMoveBaseSpriteInContainer(0, -16);
        saveString = "drop_scanarmor";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
