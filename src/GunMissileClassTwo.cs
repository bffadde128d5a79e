/*
 * Configures the dual rockets with 15 attack power, an 80 charge time, an energy cost of 2, a 0.02
 * bullet speed and a shotNumber of 2.
 */
using UnityEngine;

public class GunMissileClassTwo : ShipGun
{
	public GunMissileClassTwo()
	{
		FXObject xObject = new FXObject ();
		xObject.callSmallMissleExplodeSPACE ();
		SetupShipGun ("missile", "Dual Rockets", 15f, 80f, 10f, 2, false, 0f, xObject, "missileone");
		this.bulletSpeed = 0.02f;
		this.shotNumber = 2;
		this.gunString = "missile_two";
		this.inventoryString = "inventory_missile_two";
		this.onScreenString = "missilea";
	}
}
