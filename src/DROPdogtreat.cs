/// <summary>
/// Dogtreat drop: sets sprite, save key and generated item, draws a random explode vector, then
/// outlines yellow.
/// </summary>
public class DROPdogtreat : DroppableItem
{

    public DROPdogtreat():base()
    {
        setSprite("drop_dogtreat");
        name = "gun";
        saveString = "drop_dogtreat";
        itemToGenerate = "dogtreat";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);




    }
}
