/// <summary>
/// Key card drop that marks itself as a key with id brnd and sets questItem 13; it assigns no
/// itemToGenerate, so getItemToGenerate returns null.
/// </summary>
public class DROPkey_brand : DroppableItem
{
    public DROPkey_brand():base()
    {
        setSprite("drop_keycard");
        name = "Key Card";
        setExplodeVector();
        this.saveString = "drop_brandkey";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
        this.detailString = "A keycard to brand and its settlements. It has been added to our keys";
        this.isKey = true;
        this.givesQuestItem = true;
        this.questItem = 13;
        this.id = "brnd";
    }
}
