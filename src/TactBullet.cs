/*
 * Moves one shot in a straight line from its start toward a goal point that setData scatters
 * around the aimed target, and takes its damage from the firing gun. setData has to run before
 * update, because update steers by start and goal and uses the speed that setData sets.
 */
using System;
using UnityEngine;


public class TactBullet :CRobject
{
	public float speed;
	public ShipGun gun; 
	public bool complete;
	public Vector2 goal = Vector2.zero;
	public Vector2 start = Vector2.zero;
	public bool hostile;
	public float damage;
	public int shipIndex;
	
	public TactBullet (string sprite)
	{
		setSprite(sprite);
	}

	public void setData(Vector2 starter, Vector2 end, float speeddd, ShipGun g, bool isHostile, float accuracy, int indexer)
	{
		shipIndex = indexer;
		Ship ship = null;
		if(isHostile)
		{
			ship = EnemyShipManager.getEnemyByIndex(indexer);
		}
		else
		{
			ship = ShipManager.getShipByIndex (indexer);
		}

		// The scatter budget randomnum is drawn from 0 to 90 minus accuracy and split between the
		// x and y offsets. Each offset is negated when its roll is 6 to 9, which is 4 chances in
		// 10; for example, an accuracy of 60 allows up to 30 in total.
		float maxx = 90 - accuracy;

		if(maxx<0) maxx = .01f;

		float randomnum = UnityEngine.Random.Range(0,maxx);
		float randomOne = UnityEngine.Random.Range(0,randomnum);
		float randomtwo = (randomnum-randomOne);

		int signer = UnityEngine.Random.Range (0,10);

		if(signer>5)
		{
			randomOne*=-1f;
		}

		int signer2 = UnityEngine.Random.Range(0,10);

		if(signer2>5)
		{
			randomtwo*=(-1);
		}

		start = starter;
		goal = new Vector2(end.x+randomOne,end.y+randomtwo);

		speed = speeddd+.1f;

		x = starter.x;
		y = starter.y;

		gun = g;
		hostile = isHostile;

		rotation =  getAngle(starter, goal);

		damage = gun.attackpower;

		// When the firing ship is not found, attackpower stays as the damage. Otherwise the damage
		// is the multiplier times weaponEnergy, with a floor of 1 when that product is 0; for
		// example, 1.5 times 4 gives 6.
		if(gun.usesEnergyModifer && ship!=null)
		{
			damage = gun.energyMultiplyer*ship.weaponEnergy;

			if(gun.energyMultiplyer>0 && damage==0)
			{
				damage=1;
			}
		}
	}

	public void cleanup()
	{
		RemoveAllChildren ();
		RemoveFromContainer ();
	}


	protected float getAngle(Vector2 origin, Vector2 target)
	{
		float finalAngle = 0;
		float calc = Mathf.Atan2(target.y-origin.y,target.x-origin.x);
		finalAngle =  calc * 		-Mathf.Rad2Deg;
		return finalAngle;
	}

	public void update()
	{
		float angle = Mathf.Atan2(goal.y - start.y,
		                          goal.x - start.x);
		// speed/5*4 equals speed times 0.8; for example, artillery's speed of 1.2 becomes 1.3 in
		// setData and moves 1.04 times modspeed units per second.
		float distX = Mathf.Cos(angle) * (speed/5*4*SettingsManager.modspeed) * Time.deltaTime;
		float distY = Mathf.Sin(angle) * (speed/5*4*SettingsManager.modspeed) * Time.deltaTime;
		x += distX;
		y += distY;
	}
}
