/*
 * Configures a weak melee bite: power 1 at range 32 with a cooldown of 15, the longest among these
 * weapons. Like the others, its sprite is hidden and its ammo starts full.
 */
using UnityEngine;

public class SmallBite : PlayerGun
{
	
	public SmallBite():base()
	{
		
		this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("blankgun"),1);
		this.isVisible=false;
		
		this.power = 1;
		this.speed = 1.5f;
		this.cooldownOrig = 15;
		this.isOneHanded=true;
		this.usesBullets=true;
		this.isTwoHanded = false;
		
		this.sound = "googun";
		
		this.range=32;
		this.ammoString = "bite";
		
		this.currentAmmo=1000000000000000;
		this.maxAmmo=1000000000000000;
		
		this.name="bite ";
		this.onSprite="googunON";
		this.offSprite="googunOFF";
		this.saveString = "100";
		this.accuracy = 0;
	}
}
