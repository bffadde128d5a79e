/// <summary>
/// Stove drop that generates inventory_station_food_huaman_two, scatters along a random explode
/// vector and saves as drop_stove.
/// </summary>
public class DROPstove : DroppableItem
{

    public DROPstove() : base()
    {
        setSprite("drop_stove");
        name = "stove";
        itemToGenerate = "inventory_station_food_huaman_two";
        setExplodeVector();
        saveString = "drop_stove";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
