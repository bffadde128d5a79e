/*
 * Configures Particle II, whose damage is 2 times the firing ship's weapon energy, with a 35
 * charge time and an energy cost of 2.
 */
using UnityEngine;

public class GUNparticleclasstwo : ShipGun
{
	public GUNparticleclasstwo()
	{
		FXObject xObject = new FXObject ();
		xObject.callkurshaLaser ();
		SetupShipGun ("particle", "Particle II", 2f, 35f, 0f, 2, true, 2f, xObject, "weapon_particle");
		this.bulletSpeed = 0.05f;
		this.gunString = "particle_two";
		this.inventoryString = "inventory_particle_two";
		this.onScreenString = "lasera";
	}
}
