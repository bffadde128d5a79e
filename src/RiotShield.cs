/*
 * Sets up a two-handed riot shield that fires no bullets and has shields and impedesEnemyMovement
 * set. It has 200 charge, recharges at 0.025 and discharges at 1.
 */
using Rewired;
using UnityEngine;

public class RiotShield : PlayerGun
{
	public RiotShield()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("riotshield"), 1);
		range = width / 2f;
		sound = string.Empty;
		power = 0f;
		cooldownOrig = 0.1f;
		isTwoHanded = true;
		usesBullets = false;
		impedesEnemyMovement = true;
		ammoString = string.Empty;
		currentAmmo = 200f;
		maxAmmo = 200f;
		name = "riot shield";
		statusSprite = "status_riotshield";
		offSprite = "riotOFF";
		onSprite = "riotON";
		shields = true;
		saveString = "gun_riotshield";
		// This replaces the width-based range set above.
		range = 24f;
		recharges = true;
		rechargeRate = 0.025f;
		dischargeRate = 1f;
	}
}
