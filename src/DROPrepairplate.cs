/// <summary>
/// Drop generating armorplates, saved as drop_repplates, launched along a random explode vector
/// with a yellow outline.
/// </summary>
public class DROPrepairplate : DroppableItem
{

    public DROPrepairplate() :base()
    {
        setSprite("drop_plates");
        name = "plates";
        itemToGenerate = "armorplates";
        setExplodeVector();
        saveString = "drop_repplates";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
