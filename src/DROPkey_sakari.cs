/// <summary>
/// Key card drop with id sk3 that sets questItem to 0, replacing the default of 99, and generates
/// INV_key_dynamite like the dynamite drop does.
/// </summary>
public class DROPkey_sakari : DroppableItem
{

    public DROPkey_sakari():base()
    {
        setSprite("drop_keycard");
        name = "Key Card";
        setExplodeVector();
        itemToGenerate = "INV_key_dynamite";
        this.saveString = "drop_skkey";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
        this.detailString = "This seems to be a colony B keycard. It has been added to our keys";
        this.isKey = true;
        this.givesQuestItem = true;
        this.questItem = 0;
        this.id = "sk3";
    }
}
