/// <summary>
/// Worry doll drop that sets questItem 9 and doesntJump and carries a detail string; it has no
/// generated item but still scatters randomly.
/// </summary>
public class DROPworrydoll : DroppableItem
{

    public DROPworrydoll() : base()
    {
        setSprite("drop_keycard");
        name = "Worry Doll";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
        this.detailString = "A worry doll.";
        this.givesQuestItem = true;
        this.questItem = 9;
        this.saveString = "drop_wd";
        this.doesntJump = true;
    }
}
