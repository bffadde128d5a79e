/*
 * A coin pickup that starts with a gold sprite and the save key "coin". One of the SetAs methods
 * then loads its four animation frames and sets its value and save key: gold 5, silver 3, copper
 * 1. animate adds scaled time to a timer and steps the frame loop each time the timer reaches 6.
 */
using UnityEngine;

public class Coin : DroppableItem
{
	public Coin()
	{
		this.name = "coin";
		this.doesntJump = true;
		this.setSprite("coin_gold1");
		this.saveString = "coin";
		this.itemToGenerate = "1";
		this.setExplodeVector();
		this.runFrames = 4;
	}

	public void SetAsGold()
	{
		// The array is sized by runFrames but filled at fixed indices 0 to 3, so runFrames must
		// stay at least 4. animate reads this array, so a SetAs method must run before its first
		// frame step.
		this.animFrames = new FAtlasElement[this.runFrames];
		this.animFrames[0] = Futile.atlasManager.GetElementWithName("coin_gold1");
		this.animFrames[1] = Futile.atlasManager.GetElementWithName("coin_gold2");
		this.animFrames[2] = Futile.atlasManager.GetElementWithName("coin_gold3");
		this.animFrames[3] = Futile.atlasManager.GetElementWithName("coin_gold4");
		this.value = 5;
		this.saveString = "gcoin";
	}

	public void SetAsSilver()
	{
		this.animFrames = new FAtlasElement[this.runFrames];
		this.animFrames[0] = Futile.atlasManager.GetElementWithName("coin_silver1");
		this.animFrames[1] = Futile.atlasManager.GetElementWithName("coin_silver2");
		this.animFrames[2] = Futile.atlasManager.GetElementWithName("coin_silver3");
		this.animFrames[3] = Futile.atlasManager.GetElementWithName("coin_silver4");
		this.value = 3;
		this.saveString = "scoin";
	}

	public void SetAsCopper()
	{
		this.animFrames = new FAtlasElement[this.runFrames];
		this.animFrames[0] = Futile.atlasManager.GetElementWithName("coin_copper1");
		this.animFrames[1] = Futile.atlasManager.GetElementWithName("coin_copper2");
		this.animFrames[2] = Futile.atlasManager.GetElementWithName("coin_copper3");
		this.animFrames[3] = Futile.atlasManager.GetElementWithName("coin_copper4");
		this.value = 1;
		this.saveString = "ccoin";
	}

	public void animate()
	{
		// The frame index wraps with the modulo, so index 3 becomes (3+1)%4 = 0. The timer resets
		// to zero instead of subtracting 6, so any overshoot past 6 is dropped.
		if (this.frameCount >= 6f)
		{
			this.frameIndex = (this.frameIndex + 1) % this.runFrames;
			this.setElement(this.animFrames[this.frameIndex]);
			this.frameCount = 0f;
		}
		this.frameCount += SettingsManager.modspeed * Time.deltaTime;
	}

	private FAtlasElement[] animFrames;

	public int value = 1;
}
