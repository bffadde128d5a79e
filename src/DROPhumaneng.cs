/// <summary>
/// Station drop that generates inventory_station_engineering_huaman_one, saved as drop_eng, with a
/// random explode vector and a yellow outline.
/// </summary>
public class DROPhumaneng : DroppableItem
{

    public DROPhumaneng() : base()
    {
        setSprite("drop_eng");
        name = "engineering";
        itemToGenerate = "inventory_station_engineering_huaman_one";
        setExplodeVector();
        saveString = "drop_eng";
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);
    }
}
