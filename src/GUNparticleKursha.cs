/*
 * Configures Particle-ADV, whose damage is 1.8 times the firing ship's weapon energy, with a 30
 * charge time and an energy cost of 1.
 */
using UnityEngine;

public class GUNparticleKursha : ShipGun
{

	public GUNparticleKursha()
	{
		FXObject xObject = new FXObject ();
		xObject.callkurshaLaser ();
		SetupShipGun ("particle", "Particle-ADV", 1.8f,30f, 0f, 1, true, 1.8f, xObject, "weapon_particle");
		this.bulletSpeed = 0.04f;
		this.gunString = "particle_kursha";
		this.inventoryString = "inventory_particle_kursha";
		this.onScreenString = "laserkursha";
	}

}
