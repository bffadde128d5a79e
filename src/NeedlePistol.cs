/*
 * Sets up a one-handed needle pistol: power 0.2, a 1.2 cooldown, 500 "shrapnel" rounds and range
 * 150.
 */
using Rewired;
using UnityEngine;

public class NeedlePistol : PlayerGun
{
	public NeedlePistol()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("tempPistol"), 1);
		power = 0.2f;
		cooldownOrig = 1.2f;
		isOneHanded = true;
		sound = "needlePistolShot";
		// One of weapon_needle_01 to 05 is chosen per shot.
		sounds = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 5; i++)
		{
			sounds.Add("weapon_needle_0" + (i + 1));
		}
		range = 150f;
		ammoString = "shrapnel";
		currentAmmo = 500f;
		maxAmmo = 500f;
		name = "needle pistol";
		onSprite = "needlePistolOn";
		offSprite = "needlePistolOff";
		saveString = "gun_needlepistol";
		accuracy = 4f;
		statusSprite = "status_needlePistol";
		// This later assignment wins, so shots spread from -16 to 16 rather than ±4.
		accuracy = 16f;
	}
}
