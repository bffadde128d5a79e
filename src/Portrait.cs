/*
 * Animates a portrait sprite from atlas frames: a six-frame idle loop and, now and then, a
 * four-frame extra sequence. animate is called once per frame and passes control to idle or random
 * according to randomGo. Both share frameIndex and frameCount and step one frame each time the
 * modspeed-scaled timer reaches 6.
 */
using UnityEngine;

public class Portrait : CRobject {
	
	protected FAtlasElement[] idleAnim;
	protected FAtlasElement[] randomAnim;
	protected float frameCount;
	protected int idleFrames = 6;
	protected int randomFrames = 4;
	protected int frameIndex;
	public bool randomGo;

	public void setupAnimations(string sprite)
	{
		this.setSprite(sprite + "_stand");
		this.idleAnim = new FAtlasElement[6];
		this.randomAnim = new FAtlasElement[4];
		for (int i = 0; i < 6; i++)
		{
			// Atlas names are numbered from 1, for example portrait_kaidun_idle1 to
			// portrait_kaidun_idle6.
			this.idleAnim[i] = Futile.atlasManager.GetElementWithName(sprite + "_idle" + (i + 1));
		}
		for (int j = 0; j < 4; j++)
		{
			this.randomAnim[j] = Futile.atlasManager.GetElementWithName(sprite + "_random" + (j + 1));
		}
	}
	
	public void setupSingleAnimation(string sprite)
	{
		this.setSprite(sprite + "1");
		this.idleAnim = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			this.idleAnim[i] = Futile.atlasManager.GetElementWithName(sprite + (i + 1));
		}
	}

	public void animate() {
		if (!this.randomGo) {
			this.idle();
		} else if (this.randomGo) {
			this.random();
		}
	}
	
	private void random()
	{
		if (this.frameIndex > this.randomFrames - 1)
		{
			this.frameIndex = 0;
		}
		if (this.frameCount >= 6f)
		{
			// After the last index it hands back to idle with both counters reset, without drawing
			// a frame on that tick.
			if (this.frameIndex >= this.randomFrames - 1)
			{
				this.frameIndex = 0;
				this.frameCount = 0f;
				this.randomGo = false;
				return;
			}
			this.frameIndex = (this.frameIndex + 1) % this.randomFrames;
            setElement(this.randomAnim[this.frameIndex]);
			this.frameCount = 0f;
		}
		this.frameCount += SettingsManager.modspeed * Time.deltaTime;
	}
	
	public void idle()
	{
		if (this.frameCount >= 6f)
		{
			if (this.frameIndex >= this.idleFrames - 1)
			{
				// Range(0, 100) yields 0 to 99, so only 98 or 99 starts the extra sequence: 2
				// chances in 100 each time the idle loop reaches its last frame, and only when
				// randomAnim exists.
				int num = Random.Range(0, 100);
				if (num > 97 && this.randomAnim != null)
				{
					this.randomGo = true;
					this.frameIndex = 0;
					this.frameCount = 0f;
					return;
				}
			}
			this.frameIndex = (this.frameIndex + 1) % this.idleFrames;
            setElement(this.idleAnim[this.frameIndex]);
			this.frameCount = 0f;
		}
		this.frameCount += SettingsManager.modspeed * Time.deltaTime;
	}

}
