/*
 * Configures the 20mm Gatling with 3 attack power, a 45 charge time, an energy cost of 1, a 0.06
 * bullet speed and a shotNumber of 3.
 */
using UnityEngine;

public class GUNprojectileClassOne : ShipGun
{
	public GUNprojectileClassOne()
	{
		FXObject xObject = new FXObject ();
		xObject.callthreexshots2SPACE ();
		SetupShipGun ("projectile", "20mm Gatling", 3f, 45f, 5f, 1, false, 0f, xObject, "projectileone");
		this.bulletSpeed = 0.06f;
		this.gunString = "projectile_one";
		this.inventoryString = "inventory_projectile_one";
		this.onScreenString = "projectilea";
		this.shotNumber = 3;
	}
}
