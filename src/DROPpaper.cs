/// <summary>
/// Quest drop that sets questItem 21 with a log message; it skips setExplodeVector, so it keeps a
/// zero explode vector and bounceAmount.
/// </summary>
public class DROPpaper : DroppableItem
{

    public DROPpaper() : base()
    {
        this.saveString = "drop_paper";
        setSprite("drop_keycard");
        name = "Paper";
        this.detailString = "New Item Added to Log";
        this.givesQuestItem = true;
        this.questItem = 21;
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
