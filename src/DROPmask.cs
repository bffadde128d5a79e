/// <summary>
/// Quest drop that sets questItem 24 and a log message; it never calls setExplodeVector, so its
/// explode vector and bounceAmount stay zero.
/// </summary>
public class DROPmask : DroppableItem
{
    
    public DROPmask():base()
    {
        setSprite("drop_keycard");
        saveString = "drop_mask";
        name = "drop_mask";
        this.detailString = "New Item Added to Log";
        this.givesQuestItem = true;
        this.questItem = 24;
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
