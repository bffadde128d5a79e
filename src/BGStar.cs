/*
 * Configures a backdrop sprite as one of several random looks and positions it around a map
 * marker. Each generator picks a sprite and sets multiplayerSpeed. The asteroid and nebula
 * generators also mirror the sprite on random axes, and nebulae get a fixed opacity per image.
 * follow is meant to be called every frame with a marker and a system position. It places the
 * sprite at the scaled offset between them, keeps it upright against its container's rotation,
 * fades it in while on screen, and lazily attaches a flickering additive glow copy.
 */
using System;
using UnityEngine;


public class BGStar : CRobject
{
	/// <summary>
	/// Default speed value; setupRandomStar adds to it rather than replacing it, while the asteroid
	/// and nebula generators overwrite it.
	/// </summary>
	public float multiplayerSpeed = 30.0f;
	public float prevSpeed;
	public bool tracksShipmarker;
	/// <summary>
	/// Glow copy of this sprite, created on the first follow call that gets past the distance
	/// check.
	/// </summary>
	private FSprite additive;

	public BGStar()
	{
	}

	public void generateRandomAsteroid()
	{
		// The range excludes 96, so r is 0 to 95: the first bucket holds 17 values and the last
		// only 15. For example, r = 50 picks asteroid4 at base speed 46.
		int r = UnityEngine.Random.Range(0, 96);
		string toSet = "stars_asteroid1";
		if(r <= 16)
		{
			multiplayerSpeed = 40.0f;
			setSprite(toSet);
		}
		else if(r > 16 && r <= 32)
		{
			toSet = "stars_asteroid2";
			multiplayerSpeed = 42.0f;
			setSprite(toSet);
		}
		else if(r > 32 && r <= 48)
		{
			toSet = "stars_asteroid3";
			multiplayerSpeed = 44.0f;
			setSprite(toSet);
		}
		else if(r > 48 && r <= 64)
		{
			toSet = "stars_asteroid4";
			multiplayerSpeed = 46.0f;
			setSprite(toSet);
		}
		else if(r > 64 && r <= 80)
		{
			toSet = "stars_asteroid5";
			multiplayerSpeed = 38.0f;
			setSprite(toSet);
		}
		else if(r > 80 && r <= 96)
		{
			toSet = "stars_asteroid6";
			multiplayerSpeed = 36.0f;
			setSprite(toSet);
		}
		// The integer range excludes 10, adding 0 to 9, so asteroid4 ends between 46 and 55.
		multiplayerSpeed += UnityEngine.Random.Range(0,10);
		// Rolls of 51 to 99 give +1 and 0 to 50 give -1, so each axis is mirrored slightly more
		// often than not.
		int x = UnityEngine.Random.Range(0, 100);
		int y = UnityEngine.Random.Range(0, 100);
		if(x > 50)
		{
			x = 1;
		}
		else
		{
			x = -1;
		}
		if(y > 50)
		{
			y = 1;
		}
		else
		{
			y = -1;
		}
		this.scaleX = x;
		this.scaleY = y;
	}

	public void GenerateRandomNebula()
	{
		// r is 0 to 159 across ten buckets, and later images are slower and fainter: nebula1 has
		// speed 46 and alpha 0.9, while nebula10 has 28 and 0.05.
		int r = UnityEngine.Random.Range(0,160);
		string toSet = "nebula1";
		if(r <= 16)
		{
			multiplayerSpeed = 46.0f;
			setSprite(toSet);
			alpha = 0.9f;
		}
		else if(r > 16 && r <= 32)
		{
			toSet = "nebula2";
			multiplayerSpeed = 44.0f;
			setSprite(toSet);
			alpha = 0.8f;
		}
		else if(r > 32 && r <= 48)
		{
			toSet = "nebula3";
			multiplayerSpeed = 42.0f;
			setSprite(toSet);
			alpha = 0.7f;
		}
		else if(r > 48 && r <= 64)
		{
			toSet = "nebula4";
			multiplayerSpeed = 40.0f;
			setSprite(toSet);
			alpha = 0.6f;
		}
		else if(r > 64 && r <= 80)
		{
			toSet = "nebula5";
			multiplayerSpeed = 38.0f;
			setSprite(toSet);
			alpha = 0.5f;
		}
		else if(r > 80 && r <= 96)
		{
			toSet = "nebula6";
			multiplayerSpeed = 36.0f;
			setSprite(toSet);
			alpha = 0.4f;
		}
		else if(r > 96 && r <= 112)
		{
			toSet = "nebula7";
			multiplayerSpeed = 34.0f;
			setSprite(toSet);
			alpha = 0.3f;
		}
		else if(r > 112 && r <= 128)
		{
			toSet = "nebula8";
			multiplayerSpeed = 32.0f;
			setSprite(toSet);
			alpha = 0.2f;
		}
		else if(r > 128 && r <= 144)
		{
			toSet = "nebula9";
			multiplayerSpeed = 30.0f;
			setSprite(toSet);
			alpha = 0.1f;
		}
		else if(r > 144 && r <= 160)
		{
			toSet = "nebula10";
			multiplayerSpeed = 28.0f;
			setSprite(toSet);
			alpha = 0.05f;
		}
		multiplayerSpeed += UnityEngine.Random.Range(0,10);
		int x = UnityEngine.Random.Range(0, 100);
		int y = UnityEngine.Random.Range(0, 100);
		if(x > 50)
		{
			x = 1;
		}
		else
		{
			x = -1;
		}
		if(y > 50)
		{
			y = 1;
		}
		else
		{
			y = -1;
		}
		this.scaleX = x;
		this.scaleY = y;
	}

	public void follow(Vector2 marker,Vector2 system)
	{
		// Beyond 64 units apart the sprite is hidden and nothing else is updated, which also
		// postpones creating the glow.
		float dd = Vector2.Distance(marker,system);



		float mDist = Vector2.Distance (GetPosition(), Vector2.zero);
		if(dd > 64.0f)
		{
			if(alpha > 0.0f)
			{
				alpha = 0.0f;
			}
			return;
		}
		if (additive == null) 
		{
			// The glow reuses the current sprite name, so setSprite must have run before the first
			// visible follow call; it sits behind the main sprite, slightly larger and at 0.25
			// alpha.
			additive = new FSprite (this.spriteString);
			this.AddChild (additive);
			additive.scale = 1.1f;
			additive.alpha = 0.25f;
			additive.shader = FShader.Additive;
			additive.MoveToBack ();
		}
		// The offset is scaled by 16: marker (0,0) and system (2,-1) place the sprite at (32,-16),
		// and the 64-unit cutoff above corresponds to 1024 here.
		float x = system.x - marker.x;
		float y = system.y - marker.y;
		x = x * 16.0f;
		y = y * 16.0f;
		this.x = x;
		this.y = y;
		if(container != null)
		{
			if(container.rotation != 0.0f)
			{
				// Counter-rotating keeps the sprite level while its container turns; the
				// assignment is skipped when the two already match.
				if(container.rotation != (rotation * -1))
				{
					this.rotation = container.rotation * -1.0f;
				}
			}
		}
		// Fades in by 0.01 per modspeed-scaled second while within one screen width plus half the
		// sprite width of the origin. Past that distance the sprite is cut to invisible and the
		// glow is left untouched.
		if (alpha < 1.0f && mDist < (Futile.screen.width + (width / 2.0f))) 
		{
			alpha += (0.01f * SettingsManager.modspeed) * Time.deltaTime;
		}
		else if(alpha > 0.0f && mDist > (Futile.screen.width + (width / 2.0f)))
		{
			alpha = 0.0f;
			return;
		}
		// A random step of up to 0.01 either way, held between 0.15 and 0.25, makes the glow
		// flicker.
		additive.alpha += UnityEngine.Random.Range (-0.01f, 0.01f);
		if (additive.alpha < 0.15f) 
		{
			additive.alpha = 0.15f;
		} 
		else if (additive.alpha > 0.25f) 
		{
			additive.alpha = 0.25f;
		}
	}

	public void setupRandomStar()
	{
		// r is 0 to 99. Values 0 to 2 return early with fixed speeds and skip the speed bonus and
		// cloud roll below. Otherwise 3 to 79 give a tiny star, 80 to 95 a medium, 96 and 97 big,
		// and 98 and 99 huge.
		int r = UnityEngine.Random.Range (0, 100);
		string toSet = "stars_tinywhite";
		float speedMod = 2.0f;
		if (r == 0) 
		{
			toSet = "stars_tinyblue";
			multiplayerSpeed = 45.0f;
			setSprite(toSet);
			this.sortZ = 1;
			setColor(Color.gray);
			scaleX = 2;
			scaleY = 2;
			return;
		} 
		else if (r == 1)
		{
			// The roll yields 0 to 2, so after adding 10 the sprite is stars_cloud10, 11 or 12.
			int boo = UnityEngine.Random.Range(0,3);
			if(boo > 2)
			{
				boo = 2;
			}
			boo+=10;
			toSet = "stars_cloud" + boo;
			multiplayerSpeed = 60.0f;
			this.setSprite(toSet);
			setBaseAlpha(0.15f);
			return;
		}
		else if (r == 2)
		{
			int p = UnityEngine.Random.Range(0,100);
			if(p > 50)
			{
				toSet = "stars_asteroid";
				multiplayerSpeed = 300.0f;
				p = UnityEngine.Random.Range(0,100);
				if(p > 50)
				{
					this.scaleY = -1;
				}
				this.setSprite(toSet);
			}
			else
			{
				toSet = "stars_tinyblue";
				multiplayerSpeed = 45.0f;
				setSprite(toSet);
				this.sortZ = 1;
				setColor(Color.gray);
				scaleX = 2;
				scaleY = 2;
			}
			return;
		}
		else if (r > 2 && r < 80)
		{
			toSet = "stars_";
			int i = UnityEngine.Random.Range(0, 100);
		
			if(i < 50)
			{
				toSet += "tinyblue";
			}
			else
			{
				toSet += "tinywhite";
			}
		
		}
		else if (r >= 80 && r < 96)
		{
			toSet = "stars_";
			speedMod = speedMod + 5.0f;
			int i = UnityEngine.Random.Range(0, 100);
			if(i > 50)
			{
				toSet += "medium";
			}
			else
			{
				toSet += "medium2";
			}
		}
		else if (r >= 96 && r < 98)
		{
			toSet = "stars_big";
			speedMod = speedMod + 10.0f;
		}
		else if (r >= 98)
		{
			toSet = "stars_huge";
			speedMod = speedMod + 15.0f;
		}
		// Adds the size bonus plus 0.01 to 0.2 to the existing speed: on a fresh instance a tiny
		// star ends at about 32.01 to 32.2, and a huge one at about 47.01 to 47.2.
		speedMod += (UnityEngine.Random.Range (0.01f, 0.2f));
		multiplayerSpeed += speedMod;
		int chance = UnityEngine.Random.Range (0, 100);
		// About one star in five (chance 81 to 99) turns the sprite into a faint cloud,
		// stars_cloud1 to stars_cloud9, with the chosen star added as a child.
		if (chance > 80)
		{
			int randNo = UnityEngine.Random.Range(0,9);
			randNo++;
			if(randNo > 9)
			{
				randNo = 9;
			}
			setSprite("stars_cloud" + randNo);
			setBaseAlpha(0.1f);
			FSprite star = new FSprite(toSet);
			AddChild(star);
		} 
		else
		{
			setSprite(toSet);
		}

		
	}
}
