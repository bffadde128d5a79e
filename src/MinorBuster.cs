/*
 * Configures a basic ranged shot: power 1, a speed of 12.5 and a range of 175. The melee weapons
 * here use a speed of 1.5 and a range of 32.
 */
using UnityEngine;

public class MinorBuster : PlayerGun
{
	
	public MinorBuster():base()
	{
		
		this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("blankgun"),1);
		this.isVisible=false;
		
		this.power = 1;
		this.speed = 12.5f;
		this.cooldownOrig =12;
		this.isOneHanded=true;
		this.usesBullets=true;
		this.isTwoHanded = false;
		
		this.sound = "googun";
		
		this.range=175;
		this.ammoString = "haduken";
		
		this.currentAmmo=1000000000000000;
		this.maxAmmo=1000000000000000;
		
		this.name="bullet";
		this.onSprite="googunON";
		this.offSprite="googunOFF";
		this.saveString = "101";
		this.accuracy = 0;
	}
}
