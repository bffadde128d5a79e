/// <summary>
/// A data drop built from any sprite name. A setter then marks it as a plain detail text, a planet
/// objective, or a planet-level adjustment of the given amount.
/// </summary>
public class DROPdata : DroppableItem
{
	public DROPdata(string sprite)
	{
		this.setSprite(sprite);
		this.name = "data";
	}

	public void setAsJustData(string str)
	{
		this.detailString = str;
		this.justData = true;
	}

	public void setAsObjective(string planet)
	{
		this.id = planet;
		this.isObjective = true;
		this.justData = true;
	}

	public void setAsDropZoneData(string planet, int amount)
	{
		this.id = planet;
		this.level = amount;
		this.adjustPLanetLevel = true;
	}

	public int amount;
}
