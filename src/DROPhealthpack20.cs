/// <summary>
/// Health drop generating healthpack20, saved as drop_healthpack20, launched along a random explode
/// vector and given a yellow outline.
/// </summary>
public class DROPhealthpack20 : DroppableItem
{

    public DROPhealthpack20() : base()
    {
        setSprite("drop_healthpack20");
        name = "healthpack +20 ";
        saveString = "drop_healthpack20";
        itemToGenerate = "healthpack20";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);


    }
}
