/*
 * A repairable leak in a ship room. Repair calls fill a meter, and update, run each frame, emits
 * smoke, blinks obscured leaks and marks the leak done once the meter is complete. notBeingUsed
 * hides the meter and clears the user when work stops.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public class HullLeak : CRinteractable
{
	public int roomNo;
	meter repairMeter;
	public bool isObscured;
	float timer = 20.0f;
	float timerOrig = 20.0f;
	public HullLeak()
	{
		setSprite(getRandomHullLeakString());
		hoverInfo = "leak";
		getnewID();
		isRepair = true;
		repairMeter = new meter();
		AddChild(repairMeter);
		repairMeter.y += (this.height / 2) + (repairMeter.sprite.height / 2);
		repairMeter.isVisible = false;
	}
	string getRandomHullLeakString()
	{
		string s = "leak";
		// A roll of 0 is raised to 1, so leak1 is twice as likely as each of leak2 to leak9.
		int i = UnityEngine.Random.Range(0,10);
		if(i < 1)
		{
			i = 1;
		}
		s += i;
		return s;
	}
	public void setHullLeakRoom(int no)
	{
		roomNo = no;
	}

	public void notBeingUsed()
	{
		inUse = false;
		if(repairMeter.isVisible)
		{
			repairMeter.isVisible = false;
		}
		user = string.Empty;
	}

	private void getnewID()
	{
		int i = UnityEngine.Random.Range(0,12);
		// Appends ten random numbers from 0 to 99 to id as text, giving a long random digit
		// string.
		for(int q = 0; q < 10; q++)
		{
			int t = UnityEngine.Random.Range(0,100);
			id += t;
		}
	}

	public bool isDisplayingMeter()
	{
		return repairMeter.isVisible;
	}

	public void clicked()
	{
		repairMeter.isVisible = true;
	}

	public void repair(float power)
	{
		string s = "repair_complex_0";
		// p is 1 to 3, choosing repair_complex_01, 02 or 03 for the meter update.
		int p = UnityEngine.Random.Range(1,4);
		if(p < 1)
		{
			p = 1;
		}
		else if(p > 3)
		{
			p = 3;
		}
		repairMeter.updateMeter(power,s+p);
		if(!repairMeter.isVisible)
		{
			repairMeter.isVisible = true;
		}
		if(!inUse)
		{
			inUse = true;
		}
	}

	public bool isRepaired()
	{
		return done;
	}

	public void update()
	{
		int l = UnityEngine.Random.Range(0, 100);
		if (l == 10)
		{
			// About one call in a hundred spawns a smoke puff at a random offset of -16 to 15 on
			// each axis.
			SpecialFX.generateSmokePuff(new Vector2(UnityEngine.Random.Range(-16, 16), UnityEngine.Random.Range(-16, 16)), Vector2.zero, 0.2f, this, 0, 0,null);
		}
		if(isObscured)
		{
			// Obscured leaks toggle visibility every 20 modspeed-scaled seconds; the frame that
			// hides them returns before the completion and hover checks.
			timer -= SettingsManager.modspeed * Time.deltaTime;
			if(timer <= 0)
			{
				timer = timerOrig;
				if(isVisible)
				{
					isVisible = false;
					return;
				}
				else if(!isVisible)
				{
					isVisible = true;
				}
			}
		}
		if(repairMeter.isComplete && !done)
		{
			// During tutorial levels up to 9, finishing removes the first arrow attached to this
			// leak and returns; done is then set on a later update once no such arrow remains.
			if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 9 && TutorialManager.GetArrowCount() > 0)
			{
				for(int i = 0; i < TutorialManager.GetArrows().Count; i++)
				{
					if(TutorialManager.GetArrows()[i].container == this)
					{
						TutorialManager.GetArrows()[i].RemoveAllChildren();
						TutorialManager.GetArrows()[i].RemoveFromContainer();
						TutorialManager.GetArrows().Remove(TutorialManager.GetArrows()[i]);
						return;
					}
				}
			}
			done = true;
		}
		HoverInfoManager.checkIfHovering(this);
	}

	public Rect adjustedBoundingBox()
	{
		// The box is offset from the centre by half the size, but it uses a fixed height of 64
		// whatever the sprite's height.
		Rect r = new Rect (x - (width / 2.0f), y - (height / 2.0f), width, 64.0f);
		return r;
	}
}
