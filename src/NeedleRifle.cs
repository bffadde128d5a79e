/*
 * Sets up a two-handed needle rifle: power 0.4, a 2.4 cooldown, range 250, 200 "shrapnel" rounds
 * and spread 16.
 */
using Rewired;
using UnityEngine;

public class NeedleRifle : PlayerGun
{
	public NeedleRifle()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("tempRifle"), 1);
		power = 0.4f;
		cooldownOrig = 2.4f;
		isTwoHanded = true;
		sound = "needleRifleShot";
		// fire picks one of weapon_needle_01 to 05, so needleRifleShot is not used.
		sounds = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 5; i++)
		{
			sounds.Add("weapon_needle_0" + (i + 1));
		}
		range = 250f;
		ammoString = "shrapnel";
		currentAmmo = 200f;
		maxAmmo = 200f;
		saveString = "gun_needlerifle";
		name = "needle rifle";
		onSprite = "needleRifleOn";
		offSprite = "needleRifleOff";
		statusSprite = "status_needleRifle";
		accuracy = 16f;
	}
}
