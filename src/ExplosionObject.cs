/*
 * Spawns a burst of randomly sized explosion effects scattered around a point inside a parent
 * container. update must run every frame: it drains a timer, and each time the timer expires
 * generateExplosion adds one effect, until completed exceeds amount and complete is set.
 */
using System;
using UnityEngine;

public class ExplosionObject : FNode
{
	public ExplosionObject(Vector2 v, FContainer parent, float amt, float width)
	{
		this.thingToExplode = parent;
		this.position = v;
		this.drift = width;
		this.amount = amt;
	}

	public void update()
	{
		// This check runs before spawning, so an amount of 3 yields four explosions (completed 0
		// through 3).
		if (this.completed > this.amount)
		{
			this.complete = true;
			return;
		}
		this.timer -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		if (this.timer < 0f)
		{
			this.timer = 0.05f * this.amount + UnityEngine.Random.Range(0f, 0.2f);
			this.generateExplosion();
		}
	}

	private void generateExplosion()
	{
		this.completed += 1f;
		FXObject obj = new FXObject();
		// Range(0, 100) gives 0 to 99: 16% big, 35% medium, 35% small, 14% huge.
		int num = UnityEngine.Random.Range(0, 100);
		if (num <= 15)
		{
			obj.callBigExplode();
		}
		else if (num > 15 && num <= 50)
		{
			obj.callMediumExplode();
		}
		else if (num > 50 && num <= 85)
		{
			obj.callSmallExplode();
		}
		else if (num > 85)
		{
			obj.callHugeExplode();
		}
		obj.x = this.position.x + UnityEngine.Random.Range(-this.drift / 2f, this.drift / 2f);
		obj.y = this.position.y + UnityEngine.Random.Range(-this.drift / 2f, this.drift / 2f);
		this.thingToExplode.AddChild(obj);
		obj.sortZ = 100f;
		SpecialFX.runSpecialEffect(obj);
	}

	public float drift;

	public float amount;

	public float completed;

	public bool complete;

	private float timer;

	private Vector2 position;

	private FContainer thingToExplode;
}
