/*
 * Sets up a two-handed flamethrower: two fireballs per burst, 200 rounds, smoke on firing and on
 * bullets, and a burn status condition.
 */
using Rewired;
using UnityEngine;

public class Flamethrower : PlayerGun
{
	public Flamethrower()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("flamethrower"), 1);
		power = 0.02f;
		cooldownOrig = 0.7f;
		isTwoHanded = true;
		sound = "needlePistolShot";
		range = 90f;
		ammoString = "fireball";
		currentAmmo = 200f;
		maxAmmo = 200f;
		smokesOnFire = true;
		bulletSmokes = true;
		name = "Flamethrower";
		onSprite = "flamethrowerON";
		offSprite = "flamethrowerOFF";
		saveString = "gun_flamethrower";
		statusSprite = "status_flamethrower";
		accuracy = 4f;
		amountToFire = 2;
		amountToFireOG = amountToFire;
		hasStatusCondition = true;
		// The condition template is poison with amount 0.15 and cooldown 10, with
		// conditionCooldown and its OG copy both 2.
		condition = new StatusCondition();
		condition.isPoison = true;
		condition.amount = 0.15f;
		condition.cooldown = 10f;
		condition.conditionCooldown = 2f;
		condition.conditionCooldownOG = 2f;
		condition.effectSound = "gooeffect";
		condition.name = "burn";
		speed = 2f;
	}
}
