/// <summary>
/// Draws a fast-forward toggle button and exposes its state statically through the latest instance,
/// which replaces and detaches any earlier one. A release of the button, or a HitIt call, flips
/// fastForward, swaps the button sprites and posts a HUD notice. This only happens while crew are
/// on a planet and no file text is being typed.
/// </summary>
public class PUFastForward : CRobject
{
    private static PUFastForward instance;
    private FButton button;
    public bool fastForward;
    public CRInfoObject hover;
    public bool flipped;
    public PUFastForward()
    {
        if(instance!=null)
        {
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }
        instance = this;
        setSprite("ffhouse");
        button = new FButton("ffBTNUP","ffBTNDOWN");
        AddChild(button);
        button.x += 2;
        button.y += 3.2f;
        button.SignalRelease += HandleSignalRelease;
        hover = new CRInfoObject();
        hover.hoverInfo = "Fast Forward (F)";
        hover.setSprite("ffBTNUP");
        // An invisible copy laid over the button carries the hover text.
        hover.setBaseAlpha(0f);
        hover.x = button.x;
        hover.y = button.y;
        AddChild(hover);
    }

    public static bool FastForward()
    {
        if (instance == null)
        {
            return false;
        }
        // With no instance, fast forward reads as off.
        return instance.fastForward;
    }

    public static PUFastForward GetInstance()
    {
        return instance;
    }

    public static void HitIt()
    {
        instance.HandleSignalRelease(instance.button);
    }
    private void HandleSignalRelease(FButton button)
    {
        if (PlanetUI.FileIsTyping())
        {
            return;
        }
        if (CrewmenManager.onPlanet)
        {
            if (fastForward)
            {
                fastForward = false;
                // flipped is set on every toggle and is never cleared here.
                flipped = true;
                button.SetElements("ffBTNUP", "ffBTNDOWN",null);
                TextAlertManager.newHUDdetailstring("Fast Forward disabled");
            }
            else
            {
                flipped = true;
                fastForward = true;
                button.SetElements("ffonBTNUP", "ffonBTNDOWN", null);
                TextAlertManager.newHUDdetailstring("Fast Forward enabled");
            }
        }
    }
}
