/// <summary>
/// Poster drop that sets questItem 20 with doesntJump; it is not a key and sets no itemToGenerate,
/// so getItemToGenerate returns null.
/// </summary>
public class DROPwanted : DroppableItem
{

    public DROPwanted() : base()
    {

        setSprite("drop_keycard");
        name = "Wanted";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
        this.detailString = "A wanted poster. You want it.";
        this.givesQuestItem = true;
        this.questItem = 20;
        this.saveString = "drop_wanted";
        this.doesntJump = true;


    }
}
