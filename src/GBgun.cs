/*
 * Sets up an invisible two-handed melee item with makesHappy set, no sound, range 24 and a 10
 * cooldown. Its 1E+15 ammo stays 1E+15 after fire subtracts 1, because float rounding absorbs the
 * step.
 */
using Rewired;
using UnityEngine;

public class GBgun : PlayerGun
{
	public GBgun()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("gameboy"), 1);
		isVisible = false;
		power = 0f;
		speed = 10f;
		cooldownOrig = 10f;
		isTwoHanded = true;
		sound = string.Empty;
		statusSprite = "status_gameboy";
		range = 24f;
		ammoString = "bite";
		currentAmmo = 1E+15f;
		maxAmmo = 1E+15f;
		name = "Pocket Game";
		onSprite = string.Empty;
		offSprite = string.Empty;
		saveString = "gun_gameboy";
		isMelee = true;
		accuracy = 0f;
		hideCooldownOG = 2f;
		offSprite = "gameboyoff";
		onSprite = "gameboyon";
		makesHappy = true;
	}
}
