/// <summary>
/// Starmap drop: the DropStarmap constructor runs first, then this one replaces that sprite with
/// drop_skull and sets starmap level 3 and quest item 10.
/// </summary>
public class DROPskull : DropStarmap
{

    public DROPskull() : base()
    {
        this.saveString = "drop_skull";
        setSprite("drop_skull");
        this.isStarmap = true;
        this.level = 3;
        this.name = "Skull";
        this.detailString = "New Item Added to Log";
        this.givesQuestItem = true;
        this.questItem = 10;
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }

}
