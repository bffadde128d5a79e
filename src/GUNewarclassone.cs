/*
 * Configures the E-War dish with no direct damage, an 80 charge time and an energy cost of 2, plus
 * an E-War condition of amount 10 and cooldown 65.
 */
using UnityEngine;

public class GUNewarclassone : ShipGun
{
	public GUNewarclassone()
	{
		FXObject xObject = new FXObject ();
		xObject.callSignalJamEffect ();
		SetupShipGun ("ewar", "E-War", 0f, 80f, 0f, 2, false, 0f, xObject, "ewar");
		hasCondition = true;
		condition = new ShipConditions ();
		condition.isEwar = true;
		condition.cooldown = 65f;
		condition.amount = 10f;
		condition.imageString = "enemyEWARicon";
		condition.hoverInfo = "-Accuracy";
		// The int Random.Range excludes its upper bound, so the suffix runs from -1000 to 999.
		condition.name = "ewar1" + Random.Range (-1000, 1000);
		this.bulletSpeed = 0.04f;
		this.gunString = "ewar_one";
		this.inventoryString = "inventory_ewar_one";
		this.onScreenString = "missilea";
		this.onScreenString = "ewara";
	}
}
