using Rewired;
using UnityEngine;

/// <summary>
/// Sets up a two-handed shrapnel gun: five shots per burst with the widest spread here, 32, and
/// 4000 rounds.
/// </summary>
public class ShrapGun : PlayerGun
{
	public ShrapGun()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("shrapgun"), 1);
		power = 0.4f;
		cooldownOrig = 6f;
		isTwoHanded = true;
		sound = "needlePistolShot";
		range = 200f;
		ammoString = "shrapnel2";
		currentAmmo = 4000f;
		maxAmmo = 4000f;
		name = "Shrapnel Gun";
		onSprite = "shrapOn";
		offSprite = "shrapOff";
		saveString = "gun_shrapgun";
		statusSprite = "status_shrapgun";
		accuracy = 32f;
		// The OG copy lets updater restore bursts of 5.
		amountToFire = 5;
		amountToFireOG = amountToFire;
	}
}
