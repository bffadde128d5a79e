/*
 * Configures a zero-power push with range 32 and a cooldown of 2 that needs a use animation. It
 * knocks back harder than Pusha: knockBackAmount 8 with yKNock 6.
 */
using UnityEngine;

public class kickPush : PlayerGun
{
	
	public kickPush():base()
	{
		
		this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("blankgun"),1);
		this.isVisible=false;
		
		this.power = 0;
		this.speed = 1.5f;
		this.cooldownOrig = 2;
		
		this.requiresUseANimation = true;
		this.isOneHanded=true;
		this.usesBullets=true;
		this.isTwoHanded = false;
		
		this.sound = "googun";
		
		this.range=32;
		this.ammoString = "bite";
		
		this.currentAmmo=1000000000000000;
		this.maxAmmo=1000000000000000;
		
		this.name="pusha";
		this.onSprite="googunON";
		this.offSprite="googunOFF";
		this.saveString = "102";
		this.accuracy = 0;
		//knockback
		this.knockBackAmount = 8f;
		this.yKNock =6;
	}
}
