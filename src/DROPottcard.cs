/// <summary>
/// Chip drop acting as key ott2 and quest item 16, with doesntJump set; with no itemToGenerate,
/// getItemToGenerate returns null for it.
/// </summary>
public class DROPottcard : DroppableItem
{

    public DROPottcard() : base()
    {
        setSprite("drop_keycard");
        name = "Ott chip";
        setExplodeVector();
        
        this.saveString = "dropitem_ottkey";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
        this.detailString = "An old empire chip.";
        this.isKey = true;
        this.givesQuestItem = true;
        this.questItem = 16;
        this.id = "ott2";
        this.doesntJump = true;
    }
}
