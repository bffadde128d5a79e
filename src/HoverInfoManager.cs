using UnityEngine;

/// <summary>
/// The one tooltip on screen. Each frame, objects under the pointer report themselves through
/// checkIfHovering; update then shows the hoverInfo of the last one reported in a HoverBox beside
/// the pointer. The tooltip appears after a short hover, or at once for objects with
/// instantHoverInfoPop, and goes as soon as nothing is reported. Only the most recently built
/// manager is driven by the static calls.
/// </summary>
public class HoverInfoManager : FContainer
{
	private static HoverInfoManager instance;

	/// <summary>
	/// Object reported since the last update; update clears it, so it must be reported every frame.
	/// </summary>
	private CRInfoObject hovered;
	private CRInfoObject showing;
	private string shownText = string.Empty;

	/// <summary>
	/// Scaled frames the pointer has rested on the same object; at hoverDelay (half a second at 60
	/// fps) the tooltip pops up.
	/// </summary>
	private float hoverCounter;
	private float hoverDelay = 30f;

	private HoverBox box;
	private FLabel label;

	public HoverInfoManager() : base()
	{
		// Scenes build their own manager, and the old one stays on the stage, so its tooltip is
		// taken down here.
		if (instance != null)
		{
			instance.RemoveAllChildren();
		}
		instance = this;
	}

	public static HoverInfoManager getInstance()
	{
		return instance;
	}

	/// <summary>
	/// Records obj as hovered when the mouse is inside its bounding box. Visibility is not checked:
	/// invisible twins laid over buttons exist only to carry a tooltip. An object with no text, or
	/// not in a container, is never hovered.
	/// </summary>
	public static void checkIfHovering(CRInfoObject obj)
	{
		if (instance == null || obj == null || obj.container == null || string.IsNullOrEmpty(obj.hoverInfo))
		{
			return;
		}
		if (obj.boundingBox().Contains(obj.container.GetLocalMousePosition()))
		{
			instance.hovered = obj;
		}
	}

	/// <summary>
	/// Call once per frame, after the objects have been checked.
	/// </summary>
	public static void update()
	{
		if (instance != null)
		{
			instance.updateTooltip();
		}
	}

	private void updateTooltip()
	{
		if (hovered == null)
		{
			hideTooltip();
			return;
		}
		// Moving onto another object restarts the wait; text that changes on the same object (an
		// energy readout, say) just replaces the tooltip's text.
		if (hovered != showing)
		{
			hideTooltip();
			showing = hovered;
		}
		hoverCounter += SettingsManager.modspeed * Time.deltaTime;
		if (hoverCounter >= hoverDelay || showing.instantHoverInfoPop)
		{
			if (box == null || shownText != showing.hoverInfo)
			{
				buildTooltip(showing.hoverInfo);
			}
			placeTooltip();
		}
		hovered = null;
	}

	private void buildTooltip(string text)
	{
		removeTooltip();
		shownText = text;
		label = new FLabel("emulogic", text);
		label.scale = 0.5f;
		label.color = HexToColor(DBwhite());
		Rect r = label.textRect;
		box = new HoverBox(r.width * label.scale + 4f, r.height * label.scale + 2f);
		AddChild(box);
		AddChild(label);
	}

	/// <summary>
	/// Puts the tooltip up and to the right of the pointer, kept inside the screen; where there is
	/// no room above, it goes below the pointer instead.
	/// </summary>
	private void placeTooltip()
	{
		Vector2 mouse = GetLocalMousePosition();
		float px = mouse.x + box.width / 2f + 4f;
		float py = mouse.y + box.height / 2f + 4f;
		if (px + box.width / 2f > Futile.screen.halfWidth)
		{
			px = Futile.screen.halfWidth - box.width / 2f;
		}
		if (px - box.width / 2f < -Futile.screen.halfWidth)
		{
			px = -Futile.screen.halfWidth + box.width / 2f;
		}
		if (py + box.height / 2f > Futile.screen.halfHeight)
		{
			py = mouse.y - box.height / 2f - 16f;
		}
		// Whole points keep the pixel font sharp.
		px = Mathf.Floor(px);
		py = Mathf.Floor(py);
		box.x = px;
		box.y = py;
		label.x = px;
		label.y = py;
	}

	private void hideTooltip()
	{
		removeTooltip();
		showing = null;
		hoverCounter = 0f;
	}

	private void removeTooltip()
	{
		if (box != null)
		{
			box.RemoveFromContainer();
			box = null;
		}
		if (label != null)
		{
			label.RemoveFromContainer();
			label = null;
		}
		shownText = string.Empty;
	}
}
