using Rewired;
using UnityEngine;

/// <summary>
/// Sets up a two-handed sniper rifle: power 5, a 24 cooldown, 15 rounds and spread 5.
/// </summary>
public class SniperRifle : PlayerGun
{
	public SniperRifle()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("sniper"), 1);
		// Read once here, so later screen size changes don't alter the range.
		range = Futile.screen.halfWidth;
		sound = "shotgunsound";
		power = 5f;
		cooldownOrig = 24f;
		isTwoHanded = true;
		ammoString = "snpbullet";
		currentAmmo = 15f;
		maxAmmo = 15f;
		name = "Sniper Rifle";
		statusSprite = "status_sniper";
		onSprite = "sniperON";
		offSprite = "sniperOFF";
		saveString = "gun_sniper";
		accuracy = 5f;
	}
}
