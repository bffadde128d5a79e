/*
 * Sets up a one-handed confetti gun: two shots per burst, a 0.1 cooldown, 9999 rounds and spread
 * 8, firing "con", the string Bullet's constructor turns into con1 to con5.
 */
using Rewired;
using UnityEngine;

public class Conthrow : PlayerGun
{
	public Conthrow()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("conthrow"), 1);
		power = 0f;
		cooldownOrig = 0.1f;
		isOneHanded = true;
		sound = "weapon_needle_01";
		noCollide = true;
		range = 128f;
		ammoString = "con";
		currentAmmo = 9999f;
		maxAmmo = 9999f;
		name = "Confetti Gun";
		onSprite = "flamethrowerON";
		offSprite = "flamethrowerOFF";
		saveString = "gun_conthrow";
		statusSprite = "status_conthrow";
		accuracy = 8f;
		amountToFire = 2;
		amountToFireOG = amountToFire;
		speed = 1f;
	}
}
