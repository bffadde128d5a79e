/*
 * Models one burning spot on a ship as an interactive sprite that cycles four flame frames, emits
 * smoke, and tracks oxygen, a spread timer and a repair meter. Callers drive it through update
 * each frame, depleteOxygen to drain oxygen, rollForSpread to decide whether the fire spreads, and
 * repair while someone works on it. Repair progress lives in the child meter, and once it reports
 * complete, update sets done, which isPutOut returns. Oxygen also sets the sprite's alpha, so the
 * fire fades as oxygen falls.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class ShipFire : CRinteractable
{
	public FAtlasElement[] basicAnimFrames;

	/// <summary>
	/// Sizes the frame array and is the wrap-around modulus in runanim.
	/// </summary>
	private int basicNumFrames = 4;

	public meter repairMeter;

	/// <summary>
	/// Starts negative and grows in update; rollForSpread adds it to the roll, so no spread can
	/// happen until it exceeds 1.
	/// </summary>
	public float activetime = -4f;

	public float oxygen = 100f;

	/// <summary>
	/// Exclusive upper bound of the spread roll and also its threshold; each successful spread
	/// raises it by 100, lowering later odds.
	/// </summary>
	public int chance = 200;

	public float spreadCountdown = 3f;

	public int roomno;

	public bool deplete;

	public ShipFire()
		: base()
	{
		// The sprite must be set first so height is known when the meter is placed below.
		createAnimations();
		repairMeter = new meter();
		AddChild(repairMeter);
		// Offsets the meter by half the fire's height plus half the meter's height, so their edges
		// meet.
		repairMeter.y += height / 2f + repairMeter.sprite.height / 2f;
		repairMeter.isVisible = false;
		hoverInfo = "fire";
		getnewID();
		isRepair = true;
	}

	public void clearUsing()
	{
		user = string.Empty;
		inUse = false;
		repairMeter.isVisible = false;
	}

	public void depleteOxygen()
	{
		// A full 100 drains after 250 units of modspeed times deltaTime.
		oxygen -= 0.4f * SettingsManager.modspeed * Time.deltaTime;
		alpha = oxygen * 0.01f;
		if (oxygen <= 0f)
		{
			deplete = true;
			FXObject fXObject = new FXObject();
			fXObject.callRedHitGFX();
			fXObject.x = x;
			fXObject.y = y;
			container.AddChild(fXObject);
			SpecialFX.runSpecialEffect(fXObject);
		}
	}

	public bool rollForSpread()
	{
		if (PauseManager.tacticalPause || PauseManager.pause)
		{
			return false;
		}
		if (!TutorialManager.TutorialComplete())
		{
			return false;
		}
		int roll = UnityEngine.Random.Range(0, chance);
		// Example: chance 200 and activetime 21 need roll above 179, so 20 of the 200 possible
		// rolls (180 to 199) succeed, a 10% chance.
		if (roll + activetime > chance)
		{
			chance += 100;
			return true;
		}
		return false;
	}

	public void notBeingUsed()
	{
		inUse = false;
		if (repairMeter.isVisible)
		{
			repairMeter.isVisible = false;
		}
		user = string.Empty;
	}

	private void getnewID()
	{
		int num = UnityEngine.Random.Range(0, 12);
		for (int i = 0; i < 10; i++)
		{
			int idPart = UnityEngine.Random.Range(0, 100);
			id += idPart;
		}
	}

	private void createAnimations()
	{
		basicAnimFrames = new FAtlasElement[basicNumFrames];
		for (int i = 0; i < 4; i++)
		{
			int frameNumber = i + 1;
			basicAnimFrames[i] = Futile.atlasManager.GetElementWithName("flame" + frameNumber);
		}
		setSprite("flame1");
	}

	public void update()
	{
		if (!PauseManager.tacticalPause && !PauseManager.pause)
		{
			// Values 76 to 99 pass, about 24 in 100 frames.
			int roll = UnityEngine.Random.Range(0, 100);
			if (roll > 75)
			{
				SmokeFX smokeFX = new SmokeFX();
				smokeFX.x = UnityEngine.Random.Range((float)(-width) / 2f, width / 2f);
				smokeFX.y = -(height / 2f) + smokeFX.height / 2f;
				smokeFX.startpoint = Vector2.zero;
				smokeFX.direction = new Vector2(smokeFX.x, 16f);
				smokeFX.speed = 0.4f;
				AddChild(smokeFX);
				smokeFX.MoveToBack();
				SpecialFX.addSmokeToList(smokeFX);
			}
			if (oxygen < 100f)
			{
				// Regains 0.001 per unit against a drain of 0.4, so recovery is far slower than
				// depletion, and it is capped at 100.
				oxygen += 0.001f * SettingsManager.modspeed * Time.deltaTime;
				alpha = oxygen * 0.01f;
				if (oxygen > 100f)
				{
					oxygen = 100f;
				}
			}
			activetime += 0.005f * SettingsManager.modspeed * Time.deltaTime;
			runanim();
			if (repairMeter.isComplete && !done)
			{
				done = true;
			}
		}
		// Runs even while paused, so hover info stays live.
		HoverInfoManager.checkIfHovering(this);
	}

	private void runanim()
	{
		if (frameCount > 6f)
		{
			// Cycles the indices 0, 1, 2, 3 and then back to 0.
			frameIndex = (frameIndex + 1) % basicNumFrames;
			setElement(basicAnimFrames[frameIndex]);
			frameCount = 0f;
		}
		frameCount += SettingsManager.modspeed * Time.deltaTime;
	}

	public void repair(float power)
	{
		string soundPrefix = "repair_simple_0";
		// Integer Random.Range excludes the upper bound, giving 1 to 3, so the sound name is
		// repair_simple_01, repair_simple_02 or repair_simple_03.
		int variant = UnityEngine.Random.Range(1, 4);
		if (variant < 1)
		{
			variant = 1;
		}
		else if (variant > 3)
		{
			variant = 3;
		}
		repairMeter.updateMeter(power, soundPrefix + variant);
		if (!repairMeter.isVisible)
		{
			repairMeter.isVisible = true;
		}
		if (!inUse)
		{
			inUse = true;
		}
	}

	public bool isPutOut()
	{
		return done;
	}

	public Rect adjustedBoundingBox()
	{
		// The height is fixed at 64 from the bottom edge rather than the sprite's height.
		Rect result = new Rect(x - width / 2f, y - height / 2f, width, 64f);
		return result;
	}
}
