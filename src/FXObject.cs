using UnityEngine;

/// <summary>
/// A one-shot sprite animation (explosion, hit, heal, marker...). A call* method picks the frames;
/// SpecialFX.runSpecialEffect then calls animate every frame, and the effect is removed once
/// isComplete is set after its last frame. reset plays it again from the first frame.
/// </summary>
public class FXObject : CRobject
{
	/// <summary>
	/// Set after the last frame has shown; setting it ends the effect early.
	/// </summary>
	public bool isComplete;

	private FAtlasElement[] frames;

	private int frameIndex;

	private float frameCount;

	/// <summary>
	/// Time each frame shows, in modspeed-scaled units (6 is a tenth of a second at 60).
	/// </summary>
	private float frameLength = 6f;

	public FXObject()
	{
	}

	/// <summary>
	/// Uses the elements prefix1 to prefixN as the frames and shows the first.
	/// </summary>
	private void setupAnimation(string prefix, int numberOfFrames, float length)
	{
		frames = new FAtlasElement[numberOfFrames];
		for (int i = 0; i < numberOfFrames; i++)
		{
			frames[i] = Futile.atlasManager.GetElementWithName(prefix + (i + 1));
		}
		frameLength = length;
		setSprite(prefix + 1);
		reset();
	}

	/// <summary>
	/// Shows the next frame once frameLength has passed; after the last frame the effect is
	/// complete and hidden.
	/// </summary>
	public void animate()
	{
		if (isComplete || frames == null)
		{
			isComplete = true;
			return;
		}
		frameCount += SettingsManager.modspeed * Time.deltaTime;
		if (frameCount >= frameLength)
		{
			frameCount = 0f;
			frameIndex++;
			if (frameIndex >= frames.Length)
			{
				isComplete = true;
				isVisible = false;
				return;
			}
			setElement(frames[frameIndex]);
		}
	}

	/// <summary>
	/// Back to the first frame, visible and not complete, so a kept effect can run again.
	/// </summary>
	public void reset()
	{
		isComplete = false;
		isVisible = true;
		frameIndex = 0;
		frameCount = 0f;
		if (frames != null)
		{
			setElement(frames[0]);
		}
	}

	public void setAlpha(float a)
	{
		alpha = a;
	}

	public float getHeight()
	{
		return height;
	}

	public void callTinyExplode()
	{
		setupAnimation("explode_tiny", 6, 4f);
	}

	public void callSmallExplode()
	{
		setupAnimation("explode_small", 7, 4f);
	}

	public void callMediumExplode()
	{
		setupAnimation("explode_medium", 8, 4f);
	}

	public void callBigExplode()
	{
		setupAnimation("explode_big", 9, 4f);
	}

	public void callHugeExplode()
	{
		setupAnimation("explode_huge", 10, 4f);
	}

	public void CallSmallDeadExplode()
	{
		setupAnimation("deadexplode_small", 7, 4f);
	}

	public void CallMediumDeadExplode()
	{
		setupAnimation("deadexplode_medium", 8, 4f);
	}

	public void CallGBExlode()
	{
		setupAnimation("explode_gb", 6, 4f);
	}

	public void CallNukeExplode()
	{
		setupAnimation("explode_nuke", 12, 4f);
	}

	public void CallTactExplodeSmall()
	{
		setupAnimation("tactexplode_small", 6, 4f);
	}

	public void CallTactExplodeMedium()
	{
		setupAnimation("tactexplode_medium", 7, 4f);
	}

	public void CallTactExplodeBig()
	{
		setupAnimation("tactexplode_big", 8, 4f);
	}

	public void CallTactExplodeHuge()
	{
		setupAnimation("tactexplode_huge", 9, 4f);
	}

	public void CallTactExplodeNuke()
	{
		setupAnimation("tactexplode_nuke", 12, 4f);
	}

	public void calleffectEMPExplode()
	{
		setupAnimation("effect_empexplode", 8, 4f);
	}

	public void callSmallMissleExplodeSPACE()
	{
		setupAnimation("space_smallmissileexplode", 7, 4f);
	}

	public void callLargeMissleExplodeSPACE()
	{
		setupAnimation("space_largemissileexplode", 9, 4f);
	}

	public void callmetalxplodeSPACE()
	{
		setupAnimation("space_metalexplode", 8, 4f);
	}

	public void callDestroyedeffectSPACE()
	{
		setupAnimation("space_destroyed", 10, 4f);
	}

	public void calleffectspaceSmallLaser()
	{
		setupAnimation("space_smalllaser", 6, 4f);
	}

	public void callthreexshots2SPACE()
	{
		setupAnimation("space_threexshots", 6, 4f);
	}

	public void callprojectilesMedium()
	{
		setupAnimation("space_projectilesmedium", 6, 4f);
	}

	public void Call15mmarray()
	{
		setupAnimation("space_15mmarray", 6, 4f);
	}

	public void callProjectileAnoa()
	{
		setupAnimation("space_projectileanoa", 6, 4f);
	}

	public void callkurshaLaser()
	{
		setupAnimation("space_kurshalaser", 6, 4f);
	}

	public void kaidunMissile()
	{
		setupAnimation("space_kaidunmissile", 7, 4f);
	}

	public void callNano()
	{
		setupAnimation("space_nano", 6, 6f);
	}

	public void callSignalJamEffect()
	{
		setupAnimation("space_signaljam", 6, 6f);
	}

	public void CallShieldEffect()
	{
		setupAnimation("space_shieldripple", 6, 4f);
	}

	public void CallElectricEffect()
	{
		setupAnimation("effect_electric", 4, 4f);
	}

	public void callScanEffect()
	{
		setupAnimation("effect_scan", 8, 6f);
	}

	public void callMuzzle()
	{
		setupAnimation("effect_muzzle", 3, 3f);
	}

	public void callWallDust()
	{
		setupAnimation("effect_walldust", 6, 4f);
	}

	public void callRedHitGFX()
	{
		setupAnimation("effect_redhit", 4, 4f);
	}

	public void callDeathGasp()
	{
		setupAnimation("effect_deathgasp", 6, 6f);
	}

	public void callHealEffect()
	{
		setupAnimation("effect_heal", 6, 6f);
	}

	public void callHealEffectINVSTATUS()
	{
		setupAnimation("effect_healstatus", 6, 6f);
	}

	public void callLevelUpEffect()
	{
		setupAnimation("effect_levelup", 8, 6f);
	}

	public void callGetItemEffect()
	{
		setupAnimation("effect_getitem", 6, 6f);
	}

	public void callBling()
	{
		setupAnimation("effect_bling", 5, 6f);
	}

	public void callUnlock()
	{
		setupAnimation("effect_unlock", 6, 6f);
	}

	public void callUseResourceEffect()
	{
		setupAnimation("effect_useresource", 6, 6f);
	}

	public void callUseStationEffect()
	{
		setupAnimation("effect_usestation", 6, 6f);
	}

	public void CallBubbleAnim()
	{
		setupAnimation("effect_bubble", 6, 6f);
	}

	public void CallSelectUse()
	{
		setupAnimation("effect_selectuse", 4, 6f);
	}

	public void CallSelectAttack()
	{
		setupAnimation("effect_selectattack", 4, 6f);
	}

	public void callGOTO()
	{
		setupAnimation("effect_goto", 4, 6f);
	}

	public void CallPlanetTarget()
	{
		setupAnimation("effect_planettarget", 4, 6f);
	}
}
