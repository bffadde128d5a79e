/*
 * Configures the weapon that bigSnake equips through swapGun: a melee hit of power 6 at range 32
 * that needs a punch animation, cools down for 10 and reports its ammo as slash.
 */
using UnityEngine;

public class SnakeBite : PlayerGun
{
	
	public SnakeBite():base()
	{
		
		this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("blankgun"),1);
		this.isVisible=false;
		
		this.power = 6;
		this.speed = 1.5f;
		this.cooldownOrig = 10;
		
		this.requiresPunchAnimation = true;
		this.isOneHanded=true;
		this.usesBullets=true;
		this.isTwoHanded = false;
		
		this.sound = "googun";
		
		this.range=32;
		this.ammoString = "slash";
		
		this.currentAmmo=1000000000000000;
		this.maxAmmo=1000000000000000;
		
		this.name="snake Bite";
		this.onSprite="googunON";
		this.offSprite="googunOFF";
		this.saveString = "103";
		this.accuracy = 0;
	}
}
