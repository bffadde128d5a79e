/// <summary>
/// Pop-up that covers the planet map. While one is up the map is hidden, and the level holds back
/// the hover hints of its special tiles. Only the most recently built pop-up counts, and only while
/// it is in a container.
/// </summary>
public class PUFogOfWar : CRobject
{
	private static PUFogOfWar instance;

	public PUFogOfWar() : base()
	{
		instance = this;
	}

	public static bool isHidingAMap()
	{
		return instance != null && instance.container != null;
	}
}
