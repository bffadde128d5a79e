/// <summary>
/// Gun drop that generates inventory_gun_needlepistol, saved as drop_needlepistol, with a random
/// explode vector and a yellow outline.
/// </summary>
public class DROPneedlePistol : DroppableItem
{
   

    public DROPneedlePistol() : base()
    {
        setSprite("drop_needlepistol");
        name = "gun";
        saveString = "drop_needlepistol";
        itemToGenerate = "inventory_gun_needlepistol";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);





    }
}
