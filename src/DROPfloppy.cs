/// <summary>
/// Quest pickup with a detail message that sets questItem 15 and doesntJump; itemToGenerate is
/// never assigned, so getItemToGenerate returns null.
/// </summary>
public class DROPfloppy : DroppableItem
{
    public DROPfloppy() : base()
    {

        setSprite("drop_keycard");
        name = "Floppy disk";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
        this.detailString = "An important floppy disk, switched to read only!";
        this.givesQuestItem = true;
        this.questItem = 15;
        this.saveString = "drop_floppy";
        this.doesntJump = true;
    }
}
