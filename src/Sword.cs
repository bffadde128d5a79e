using Rewired;
using UnityEngine;

/// <summary>
/// Sets up an invisible one-handed melee sword: power 0.5, range 24, a 4 cooldown and recharges
/// set.
/// </summary>
public class Sword : PlayerGun
{
	public Sword()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("sword"), 1);
		isVisible = false;
		power = 0.5f;
		speed = 2f;
		cooldownOrig = 4f;
		isOneHanded = true;
		usesBullets = true;
		sound = "googun";
		statusSprite = "status_sword";
		range = 24f;
		ammoString = "bite";
		// Subtracting 1 in float leaves 1E+15 unchanged, so this count doesn't run down.
		currentAmmo = 1E+15f;
		maxAmmo = 1E+15f;
		recharges = true;
		name = "Sword";
		onSprite = string.Empty;
		offSprite = string.Empty;
		saveString = "gun_sword";
		isMelee = true;
		accuracy = 0f;
		hideCooldownOG = 2f;
		offSprite = "spearOFF";
		onSprite = "spearON";
	}
}
