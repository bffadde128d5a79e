/*
 * Configures the 15mm MG with 2 attack power, a 40 charge time, an energy cost of 1, a 0.05 bullet
 * speed and a shotNumber of 2.
 */
using UnityEngine;

public class GUNprojectileANOA : ShipGun
{
	public GUNprojectileANOA()
	{
		FXObject xObject = new FXObject ();
		xObject.callProjectileAnoa ();
		SetupShipGun ("projectile", "15mm MG", 2f, 40f, 5f, 1, false, 0f, xObject, "projectileone");
		this.bulletSpeed = 0.05f;
		this.gunString = "projectile_anoa";
		this.inventoryString = "inventory_projectile_anoa";
		this.onScreenString = "projectileanoa";
		this.shotNumber = 2;
	}
}
