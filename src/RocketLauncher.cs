using Rewired;
using UnityEngine;

/// <summary>
/// Sets up a two-handed rocket launcher: 5 slow rockets at power 5, smoke on firing and on bullets,
/// generatesExplosion set, and knockback 8 with yKNock 1.
/// </summary>
public class RocketLauncher : PlayerGun
{
	public RocketLauncher()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("rocketlauncher"), 1);
		power = 5f;
		cooldownOrig = 12f;
		isTwoHanded = true;
		sound = "explode";
		range = 250f;
		smokesOnFire = true;
		bulletSmokes = true;
		ammoString = "rockett";
		currentAmmo = 5f;
		maxAmmo = 5f;
		speed = 4f;
		name = "Rocket Launcher";
		generatesExplosion = true;
		saveString = "gun_rocketlauncher";
		accuracy = 4f;
		statusSprite = "status_rocklauncher";
		offSprite = "missileOFF";
		onSprite = "missileON";
		knockBackAmount = 8f;
		yKNock = 1f;
	}
}
