/*
 * A toggle sprite that tracks windowed or fullscreen state; Fullscreen and Windowed each switch to
 * the matching preloaded atlas element and play a click only when the state actually changes, so
 * repeated calls do nothing.
 */
using System.Runtime;
using UnityEngine;
using CompleteRefrigerationTool;

public class FullScreenButton : CRobject
{
	public bool isFullScreen = false;
	
	
	FAtlasElement fullscreen;
	FAtlasElement windowed;
	
	public FullScreenButton () : base()
	{
		fullscreen = Futile.atlasManager.GetElementWithName("fullscreenON");
		windowed = Futile.atlasManager.GetElementWithName("fullscreenOFF");
		
		setSprite("fullscreenOFF");
		
	}
	
	public void Fullscreen()
	{
		if(isFullScreen == false)
		{
			isFullScreen = true;
			this.setElement(fullscreen);
			CRSoundManager.playSoundEffect("click");
		}
	}
	
	public void Windowed()
	{
		if(isFullScreen == true)
		{
			isFullScreen = false;
			this.setElement(windowed);
			CRSoundManager.playSoundEffect("click");
		}
	}
	
}
