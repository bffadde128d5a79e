/// <summary>
/// Tau helmet drop yielding inventory_armor_tau_helmet, with a random explode vector, a (0, -16)
/// base sprite offset and the drop_tau_head save key.
/// </summary>
public class DROPhelmet_tau : DroppableItem
{

    public DROPhelmet_tau() : base()
    {
        setSprite("human_head_tau_stand");
        name = "helmet";
        itemToGenerate = "inventory_armor_tau_helmet";
        setExplodeVector();
        this.manuallyMoveBaseSpriteInContainer(0, -16);
        saveString = "drop_tau_head";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }

}
