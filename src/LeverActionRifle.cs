/*
 * Sets up a two-handed rifle with 10 rounds, power 3, dealsRandomDamage with misc 1, spread 16,
 * and recharging at rate 0.01.
 */
using Rewired;
using UnityEngine;

public class LeverActionRifle : PlayerGun
{
	public LeverActionRifle()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("parifle"), 1);
		power = 3f;
		misc = 1f;
		cooldownOrig = 8f;
		dealsRandomDamage = true;
		isTwoHanded = true;
		sound = "handgun";
		range = 200f;
		ammoString = "bullet";
		currentAmmo = 10f;
		maxAmmo = 10f;
		speed = 14f;
		name = "Lever Action Rifle";
		offSprite = "paOFF";
		onSprite = "paON";
		saveString = "gun_larifle";
		statusSprite = "status_parifle";
		accuracy = 16f;
		recharges = true;
		rechargeRate = 0.01f;
	}
}
