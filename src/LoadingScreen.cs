/// <summary>
/// Keeps at most one static loading overlay. Display replaces any existing one and puts a black
/// screen with the logo on the stage at sortZ 1000, in front. Fade lowers its alpha by
/// modspeed-scaled steps, FadeDone reports true once alpha reaches zero or no overlay exists, and
/// Hide removes it.
/// </summary>
public class LoadingScreen : CRobject
{
	CRobject logo;
	static LoadingScreen instance;

	public LoadingScreen() : base()
	{
		setSprite("Atlases/blackScreen1080");
		logo = new CRobject();
		logo.setSprite("loading");
		AddChild(logo);
	}

	public static void Fade()
	{
		if(instance != null)
		{
			instance.alpha -= .05f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
		}

	}

	public static bool FadeDone()
	{

		if(instance != null && instance.alpha > 0)
		{
			return false;
		}
		return true;
	}

	public static void Display()
	{
		if(instance != null)
		{
			Hide();
		}
		instance = new LoadingScreen();
		Futile.stage.AddChild(instance);
		instance.sortZ = 1000;
		instance.MoveToFront();

	}

	public static void Hide()
	{
		if(instance != null)
		{
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
		}
	}

	public static bool Active()
	{
		if(instance != null)
		{
			return true;
		}
		return false;
	}


}
