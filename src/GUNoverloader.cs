/*
 * Configures the overloader with no direct damage, an 80 charge time and an energy cost of 1, plus
 * a slow condition of amount 2 and cooldown 60 named slow1.
 */
using UnityEngine;

public class GUNoverloader : ShipGun
{
	public GUNoverloader()
	{
		FXObject xObject = new FXObject ();
		xObject.calleffectEMPExplode ();
		// The type "killswitch" makes GenerateABullet use the same bullet sprite name as the kill
		// switch.
		SetupShipGun ("killswitch", "Overloader", 0f, 80f, 4f, 1, false, 0f, xObject, "ewar");
		hasCondition = true;
		condition = new ShipConditions ();
		condition.isSlow = true;
		condition.cooldown = 60f;
		condition.amount = 2f;
		condition.imageString = "flipicon";
		condition.hoverInfo = "slow";
		condition.name = "slow1";
		this.bulletSpeed = 0.016f;
		this.gunString = "overloader";
		this.inventoryString = "inventory_overloader";
		this.onScreenString = "empa";
	}
}
