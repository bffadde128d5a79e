using UnityEngine;

/// <summary>
/// A timed condition on a crewman or enemy: an icon, a slow or stop, a speed change, or poison that
/// deals amount every conditionCooldown. CRactor.AddCondition applies it and updateConditions counts
/// it down; it ends when cooldown runs out.
/// </summary>
public class StatusCondition
{
	public string name = string.Empty;

	/// <summary>
	/// Time left; counts down in updateConditions. 1E+10 keeps a condition until it is removed by
	/// name.
	/// </summary>
	public float cooldown;

	/// <summary>
	/// Damage per poison tick, or the speed change for adjustsSpeed (positive is faster).
	/// </summary>
	public float amount;

	public bool isPoison;

	public bool halfSpeed;

	public bool cantMove;

	public bool adjustsSpeed;

	/// <summary>
	/// Time left to the next poison tick; it restarts from conditionCooldownOG.
	/// </summary>
	public float conditionCooldown;

	public float conditionCooldownOG;

	/// <summary>
	/// Icon shown for the condition in the crew file; empty for none.
	/// </summary>
	public string iconString = string.Empty;

	/// <summary>
	/// Sprite shown on the actor while the condition lasts (posIsBottom puts it at the feet,
	/// posIsMid at the centre, otherwise above the head); effect holds it once shown.
	/// </summary>
	public string effectSprite = string.Empty;

	public FSprite effect;

	public bool posIsMid;

	public bool posIsBottom;

	/// <summary>
	/// Sound played when the condition is applied and on each poison tick.
	/// </summary>
	public string effectSound = string.Empty;

	public StatusCondition()
	{
	}

	public string getSpriteString()
	{
		return iconString;
	}
}
