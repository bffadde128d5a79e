/// <summary>
/// Bare drop subclass whose constructor only runs the base constructor, setting no sprite or
/// fields.
/// </summary>
public class DROPkey : DroppableItem
{
    public DROPkey():base()
    {

    }
}
