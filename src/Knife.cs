/*
 * Sets up an invisible one-handed melee knife: power 0.25, range 24 and a 3 cooldown, using "bite"
 * shots.
 */
using Rewired;
using UnityEngine;

public class Knife : PlayerGun
{
	public Knife()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("knife"), 1);
		isVisible = false;
		power = 0.25f;
		speed = 1.75f;
		cooldownOrig = 3f;
		isOneHanded = true;
		usesBullets = true;
		sound = "googun";
		statusSprite = "invknife";
		range = 24f;
		ammoString = "bite";
		// 1E+15 minus 1 rounds back to 1E+15 in float, so fire never lowers this count.
		currentAmmo = 1E+15f;
		maxAmmo = 1E+15f;
		recharges = true;
		name = "Knife";
		onSprite = string.Empty;
		offSprite = string.Empty;
		saveString = "gun_knife";
		isMelee = true;
		accuracy = 0f;
		hideCooldownOG = 2f;
		offSprite = "spearOFF";
		onSprite = "spearON";
	}
}
