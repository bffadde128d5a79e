/// <summary>
/// Ammo drop with a random explode vector; unlike most drops, it sets up no outline.
/// </summary>
public class ammo : DroppableItem
{

    public ammo() : base()
    {
        setSprite("ammo");
        name = "ammo";
        saveString = "ammo";
        itemToGenerate = "ammo";
        setExplodeVector();
    }
   
}
