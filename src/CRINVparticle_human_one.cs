/*
 * Defines the first particle cannon item, equippable and stacking to four; its gun key and save
 * name match GUNparticleClassOne's gunString and inventoryString.
 */
using UnityEngine;

public class CRINVparticle_human_one : CRInventoryItem
{

	public CRINVparticle_human_one ()
	{
		this.saveName = "inventory_particle_one";
		this.setupAsGun("particle_one");
		this.setSprite("particleone");
		this.hoverInfo = "particle";
		this.maxStack = 4;
		this.isEquip = true;
		this.detailString = "Standard Particle cannon. " +
			"(1.5 x Weapon Energy) damage. Req. 1 energy.";
		this.itemName = "Particle 1";
		cost = 1800;
		this.sellCost = 800;
	}

}
