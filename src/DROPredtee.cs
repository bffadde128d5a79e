/// <summary>
/// Chest drop generating the plain red tee chestpiece; like the freeze chest, it offsets its base
/// sprite by (0, -8) after the explode vector.
/// </summary>
public class DROPredtee : DroppableItem
{

    public DROPredtee() : base()
    {
        setSprite("human_chestpiece_redtee_stand");
        name = "chest";
        saveString = "drop_redtee";
        itemToGenerate = "inventory_armor_plainred_chestpeicetee";
        setExplodeVector();
        this.manuallyMoveBaseSpriteInContainer(0, -8);
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
