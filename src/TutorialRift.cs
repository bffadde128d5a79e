/*
 * Scrolls two rift images rightward across the screen in a loop while fading in, jittering them
 * vertically and occasionally rattling the visible ship. update is expected every frame. When an
 * image fully leaves the right edge, it is moved to the left of the other one.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class TutorialRift : FContainer
{
	float width;
	float height;
	List<CRobject> sprites;
	public float movespeed = 6;
	public bool complete;
	float cooldown;
	public TutorialRift()
	{
		width = Futile.screen.width;
		height = Futile.screen.height;
		sprites = new List<CRobject>();
		CRobject robject = new CRobject();
		robject.setSprite ("rift");
		// The first image starts with its left edge on the screen's left edge, and the second sits
		// directly to its left, off screen.
		robject.x = (-width / 2.0f) + (robject.width / 2.0f);
		AddChild (robject);

		CRobject otherOne = new CRobject();
		otherOne.setSprite ("rift");
		otherOne.x = robject.x - (robject.width / 2.0f) - (otherOne.width / 2.0f);
		AddChild (otherOne);
		sprites.Add (robject);
		sprites.Add (otherOne);
		alpha = 0.0f;
	}

	public void update()
	{
		if(alpha < 1.0f)
		{
			alpha += (0.05f * SettingsManager.modspeed) * Time.deltaTime;
		}
		float jump = UnityEngine.Random.Range (-0.02f, 0.02f);

		// Vertical jitter of up to half a unit, cancelled if it would push the first image past
		// the top or bottom of the screen.
		float jolt = UnityEngine.Random.Range(-0.5f,0.5f);
		if((sprites[0].y + jolt) + sprites[0].height / 2.0f > Futile.screen.halfHeight)
		{
			jolt = 0;
		}
		else if((sprites[0].y + jolt) - sprites[0].height / 2.0f < -Futile.screen.halfHeight)
		{
			jolt = 0;
		}

		for(int i = 0; i < sprites.Count; i++)
		{
			if(sprites[i].x > (width / 2.0f) + (sprites[i].width / 2.0f))
			{
				if(i == 0)
				{
					sprites[i].x = sprites[1].x - sprites[1].width / 2.0f - sprites[i].width / 2.0f;
				}
				else
				{
					sprites[i].x = sprites[0].x - sprites[0].width / 2.0f - sprites[i].width / 2.0f;
				}
				// Returning here skips moving the other image and the cooldown for this call.
				return;
			}

			if(!CrewmenManager.getCrewmanByIndex(0).IsTalking())
			{
				if(!ShipManager.getCurrentlyVisibleShip().isBeingRattled)
				{
					// A 1-in-200 roll per image per call, made only while crewman 0 is not talking
					// and the ship is not already rattling.
					int r = UnityEngine.Random.Range(0, 200);
					if(r == 98)
					{
						ShipManager.getCurrentlyVisibleShip().setAndRattleShip(10);
					}
				}
			}

			sprites[i].x += movespeed * SettingsManager.modspeed * Time.deltaTime;
			if(i == 0)
			{
				sprites[i].y += jolt;
			}
			else
			{
				// The second image copies the first's y so the two stay aligned.
				sprites[i].y = sprites[0].y;
			}
		}
		cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
	}
}
