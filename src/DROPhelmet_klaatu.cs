/// <summary>
/// Klaatu helmet drop generating inventory_armor_klaatu_helmet; it sets its save key before the (0,
/// -16) base sprite offset, then adds the outline.
/// </summary>
public class DROPhelmet_klaatu : DroppableItem
{

    public DROPhelmet_klaatu() : base()
    {
        setSprite("human_head_klaatu_stand");
        name = "helmet";
        itemToGenerate = "inventory_armor_klaatu_helmet";
        setExplodeVector();
        saveString = "drop_klaatuhelmet";
        this.manuallyMoveBaseSpriteInContainer(0, -16);
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
