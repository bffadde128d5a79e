/*
 * Configures a short-range melee weapon with power 6 that needs a punch animation, knocks targets
 * back and turns on generatesExplosion.
 */
using UnityEngine;

public class Exploder : PlayerGun
{
	
	public Exploder():base()
	{
		this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("blankgun"),1);
		// The blank gun quad from Init stays hidden, so the weapon itself is not drawn.
		this.isVisible=false;
		
		this.power = 6;
		this.speed = 1.5f;
		this.cooldownOrig = 10;
		
		this.requiresPunchAnimation = true;
		this.isOneHanded=true;
		this.usesBullets=true;
		this.isTwoHanded = false;
		
		this.sound = "explode";
		
		this.range=32;
		this.ammoString = "bite";
		
		this.currentAmmo=1000000000000000;
		this.maxAmmo=1000000000000000;
		
		this.name="Exploder";
		this.onSprite="googunON";
		this.offSprite="googunOFF";
		this.saveString = "103";
		this.accuracy = 0;
		//knockback
		this.knockBackAmount = 2f;
		this.yKNock =4;
        generatesExplosion = true;
	}
}
