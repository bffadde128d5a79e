/*
 * Configures the NX rocket with 15 attack power, a 60 charge time, an energy cost of 1 and a 0.05
 * bullet speed.
 */
using UnityEngine;

public class GUNmissileKaidun : ShipGun
{
	public GUNmissileKaidun()
	{
		FXObject xObject = new FXObject ();
		xObject.kaidunMissile ();
		SetupShipGun ("missile", "NX Rocket", 15f, 60f,10f, 1, false, 0f, xObject, "missileone");
		this.bulletSpeed = 0.05f;
		this.gunString = "missile_kaidun";
		this.inventoryString = "inventory_missile_kaidun";
		this.onScreenString = "missilekaidun";
	}
}
