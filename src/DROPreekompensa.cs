/// <summary>
/// Key card drop with key id rk and a detail string; givesQuestItem stays false, so questItem keeps
/// its default of 99.
/// </summary>
public class DROPreekompensa : DroppableItem
{

    public DROPreekompensa():base()
    {

        setSprite("drop_keycard");
        name = "Key Card";
        setExplodeVector();
        this.saveString = "drop_bhkey";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
        this.detailString = "A special code for Reekompensa";
        this.isKey = true;
        this.id = "rk";
    }
}
