/*
 * Configures the nano pods with no direct damage, a 70 charge time and an energy cost of 2, plus a
 * damage-over-time condition of amount 0.008 and cooldown 120, named with a random int suffix from
 * -1000 to 999.
 */
using UnityEngine;

public class GUNpod_one : ShipGun
{
	public GUNpod_one()
	{
		FXObject xObject = new FXObject ();
		xObject.callNano ();
		SetupShipGun ("nano","Nano Pods", 0f, 70f, 0f, 2, false, 0f, xObject, "ewar");
		hasCondition = true;
		condition = new ShipConditions ();
		condition.isDot = true;
		condition.cooldown = 120f;
		condition.amount = 0.008f;
		condition.imageString = "enemyDOTicon";
		condition.hoverInfo = "-HP";
		condition.name = "pod" + Random.Range (-1000, 1000);
		this.bulletSpeed = 0.016f;
		this.gunString = "podone";
		this.inventoryString = "inventory_podone";
		this.onScreenString = "nano";
	}
}
