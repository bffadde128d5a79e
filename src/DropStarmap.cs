/// <summary>
/// Base for starmap drops: sets the interstellaria sprite and a yellow outline, which a subclass
/// constructor can then replace.
/// </summary>
public class DropStarmap : DroppableItem
{

    public DropStarmap() : base()
    {

        setSprite("drop_interstellaria");
        setupOutline();
        this.setOutlineColor(UnityEngine.Color.yellow);

    }
}
