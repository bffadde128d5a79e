using UnityEngine;

/// <summary>
/// A timed condition on a ship (EMP, electronic warfare, damage over time, slow or speed, flip,
/// kill switch, hidden), shown as an icon with hover text. ShipManager and EnemyShipManager apply
/// its effect each frame; update counts cooldown down and sets complete when it runs out.
/// </summary>
public class ShipConditions : CRInfoObject
{
	public string name = string.Empty;

	public float cooldown;

	public float amount;

	public bool complete;

	public bool isEMP;

	public bool isEwar;

	public bool isDot;

	public bool isSlow;

	public bool isSpeed;

	public bool isFlip;

	public bool isKillSwitch;

	public bool isHidden;

	/// <summary>
	/// The ship stat the condition changed, kept so it can be put back.
	/// </summary>
	public float previousShipStat;

	/// <summary>
	/// Icon element name; the icon is made from it when the condition is first shown.
	/// </summary>
	public string imageString = string.Empty;

	public ShipConditions()
	{
	}

	/// <summary>
	/// True once the icon sprite has been set.
	/// </summary>
	public bool hasImage
	{
		get
		{
			return getSpriteString() != string.Empty;
		}
	}

	/// <summary>
	/// Counts the cooldown down at 0.1 per scaled second and marks the condition complete at 0.
	/// </summary>
	public void update()
	{
		if (complete)
		{
			return;
		}
		cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		if (cooldown <= 0f)
		{
			cooldown = 0f;
			complete = true;
		}
	}
}
