/// <summary>
/// Dynamite drop flagged as key xw3 and quest item 3 that generates INV_key_dynamite; it scatters
/// along a random explode vector and carries a detail message.
/// </summary>
public class DROPkeydynamite : DroppableItem
{

    public DROPkeydynamite() : base()
    {

        setSprite("drop_dynamite");
        name = "dynamite";
        setExplodeVector();
        itemToGenerate = "INV_key_dynamite";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
        this.detailString = "This TNT could be used to knock down a barrier, and has been added as a key.";
        this.isKey = true;
        this.id = "xw3";
        this.saveString = "drop_dynamite";
        this.givesQuestItem = true;
        this.questItem = 3;
    }
}
