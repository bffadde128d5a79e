/*
 * Sets up the standard one-handed pistol: power 1, a 6 cooldown, 30 "bullet" rounds, speed 14 and
 * spread 8.
 */
using Rewired;
using UnityEngine;

public class HandGun : PlayerGun
{
	public HandGun()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("handgun"), 1);
		power = 1f;
		cooldownOrig = 6f;
		isOneHanded = true;
		sound = "handgun";
		// fire chooses one of these three at random per shot, so the handgun sound is not used.
		sounds = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 3; i++)
		{
			sounds.Add("gun01_" + (i + 1));
		}
		range = 200f;
		ammoString = "bullet";
		currentAmmo = 30f;
		maxAmmo = 30f;
		speed = 14f;
		name = "standard pistol";
		offSprite = "handgunOff";
		onSprite = "handgunOn";
		saveString = "gun_handgun";
		statusSprite = "status_standardpistol";
		accuracy = 8f;
	}
}
