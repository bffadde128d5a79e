/*
 * Configures the 15mm Array with 3 attack power, a 40 charge time, an energy cost of 2, a 0.05
 * bullet speed and a shotNumber of 6.
 */
using UnityEngine;

public class GUNprojectile_newterra : ShipGun
{
	public GUNprojectile_newterra()
	{
		FXObject xObject = new FXObject ();
		xObject.Call15mmarray ();
		SetupShipGun ("projectile", "15mm Array", 3f, 40f, 5f, 2, false, 0f, xObject, "projectileone");
		this.bulletSpeed = 0.05f;
		this.gunString = "projectile_newterra";
		this.inventoryString = "inventory_projectile_newterra";
		this.onScreenString = "projectilea";
		this.shotNumber = 6;
	}
}
