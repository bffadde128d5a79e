/*
 * Holds a ship weapon's stats and charge state, which each gun subclass fills in through
 * SetupShipGun and through further field assignments in its constructor. The per-frame update
 * tracks engagement, charges the gun while it is powered, and fires automatically once the charge
 * reaches chargeTime during combat with a target. Firing only resets the charge and raises the
 * fired flag. GenerateABullet builds the TactBullet that carries this gun's damage settings.
 */
using UnityEngine;


public class ShipGun : FNode
{
	public float attackpower;
	public bool staticsscreen;
	/// <summary>
	/// TactBullet adds 0.1 to this base speed, and most subclasses replace the default.
	/// </summary>
	public float bulletSpeed = .05f;

	public bool usesEnergyModifer;
	public float energyMultiplyer;
	public bool passesThrough;

	/// <summary>
	/// Rises from 0 toward chargeTime while the gun is powered.
	/// </summary>
	public float currentCharge;
	public float chargeTime;

	public FXObject effect;
	public int energyCost;

	public string type;
	public string name;

	public string soundeffect;

	public bool hasCondition;
	public ShipConditions condition;

	public bool isPowered;
	public bool autoFire;

	public bool fired;

	public bool hasATarget;

	public int shotNumber =1;

	public string onScreenString = string.Empty;
	public string inventoryString = string.Empty;
	public string gunString = string.Empty;

	public string prevName = string.Empty;

	/// <summary>
	/// Records that disengaging switched autoFire off, so that it is switched back on when the gun
	/// is engaged again.
	/// </summary>
	private bool resetAutoFire;

	public bool isEngaged;

	public ShipGun ()
	{
	}


	public void update(bool hasTarget, bool engaged)
	{
		isEngaged = engaged;
		bool gunController = false;

		if (autoFire==true && engaged==false)
		{
			autoFire=false;
			resetAutoFire=true;
		}

		if (autoFire==false && engaged==true && resetAutoFire==true)
		{
			resetAutoFire=false;
			autoFire=true;
		}


		// Checking the name first keeps prevName from being overwritten with "no Tactical" on
		// later disengaged frames.
		if(isEngaged==false && name!="no Tactical")
		{
			prevName = name;
			name = "no Tactical";
		}

		// Charge grows by 0.075 per second times modspeed; for example, with a modspeed of 10, a
		// 30 charge time fills in 40 seconds. Charging stops during a tactical pause.
		if(isPowered && currentCharge < chargeTime && !PauseManager.tacticalPause)
		{
			currentCharge+=(.075f* SettingsManager.modspeed)*Time.deltaTime;
		}
		else if(isPowered==false && currentCharge>0)
		{
			currentCharge=0;
		}

		if(hasTarget)
		{
			if(hasATarget==false)
			{
				hasATarget=true;
			}
			// Because charging runs before this check, a gun can fire in the same frame its charge
			// fills.
			if(CombatManager.inCombat && autoFire  && currentCharge>=chargeTime
			   && !PauseManager.tacticalPause)
			{
				fireGun();
			}
		}


		if(hasATarget!=hasTarget)
		{
			hasATarget=hasTarget;
		}

		if(isEngaged==true && prevName!=string.Empty)
		{
			name = prevName;
			prevName=string.Empty;
		}
	}

	/// <summary>
	/// Uses the sprite "tact" plus type and an accuracy of 100, so setData's scatter range of 90
	/// minus 100 is negative and is clamped to 0.01.
	/// </summary>
	public TactBullet GenerateABullet(Vector2 start, Vector2 end, bool hostile, int indexer)
	{
		TactBullet newBullet = new TactBullet ("tact" + this.type);
		newBullet.setData (start, end, bulletSpeed, this, hostile, 100f, indexer);
		return newBullet;
	}

	public void fireGun()
	{
		currentCharge = 0;
		fired = true;
	}

	public string getSoundEffect()
	{
		return soundeffect;
	}

	/// <summary>
	/// CoolDown becomes chargeTime and costToPower becomes energyCost, and charge restarts at 0.
	/// Fields not set here keep their values, whether defaults or ones assigned before the call.
	/// </summary>
	public void SetupShipGun(string guntype, string gunName, float attackPower, 
	                         float CoolDown, float traveltime,int costToPower, bool UsesAnEnergyModifer,
	                         float energyModifer, FXObject specialEffect, string sound)
	{
		this.name = gunName;
		this.attackpower = attackPower;

		this.chargeTime = CoolDown;
		this.energyCost = costToPower;
		this.usesEnergyModifer = UsesAnEnergyModifer;
		this.energyMultiplyer = energyModifer;

		this.soundeffect = sound;
		this.effect = specialEffect;

		this.type = guntype;
		this.currentCharge = 0;
	}
}
