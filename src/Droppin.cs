/// <summary>
/// Pin drop marked as starmap level 4 that sets questItem 19; it extends DroppableItem rather than
/// DropStarmap and sets no explode vector.
/// </summary>
public class Droppin : DroppableItem
{

    public Droppin() : base()
    {

        setSprite("drop_keycard");
        this.saveString = "drop_pin";
        this.name = "Drop_pine";
        this.detailString = "New Item Added to Log";
        this.givesQuestItem = true;
        this.questItem = 19;
        this.isStarmap = true;
        this.level = 4;
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
