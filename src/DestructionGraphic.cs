/*
 * Spins and flies a fragment sprite in a random direction each time explode is called, typically
 * once per frame. The constructor uses the given sprite name unless it is random or empty, then
 * rolls the direction and the spin.
 */
using System;
using UnityEngine;

public class DestructionGraphic : CRobject
{
	Vector2 angle;
	float speed;
	float rotationSpeed;	
	public DestructionGraphic (string graphic)
	{
		if(graphic != "random" && graphic != string.Empty)
		{
			setSprite(graphic);
		}
		else
		{
			generateRandomImage();
		}
		generateAngle();
		generateRotation();
	}

	private void generateRandomImage()
	{
		
	}

	private void generateAngle()
	{
		// Each component is 0 to 99 and is negated on a roll of 51 to 99.
		float amuleX = UnityEngine.Random.Range(0,100);
		float amuleY = UnityEngine.Random.Range(0,100);
		int s = UnityEngine.Random.Range(0,100);
		if(s > 50)
		{
			amuleX *= -1;
		}
		int a = UnityEngine.Random.Range(0,100);
		if(a > 50)
		{
			amuleY *= -1;
		}
		angle = new Vector2(amuleX,amuleY);
		speed = UnityEngine.Random.Range(0,300);
	}

	private void generateRotation()
	{
		int ran = 1;
		int rr = UnityEngine.Random.Range(0,100);
		if(rr > 50)
		{
			ran = -1;
		}
		rotationSpeed = UnityEngine.Random.Range(0,30);
		// An integer roll of 0 to 29 is scaled to a spin of 0 to 0.145, with a random direction.
		rotationSpeed = rotationSpeed * 0.005f;
		rotationSpeed = rotationSpeed * ran;
	}

	public void explode()
	{
		// Moves a thousandth of the direction vector per modspeed-scaled second, so a component of
		// 80 gives 0.08.
		this.x += angle.x / 1000.0f * SettingsManager.modspeed * Time.deltaTime;
		this.y += angle.y / 1000.0f  * SettingsManager.modspeed * Time.deltaTime;
		this.rotation += rotationSpeed * SettingsManager.modspeed * Time.deltaTime;
	}
}
