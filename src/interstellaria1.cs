/// <summary>
/// Starmap drop at level 2 that sets questItem 6; it sets no sprite of its own, so it keeps the
/// DropStarmap sprite, and it sets isStarmap itself.
/// </summary>
public class interstellaria1 : DropStarmap
{

    public interstellaria1() : base()
    {

        this.saveString = "interstellaria1";
        this.isStarmap = true;
        this.level = 2;
        

        this.name = "interstellariav1";
        
        this.detailString = "New Item Added to Log";
        this.givesQuestItem = true;
        this.questItem = 6;
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
