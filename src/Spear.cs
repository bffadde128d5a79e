using Rewired;
using UnityEngine;

/// <summary>
/// Sets up an invisible two-handed melee spear: power 1, range 28 and an 8 cooldown, with "bite"
/// shots.
/// </summary>
public class Spear : PlayerGun
{
	public Spear()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("spear"), 1);
		isVisible = false;
		power = 1f;
		speed = 2.5f;
		cooldownOrig = 8f;
		isTwoHanded = true;
		usesBullets = true;
		sound = "googun";
		statusSprite = "status_spear";
		range = 28f;
		ammoString = "bite";
		// Float rounding keeps 1E+15 unchanged when fire subtracts 1.
		currentAmmo = 1E+15f;
		maxAmmo = 1E+15f;
		name = "Spear";
		onSprite = string.Empty;
		offSprite = string.Empty;
		saveString = "gun_spear";
		isMelee = true;
		accuracy = 0f;
		hideCooldownOG = 2f;
		offSprite = "spearOFF";
		onSprite = "spearON";
	}
}
