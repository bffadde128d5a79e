using UnityEngine;

/// <summary>
/// Tab on the main view that opens the star-system screen. It waits off-screen at the left edge
/// and slides in while the fleet is at a system; pressing its button asks the UI manager, through
/// pleaseGooToSolarSystem, to switch screens. maximize and minimize each move it one step and are
/// called every frame until it arrives.
/// </summary>
public class PUsolarsystem : CRInfoObject
{
	public bool isMinimized;
	public bool pleaseGooToSolarSystem = false;

	private FButton button;
	private float transferspeed = 5f;

	public PUsolarsystem() : base()
	{
		setSprite("solarsystemUI");
		hoverInfo = "Star System (P)";

		button = new FButton("solarsystemBTNUP", "solarsystemBTNDOWN");
		AddChild(button);
		button.SignalRelease += HandleSignalRelease;
	}

	/// <summary>
	/// Set only; the UI manager clears it when it acts on it.
	/// </summary>
	private void HandleSignalRelease(FButton b)
	{
		CRSoundManager.playSoundEffect("click");
		pleaseGooToSolarSystem = true;
	}

	/// <summary>
	/// Slides right until the tab's left edge meets the screen's left edge.
	/// </summary>
	public void maximize()
	{
		if (isMinimized)
		{
			x += transferspeed * SettingsManager.modspeed * Time.deltaTime;
			if (x >= -Futile.screen.halfWidth + width / 2f)
			{
				isMinimized = false;
				x = -Futile.screen.halfWidth + width / 2f;
			}
		}
	}

	/// <summary>
	/// Slides left until the tab is just past the screen's left edge.
	/// </summary>
	public void minimize()
	{
		if (!isMinimized)
		{
			x -= transferspeed * SettingsManager.modspeed * Time.deltaTime;
			if (x <= -Futile.screen.halfWidth - width / 2f)
			{
				isMinimized = true;
				x = -Futile.screen.halfWidth - width / 2f;
			}
		}
	}
}
