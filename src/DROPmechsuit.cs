/// <summary>
/// Chest drop generating the mechsuit chestpiece; unlike the freeze chest and red tee drops, it
/// does not offset its base sprite.
/// </summary>
public class DROPmechsuit : DroppableItem
{

    public DROPmechsuit():base()
    {
        setSprite("human_chestpiece_mechsuit_stand");
        name = "chest";
        itemToGenerate = "inventory_armor_mechsuit_chestpeice";
        setExplodeVector();
        saveString = "drop_mechsuit";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
