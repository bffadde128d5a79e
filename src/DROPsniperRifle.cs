/// <summary>
/// Sniper drop that generates inventory_gun_sniper, saved as drop_sniper, with a random explode
/// vector and a yellow outline.
/// </summary>
public class DROPsniperRifle : DroppableItem
{

    public DROPsniperRifle():base()
    {
        setSprite("drop_sniper");
        name = "sniper";
        saveString = "drop_sniper";
        itemToGenerate = "inventory_gun_sniper";
        setExplodeVector();
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
