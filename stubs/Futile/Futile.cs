// Replacement for the Futile 2D scene-graph library (a small working stand-in written from the game's calls):
// the Futile component. It holds the stage, the screen, the atlas manager and the display scale, and its
// Update, called by the player once a frame, feeds the mouse to the buttons and then runs every update
// listener of the nodes on the stage. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class Futile : MonoBehaviour
{
	public delegate void FutileUpdateDelegate();

	public static Futile instance;
	public static FStage stage;
	public static FScreen screen;
	public static FAtlasManager atlasManager;

	// Points are screen pixels divided by displayScale.
	public static float displayScale = 1f;
	// Art pixels per point for the chosen resolution level (element and glyph sizes are pixels / resourceScale).
	public static float resourceScale = 1f;

	private readonly List<FutileUpdateDelegate> _updateListeners = new List<FutileUpdateDelegate>();
	private readonly List<FButton> _buttons = new List<FButton>();
	private FButton _pressedButton;

	public Futile()
	{
		instance = this;
	}

	/// <summary>
	/// Picks the resolution level for the screen width (the smallest level at or above it, else the largest),
	/// takes its display and resource scales, and makes a new stage, screen and atlas manager.
	/// </summary>
	public void Init(FutileParams futileParams)
	{
		FResolutionLevel level = futileParams.GetLevelForWidth(Screen.width);
		if (level != null)
		{
			displayScale = level.displayScale;
			resourceScale = level.resourceScale;
		}
		screen = new FScreen(futileParams.origin);
		atlasManager = new FAtlasManager();
		_updateListeners.Clear();
		_buttons.Clear();
		_pressedButton = null;
		stage = new FStage();
	}

	/// <summary>
	/// One frame: the mouse goes to the buttons on the stage first (as Futile's touch manager does), then every
	/// update listener registered at the start of the frame runs once, in the order they were added.
	/// </summary>
	public void Update()
	{
		UpdateButtons();
		FutileUpdateDelegate[] listeners = _updateListeners.ToArray();
		for (int i = 0; i < listeners.Length; i++)
		{
			listeners[i]();
		}
	}

	internal void AddUpdateListener(FutileUpdateDelegate handler)
	{
		_updateListeners.Add(handler);
	}

	internal void RemoveUpdateListener(FutileUpdateDelegate handler)
	{
		_updateListeners.Remove(handler);
	}

	internal void AddButton(FButton button)
	{
		if (!_buttons.Contains(button)) _buttons.Add(button);
	}

	internal void RemoveButton(FButton button)
	{
		_buttons.Remove(button);
		if (_pressedButton == button)
		{
			_pressedButton = null;
		}
	}

	// The left mouse button acts as the single touch: a press goes to the topmost visible button under the
	// mouse, which then receives the release (SignalRelease only when released over it).
	private void UpdateButtons()
	{
		if (stage == null) return;
		Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		if (Input.GetMouseButtonDown(0) && _pressedButton == null)
		{
			List<FButton> ordered = new List<FButton>();
			CollectButtonsInDrawOrder(stage, ordered);
			for (int i = ordered.Count - 1; i >= 0; i--)
			{
				if (ordered[i].ContainsScreenPoint(mouse))
				{
					// Set first: a press handler may take the button off the stage, which clears it again.
					_pressedButton = ordered[i];
					ordered[i].HandlePress();
					break;
				}
			}
		}
		if (Input.GetMouseButtonUp(0) && _pressedButton != null)
		{
			FButton button = _pressedButton;
			_pressedButton = null;
			button.HandleRelease(mouse);
		}
	}

	// Draw order is a depth-first walk with each container's children in order, so later means on top.
	private void CollectButtonsInDrawOrder(FContainer container, List<FButton> into)
	{
		if (!container.isVisible) return;
		for (int i = 0; i < container.GetChildCount(); i++)
		{
			FNode child = container.GetChildAt(i);
			if (!child.isVisible) continue;
			FButton button = child as FButton;
			if (button != null && _buttons.Contains(button)) into.Add(button);
			FContainer sub = child as FContainer;
			if (sub != null) CollectButtonsInDrawOrder(sub, into);
		}
	}
}

public class FutileException : System.Exception
{
	public FutileException(string message) : base(message)
	{
	}
}
