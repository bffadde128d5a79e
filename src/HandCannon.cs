/*
 * Sets up a one-handed arm cannon with the standard pistol's stats, except power 2 and
 * "haduken_orange" ammo.
 */
using Rewired;
using UnityEngine;

public class HandCannon : PlayerGun
{
	public HandCannon()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("handcannon"), 1);
		power = 2f;
		cooldownOrig = 6f;
		isOneHanded = true;
		sound = "handgun";
		// Each shot plays one of gun01_1 to gun01_3 at random, in place of sound.
		sounds = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 3; i++)
		{
			sounds.Add("gun01_" + (i + 1));
		}
		range = 200f;
		ammoString = "haduken_orange";
		currentAmmo = 30f;
		maxAmmo = 30f;
		speed = 14f;
		name = "Arm Cannon";
		offSprite = "hcONOFF";
		onSprite = "hcON";
		saveString = "gun_handcannon";
		statusSprite = "status_handcannon";
		accuracy = 8f;
	}
}
