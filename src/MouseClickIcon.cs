/*
 * A looping four-frame click animation. Each Update adds scaled time to frameCount, and at 6 it
 * advances frameIndex modulo runFrames and swaps the sprite element.
 */
using UnityEngine;

public class MouseClickIcon : CRobject
{
	protected float frameCount;
	protected int frameIndex;
	protected FAtlasElement[] frames;
	protected int runFrames = 6;
	
	public MouseClickIcon()
	{
		setSprite("mouseclick1");
		frames = new FAtlasElement[4];
		// Overrides the field default of 6 so the wrap matches the four loaded frames.
		runFrames = 4;
		for (int r = 0; r < 4; r++)
		{
			int q = r + 1;
			frames[r] = Futile.atlasManager.GetElementWithName("mouseclick" + q);
		}
	}
	
	public void Update()
	{
		runanim();
	}
	
	protected void runanim()
	{
		if (frameCount >= 6)
		{
			frameIndex = (frameIndex + 1) % runFrames;
			setElement(frames[frameIndex]);			
			frameCount = 0;
		}
		frameCount += SettingsManager.modspeed * Time.deltaTime;
	}
}
