/*
 * Sets up a one-handed gun with usesHunger and cantRemove set that fires three "haduken" shots per
 * burst at power 2.
 */
using Rewired;
using UnityEngine;

public class Krill : PlayerGun
{
	public Krill()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("blankgun"), 1);
		range = 200f;
		sound = "shotgunsound";
		usesHunger = true;
		power = 2f;
		cooldownOrig = 12.5f;
		isOneHanded = true;
		cantRemove = true;
		ammoString = "haduken";
		currentAmmo = 100f;
		maxAmmo = 100f;
		// Both values are set so that updater restores bursts of 3 after each cooldown.
		amountToFireOG = 3;
		amountToFire = 3;
		name = "Srill";
		statusSprite = "status_krill";
		onSprite = "srillON";
		offSprite = "srillOFF";
		saveString = "gun_krill";
		accuracy = 0f;
	}
}
