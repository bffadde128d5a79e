/// <summary>
/// One map cell, placed at its bottom edge with x shifted half a tile.
/// </summary>
public class TMXTile : CRobject
{
	
	//these are the properties that must be exported with the map maker.  
	public int gid;
	public int gridy;
	public int gridx;
	public float status;
	public TMXTile()
	{
		
	}
}
