/// <summary>
/// Chip drop that is both a key with id ol and quest item 8; it generates INV_key_dynamite, saves
/// as dropitem_oloke and sets doesntJump.
/// </summary>
public class DROPkey_oloke : DroppableItem
{
   

    public DROPkey_oloke():base()
    {
        setSprite("drop_keycard");
        name = "Oloke chip";
        setExplodeVector();
        itemToGenerate = "INV_key_dynamite";
        this.saveString = "dropitem_oloke";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
        this.detailString = "An old empire chip.";
        this.isKey = true;
        this.givesQuestItem = true;
        this.questItem = 8;
        this.id = "ol";
        this.doesntJump = true;

    }
}
