/*
 * Configures the disintegrator with no direct attack power, a 160 charge time and an energy cost
 * of 3, plus a damage-over-time condition of amount 0.012 and cooldown 320.
 */
using UnityEngine;

public class GUNdisintegrator : ShipGun
{
	public GUNdisintegrator()
	{
		FXObject xObject = new FXObject ();
		xObject.callNano ();
		SetupShipGun ("nano", "Disintegrator", 0f, 160f, 0f, 3, false, 0f, xObject, "ewar");
		hasCondition = true;
		condition = new ShipConditions ();
		condition.isDot = true;
		condition.cooldown = 320f;
		condition.amount = 0.012f;
		condition.imageString = "enemyDOTicon";
		condition.hoverInfo = "-HP";
		// Random.Range over ints excludes 1000, so the names run from disintegrator-1000 to
		// disintegrator999.
		condition.name = "disintegrator" + Random.Range (-1000, 1000);
		this.bulletSpeed = 0.015f;
		this.gunString = "disintegrator";
		this.inventoryString = "inventory_disintegrator";
		this.onScreenString = "nano";
	}
}
