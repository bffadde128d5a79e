/*
 * Builds an equippable particle cannon item in its constructor by passing a gun id to setupAsGun
 * and setting sprite, stack limit, text and prices.
 */
using UnityEngine;

public class CRINVparticle_kursha_one : CRInventoryItem {
	
	public CRINVparticle_kursha_one()
	{
		saveName = "inventory_particle_kursha";
		setupAsGun("particle_kursha");
		setSprite("particlekursha");
		hoverInfo = "particle";
		maxStack = 4;
		isEquip = true;
		detailString = "Kursha Particle cannon. Fast reload time. (1.8 x Weapon Energy) damage. Req. 1 energy.";
		itemName = "Particle-ADV";
		cost = 3800;
		sellCost = 2000;
		
	}
	
}
