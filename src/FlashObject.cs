/*
 * A countdown record for a temporary colour flash: SpecialFX calls Update and restores
 * previousColor once done is set.
 */
using UnityEngine;

public class FlashObject : FNode
{
	public CRobject parentObject;
	public float timer;
	public bool done;
	public Color previousColor;

	public FlashObject()
	{
	}

	public void Update()
	{
		timer -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		if (timer <= 0)
		{
			done = true;
		}
	}
}
