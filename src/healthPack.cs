/// <summary>
/// Healthpack drop that generates the healthpack item, is flung along a random explode vector and
/// is outlined yellow.
/// </summary>
public class healthPack : DroppableItem
{

    public healthPack() : base()
    {

        setSprite("drop_healthpack");
        name = "healthpack";
        saveString = "healthpack";
        itemToGenerate = "healthpack";
        setExplodeVector();
        this.setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
    
}
