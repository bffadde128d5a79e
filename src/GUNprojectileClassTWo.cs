/*
 * Configures the 30mm Gatling with 5 attack power, a 45 charge time, an energy cost of 1, a 0.06
 * bullet speed and a shotNumber of 3.
 */
using UnityEngine;

public class GUNprojectileClassTWo : ShipGun
{
	public GUNprojectileClassTWo()
	{
		FXObject xObject = new FXObject ();
		xObject.callprojectilesMedium ();
		SetupShipGun ("projectile", "30mm Gatling", 5f, 45f, 5f, 1, false, 0f, xObject, "30mm");
		this.bulletSpeed = 0.06f;
		this.gunString = "projectile_two";
		this.inventoryString = "inventory_projectile_two";
		this.onScreenString = "projectilea";
		this.shotNumber = 3;
	}
}
