/*
 * Configures Particle I, whose damage is 1.5 times the firing ship's weapon energy, with a 30
 * charge time and an energy cost of 1.
 */
using UnityEngine;

public class GUNparticleClassOne : ShipGun
{

	public GUNparticleClassOne()
	{
		FXObject xObject = new FXObject ();
		xObject.calleffectspaceSmallLaser ();
		SetupShipGun ("particle", "Particle I", 1.5f, 30f, 0f, 1, true, 1.5f, xObject, "weapon_particle");
		this.bulletSpeed = 0.04f;
		this.gunString = "particle_one";
		this.inventoryString = "inventory_particle_one";
		this.onScreenString = "lasera";
	}

}
