/// <summary>
/// Holy helmet drop saved as drop_holyhead that generates inventory_armor_holy_helmet, scatters
/// randomly and draws its base sprite offset by (0, -16).
/// </summary>
public class DROPhelmet_holy : DroppableItem
{

    public DROPhelmet_holy():base()
    {
        setSprite("human_head_holy_stand");
        name = "helmet";
        itemToGenerate = "inventory_armor_holy_helmet";
        setExplodeVector();
        this.manuallyMoveBaseSpriteInContainer(0, -16);
        saveString = "drop_holyhead";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
       
    }
}
