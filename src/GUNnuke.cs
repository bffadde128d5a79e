/*
 * Configures the nuke with 60 attack power, a 160 charge time, an energy cost of 3 and
 * staticsscreen set.
 */
using UnityEngine;

public class GUNnuke : ShipGun
{
	public GUNnuke()
	{
		FXObject xObject = new FXObject ();
		xObject.CallNukeExplode ();
		this.staticsscreen = true;
		SetupShipGun ("nuke", "Nuke", 60f, 160f, 10f, 3, false, 0f, xObject, "missileone");
		this.bulletSpeed = 0.04f;
		this.gunString = "nuke";
		this.inventoryString = "inventory_nuke";
		this.onScreenString = "nuke";

	}
}
