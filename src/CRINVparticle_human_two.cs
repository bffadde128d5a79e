/*
 * Defines the second particle cannon item, equippable, stacking to four and bought for 5600; its
 * gun key and save name match GUNparticleclasstwo's strings.
 */
using UnityEngine;

public class CRINVparticle_human_two : CRInventoryItem
{

	public CRINVparticle_human_two ()
	{
		this.saveName = "inventory_particle_two";
		this.setupAsGun("particle_two");
		this.setSprite("particletwo");
		this.hoverInfo = "particle";
		this.maxStack = 4;
		this.isEquip = true;
		this.detailString = "Powerful Particle cannon. Fast reload time. " +
			"(2 x Weapon Energy) damage. Req. 2 energy.";
		this.itemName = "Particle II";
		cost = 5600;
		this.sellCost = 1700;
	}

}
