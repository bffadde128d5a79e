using UnityEngine;

/// <summary>
/// Something crewmen use or work on: a station, a resource node, a fire or leak to put right, a
/// door, debris, a star system. It records who uses it (user and inUse), carries the option buttons
/// shown when it is selected, an optional selector sprite, a health pool and animation frames, and
/// sets the mouse cursor when hovered.
/// </summary>
public class CRinteractable : CRInfoObject
{
	/// <summary>
	/// Id of the crewman using this; empty when free.
	/// </summary>
	public string user = string.Empty;

	public bool inUse;

	/// <summary>
	/// Set when the work on it is finished (a fire out, a leak plugged).
	/// </summary>
	public bool done;

	public bool isSelected;

	public bool isStation;

	public bool isHarvestable;

	/// <summary>
	/// Something to repair, such as a fire or a hull leak.
	/// </summary>
	public bool isRepair;

	public bool isBeingRepaired;

	/// <summary>
	/// Hovering it with a crewman selected shows the attention cursor.
	/// </summary>
	public bool isAttention;

	public float health;

	public float hpOriginal;

	/// <summary>
	/// Sound played while it is used.
	/// </summary>
	public string soundString = string.Empty;

	/// <summary>
	/// Animation frames, the idle frame, and the frame counters subclasses step through.
	/// </summary>
	public FAtlasElement[] an;

	public FAtlasElement standSprite;

	public int runFrames;

	public float frameCount;

	public int frameIndex;

	public bool isAnimating;

	/// <summary>
	/// Plays the animation once per use instead of looping; finishedSingleAnimation marks the end.
	/// </summary>
	public bool animateOnce;

	public bool finishedSingleAnimation;

	public SelectedOptions options;

	public Selector selectSprite;

	public CRinteractable()
	{
		options = new SelectedOptions();
	}

	public System.Collections.Generic.List<SELoption> getoptions()
	{
		return options.getAllOptions();
	}

	/// <summary>
	/// Frees it for the next crewman.
	/// </summary>
	public void clearUser()
	{
		user = string.Empty;
		inUse = false;
		isBeingRepaired = false;
	}

	/// <summary>
	/// Adds a hidden selector just above the top edge.
	/// </summary>
	public void addSelector()
	{
		if (selectSprite != null)
		{
			selectSprite.RemoveFromContainer();
		}
		selectSprite = new Selector();
		selectSprite.y = height / 2f + 1f + selectSprite.height / 2f;
		selectSprite.isVisible = false;
		AddChild(selectSprite);
		selectSprite.MoveToFront();
	}

	public void giveSelectorText(string str)
	{
		if (selectSprite != null)
		{
			selectSprite.displayText(str, Color.white);
		}
	}

	public void displaySelectorSprite()
	{
		isSelected = true;
		if (selectSprite != null)
		{
			selectSprite.isVisible = true;
		}
	}

	public void hideSelectorSprite()
	{
		isSelected = false;
		if (selectSprite != null)
		{
			selectSprite.isVisible = false;
		}
	}

	/// <summary>
	/// Animates the selector while it shows.
	/// </summary>
	public void update()
	{
		if (selectSprite != null && selectSprite.isVisible)
		{
			selectSprite.animate();
		}
	}

	/// <summary>
	/// While the mouse is over it: with a crewman selected, the repair cursor for repairs, the
	/// attention cursor for others marked isAttention, else the selector cursor.
	/// </summary>
	public void checkForCursorUpdate(bool crewmanSelected)
	{
		if (container == null || !boundingBox().Contains(container.GetLocalMousePosition()))
		{
			return;
		}
		if (crewmanSelected && isRepair)
		{
			MouseManager.repairCursor();
		}
		else if (crewmanSelected && isAttention)
		{
			MouseManager.attentionCursor();
		}
		else
		{
			MouseManager.selectorCursor();
		}
	}

	/// <summary>
	/// Takes it off the screen for good.
	/// </summary>
	public void dealloc()
	{
		RemoveAllChildren();
		RemoveFromContainer();
	}
}
