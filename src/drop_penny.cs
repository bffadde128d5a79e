/// <summary>
/// Penny drop that sets questItem 23 with doesntJump and a random explode vector; it has no
/// itemToGenerate, so getItemToGenerate returns null.
/// </summary>
public class drop_penny : DroppableItem
{

    public drop_penny() :base()
    {

        setSprite("coin_gold1");
        name = "Dynium Penny";
        setExplodeVector();
        this.setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
        this.detailString = "A very old currency.";
        this.givesQuestItem = true;
        this.questItem = 23;
        this.saveString = "drop_penny";
        this.doesntJump = true;
    }


}
