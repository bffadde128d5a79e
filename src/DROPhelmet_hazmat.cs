/// <summary>
/// Hazmat helmet drop that yields inventory_armor_hazmat_helmet, shifts its base sprite by (0, -16)
/// in the container and saves as drop_hazmat_helmet.
/// </summary>
public class DROPhelmet_hazmat : DroppableItem
{

    public DROPhelmet_hazmat():base()
    {
        setSprite("human_head_hazmat_stand");
        name = "helmet";
        itemToGenerate = "inventory_armor_hazmat_helmet";
        setExplodeVector();
        this.manuallyMoveBaseSpriteInContainer(0, -16);
        saveString = "drop_hazmat_helmet";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
