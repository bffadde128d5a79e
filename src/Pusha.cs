/*
 * Configures a zero-power attack with range 32. Its only effect set here is a knockback of 4, and
 * its 0.5 cooldown is the shortest among these weapons.
 */
using UnityEngine;

public class Pusha : PlayerGun
{
	
	public Pusha():base()
	{
		
		this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("blankgun"),1);
		this.isVisible=false;
		
		this.power = 0;
		this.speed = 1.5f;
		this.cooldownOrig = 0.5f;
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
		this.knockBackAmount = 4f;
	}
}
