/*
 * Configures the rocket with 12 attack power, a 70 charge time, an energy cost of 1 and a 0.04
 * bullet speed.
 */
using UnityEngine;

public class GUNmissileClassOne : ShipGun
{
	public GUNmissileClassOne()
	{
		FXObject xObject = new FXObject ();
		xObject.callSmallMissleExplodeSPACE ();
		SetupShipGun ("missile", "Rocket", 12f, 70f, 10f, 1, false, 0f, xObject, "missileone");
		this.bulletSpeed = 0.04f;
		this.gunString = "missile_one";
		this.inventoryString = "inventory_missile_one";
		this.onScreenString = "missilea";
	}
}
