/// <summary>
/// Wraps an interactable as an info entry marked fire or leak. Fire wins when both flags are set,
/// and with neither flag no sprite or hover text is set.
/// </summary>
public class FireOrLeakEntry : CRInfoObject
{
	public CRinteractable interactable;

	private bool isFire;

	private bool isLeak;

	public FireOrLeakEntry(CRinteractable inter, bool fire, bool leak)
	{
		interactable = inter;
		isFire = fire;
		isLeak = leak;
		if (isFire)
		{
			setSprite("CUIfireicon");
			hoverInfo = "Fire";
		}
		else if (isLeak)
		{
			setSprite("CUIleakicon");
			hoverInfo = "Leak";
		}
	}

	public bool IsFire()
	{
		return isFire;
	}

	public bool IsLeak()
	{
		return isLeak;
	}
}
