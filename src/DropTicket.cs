/// <summary>
/// Ticket drop marked as starmap level 5 and quest item 18 with doesntJump; it derives from
/// DroppableItem rather than DropStarmap and never calls setExplodeVector.
/// </summary>
public class DropTicket : DroppableItem
{

    public DropTicket() : base()
    {

        setSprite("drop_keycard");
        this.saveString = "drop_ticket";
        this.isStarmap = true;
        this.level = 5;
        this.name = "drop_ticket";
        this.detailString = "New Item Added to Log";
        this.givesQuestItem = true;
        this.questItem = 18;
        this.doesntJump = true;
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
