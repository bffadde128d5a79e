/*
 * Sets up a one-handed laser pistol: power 0.8, a 2.4 cooldown, 300 "tinylas" rounds, no spread
 * and rollToPass set.
 */
using Rewired;
using UnityEngine;

public class LasPistol : PlayerGun
{
	public LasPistol()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("laserpistol"), 1);
		power = 0.8f;
		cooldownOrig = 2.4f;
		isOneHanded = true;
		sound = "needlePistolShot";
		// Each shot plays one of weapon_laser_01 to 05 at random.
		sounds = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 5; i++)
		{
			sounds.Add("weapon_laser_0" + (i + 1));
		}
		range = 150f;
		ammoString = "tinylas";
		currentAmmo = 300f;
		maxAmmo = 300f;
		name = "Laser Pistol";
		onSprite = string.Empty;
		offSprite = string.Empty;
		saveString = "gun_laspistol";
		accuracy = 0f;
		statusSprite = "status_lasp";
		// These sprites replace the empty strings assigned above.
		offSprite = "laspOFF";
		onSprite = "laspON";
		rollToPass = true;
	}
}
