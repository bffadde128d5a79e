/*
 * A two-state sprite button; Mute and unMute each flip isMuted, swap between the preloaded
 * elements and play a click only when the state changes, with the muted state showing the unmute
 * element.
 */
using System.Runtime;
using UnityEngine;
using CompleteRefrigerationTool;

public class MuteButton : CRobject
{
	public bool isMuted = false;


	FAtlasElement mute;
	FAtlasElement unmute;

	public MuteButton () : base()
	{
		mute = Futile.atlasManager.GetElementWithName("mute");
		unmute = Futile.atlasManager.GetElementWithName("unmute");

		setSprite("mute");
		
	}
	
	public void Mute()
	{
		if(isMuted == false)
		{
			isMuted = true;
			this.setElement(unmute);
			CRSoundManager.playSoundEffect("click");
		}
	}
	
	public void unMute()
	{
		if(isMuted == true)
		{
			isMuted = false;
			this.setElement(mute);
			CRSoundManager.playSoundEffect("click");
		}
	}
	
}
