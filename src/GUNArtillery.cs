/*
 * Configures the artillery with 30 attack power, a 60 charge time, an energy cost of 3 and a 1.2
 * bullet speed, and marks its shots to pass through targets.
 */
using UnityEngine;

public class GUNArtillery : ShipGun
{
	public GUNArtillery()
	{
		FXObject xObject = new FXObject ();
		xObject.callLargeMissleExplodeSPACE ();
		SetupShipGun ("artillery", "Artillery", 30f, 60f, 0f, 3, false, 0f, xObject, "lazer");
		this.bulletSpeed = 1.2f;
		this.gunString = "artillery";
		this.inventoryString = "inventory_artillery";
		this.onScreenString = "projectilea";
		this.passesThrough = true;
	}
}
