/*
 * Configures the kill switch with no direct damage, a 90 charge time and an energy cost of 3, plus
 * a slow condition of amount 9999 and cooldown 100, reusing the signal-jam effect.
 */
using UnityEngine;

public class GUNkillswitch : ShipGun
{
	public GUNkillswitch()
	{
		FXObject xObject = new FXObject ();
		xObject.callSignalJamEffect ();
		SetupShipGun ("killswitch", "Kill Switch", 0f, 90f, 0f, 3, false, 0f, xObject, "ewar");
		hasCondition = true;
		condition = new ShipConditions ();
		condition.isSlow = true;
		condition.cooldown = 100f;
		condition.amount = 9999f;
		condition.imageString = "enemyKSicon";
		condition.hoverInfo = "-Engines";
		// The suffix is an int from -1000 to 999.
		condition.name = "killswitch" + Random.Range (-1000, 1000);
		this.bulletSpeed = 0.04f;
		this.gunString = "killswitch";
		this.inventoryString = "inventory_killswitch";
		this.onScreenString = "ewara";
	}
}
