using UnityEngine;

/// <summary>
/// The crewman steered directly by the player in the side-on platform levels (Level, Area,
/// PlatHud). Adds what that mode needs on top of a crewman: a movement lock while a menu is
/// open, a pushed-back reaction to hits, a smaller hit box, and taking armor off.
/// </summary>
public class crewPlayer : Crewmen
{
	/// <summary>
	/// Set while a trade or dialogue window is open; the player does not move.
	/// </summary>
	public bool movementLocked;

	private const float pushPower = 4f;

	public crewPlayer()
	{
	}

	/// <summary>
	/// Not still recovering from the last hit.
	/// </summary>
	public bool canBeHit()
	{
		return okToHit && !hurt;
	}

	/// <summary>
	/// The middle half of the body's width, full height.
	/// </summary>
	public Rect hitBox()
	{
		return new Rect(x - width / 4f, y - height / 2f, width / 2f, height);
	}

	public float getSX()
	{
		return GetSX();
	}

	/// <summary>
	/// Knocked back to the left, away from something on the right.
	/// </summary>
	public void pushedRight()
	{
		addKnockBack(new Vector2(x + 1f, y - 16f), pushPower);
	}

	/// <summary>
	/// Knocked back to the right, away from something on the left.
	/// </summary>
	public void pushedLeft()
	{
		addKnockBack(new Vector2(x - 1f, y - 16f), pushPower);
	}

	public void unequipHeadpeice()
	{
		if (headpeice != null)
		{
			headpeice.isEquipped = false;
			headpeice.RemoveFromContainer();
		}
		headpeice = null;
		hasheadpeice = false;
		if (hairOrAccessory != null)
		{
			hairOrAccessory.isVisible = true;
		}
	}

	public void unequipChestpeice()
	{
		if (chestpeice != null)
		{
			chestpeice.isEquipped = false;
			chestpeice.RemoveFromContainer();
		}
		chestpeice = null;
		hasChestpeice = false;
	}

	public void unequipLeggings()
	{
		if (leggings != null)
		{
			leggings.isEquipped = false;
			leggings.RemoveFromContainer();
		}
		leggings = null;
		hasLeggings = false;
	}
}
