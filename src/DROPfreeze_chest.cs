/// <summary>
/// Chest drop that generates the freeze chestpiece; after the random explode vector it shifts its
/// base sprite by (0, -8) before outlining.
/// </summary>
public class DROPfreeze_chest : DroppableItem
{

    public DROPfreeze_chest() : base()
    {
        setSprite("human_chestpiece_freeze_stand");
        name = "chest";
        saveString = "drop_freezechest";
        itemToGenerate = "inventory_armor_freeze_chestpeice";
        setExplodeVector();
        manuallyMoveBaseSpriteInContainer(0,-8);
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
