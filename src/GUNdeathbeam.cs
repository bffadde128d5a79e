/*
 * Configures the death beam, whose damage is 5 times the firing ship's weapon energy, with a
 * charge time of 60 and an energy cost of 3.
 */
using UnityEngine;

public class GUNdeathbeam : ShipGun
{
	public GUNdeathbeam()
	{
		FXObject xObject = new FXObject ();
		xObject.callkurshaLaser ();
		SetupShipGun ("deathbeam", "Death beam", 2f, 60f, 0f, 3, true, 5f, xObject, "weapon_particle");
		this.bulletSpeed = 1.4f;
		this.gunString = "deathbeam";
		this.inventoryString = "inventory_deathbeam";
		this.onScreenString = "deathbeam";
	}
}
