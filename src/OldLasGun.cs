/*
 * Sets up a two-handed laser rifle: power 0.8, a 2 cooldown, 500 "smalllas" rounds, no spread and
 * rollToPass set.
 */
using Rewired;
using UnityEngine;

public class OldLasGun : PlayerGun
{
	public OldLasGun()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("laserRifle"), 1);
		power = 0.8f;
		cooldownOrig = 2f;
		isTwoHanded = true;
		// Both handedness flags are set explicitly.
		isOneHanded = false;
		sound = "needlePistolShot";
		sounds = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 5; i++)
		{
			sounds.Add("weapon_laser_0" + (i + 1));
		}
		range = 200f;
		// Each successful fire emits a smoke puff from the gun toward a point 3 units above it.
		smokesOnFire = true;
		ammoString = "smalllas";
		currentAmmo = 500f;
		maxAmmo = 500f;
		name = "Old Empire Laser Rifle";
		onSprite = string.Empty;
		offSprite = string.Empty;
		saveString = "gun_oldlasgun";
		accuracy = 0f;
		statusSprite = "status_oldempirelaser";
		offSprite = "olasOFF";
		onSprite = "olasON";
		saveString = "gun_oldlasgun";
		rollToPass = true;
	}
}
