/*
 * Configures the nano deconstructor with no direct damage, an 80 charge time and an energy cost of
 * 2, plus a damage-over-time condition of amount 0.003 and cooldown 120 with a randomised name.
 */
using UnityEngine;

public class GUNnanodeconstructor : ShipGun
{
	public GUNnanodeconstructor()
	{
		FXObject xObject = new FXObject ();
		xObject.callNano ();
		// The type "nano" makes GenerateABullet build its bullets with the sprite name "tactnano".
		SetupShipGun ("nano", "Nano Deconst", 0f, 80f, 0f, 2, false, 0f, xObject, "ewar");
		hasCondition = true;
		condition = new ShipConditions ();
		condition.isDot = true;
		condition.cooldown = 120f;
		condition.amount = 0.003f;
		condition.imageString = "enemyDOTicon";
		condition.hoverInfo = "-HP";
		condition.name = "nanobots" + Random.Range (-1000, 1000);
		this.bulletSpeed = 0.016f;
		this.gunString = "nano_Deconstructor";
		this.inventoryString = "inventory_nano_Deconstructor";
		this.onScreenString = "nano";
	}
}
