/*
 * Animated selection or target halo that fades in while kept alive and fades out otherwise.
 * Callers invoke CountOnMe to keep it alive, and each Update consumes one count, so the halo
 * starts fading two updates after the last call unless it is renewed.
 */
using UnityEngine;

public class Halo : CRobject {
	protected FAtlasElement[] selectFrames;
	protected FAtlasElement[] targetFrames;
	public bool showTarget;
	protected float frameCount;
	protected int frameIndex;
	protected int runFrames = 6;
	public int counter;//number of counts until halo fades away

	public Halo() {
		selectFrames = new FAtlasElement[runFrames];
		targetFrames = new FAtlasElement[runFrames];
		for (int i =0; i < runFrames; i++){
			int frame = i+1;
			selectFrames [i] = Futile.atlasManager.GetElementWithName ("selecthalo"+frame);
			targetFrames [i] = Futile.atlasManager.GetElementWithName ("targethalo" + frame);
		}
		setSprite (selectFrames[0].name);
	}

	/// <summary>
	/// frameIndex is shared by both frame sets, so switching showTarget continues from the current
	/// index instead of restarting.
	/// </summary>
	public void Animate(FAtlasElement[] frames) {
		if (frameCount >= 6f) {
			frameIndex = (frameIndex + 1) % runFrames; //imported that this comes first.
			setElement( frames[frameIndex]);
			frameCount = 0;
		}
		frameCount += SettingsManager.modspeed * Time.deltaTime;
	}

	public void Update() {
		if (counter > 0) {
				if (alpha < 1f) {
					alpha += .3f * SettingsManager.modspeed * Time.deltaTime;
				}

				
				if(!showTarget) {
					Animate(selectFrames);
				}
				else {
					Animate(targetFrames);
				}

				if(counter>0) {
					counter--;
				}
		} else {

			if (alpha > 0f) {
				alpha -= .3f * SettingsManager.modspeed * Time.deltaTime;
			} 
		}

	}

	public void CountOnMe() {//call this to keep halo from fading away
		counter = 2;
	}


}
