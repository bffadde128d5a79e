/*
 * Selection marker that loops a four-frame animation, can switch to a green station variant, and
 * can instead show a blinking left- or right-click hint. ShowLeftClick or ShowRightClicks enters
 * hint mode. ShowSelector leaves it, and the loop image returns at the next frame step.
 */
using UnityEngine;

public class Selector:CRobject {
	public FAtlasElement[] anim;
	private float frameCount;
	private int frameIndex;
	private FAtlasElement rightclick;
	private FAtlasElement leftclick;
	public bool isShowingCLicks;
	private FLabel label;

	public Selector() {
		setSprite("selected_1");
		anim = new FAtlasElement[4];
		FAtlasManager a = Futile.atlasManager;
		anim[0] = a.GetElementWithName("selected_2");
		anim[1] = a.GetElementWithName("selected_3");
		anim[2] = a.GetElementWithName("selected_4");
		anim[3] = a.GetElementWithName("selected_1");
		rightclick = a.GetElementWithName("rightClickIcon");
		leftclick = a.GetElementWithName("leftClickIcon");
	}

	/// <summary>
	/// Replaces only the frame set, and frameIndex carries over, so the loop continues from its
	/// current position.
	/// </summary>
	public void SwapToGreenSelector() {
		setSprite("station_selected_1");
		anim = new FAtlasElement[4];
		FAtlasManager a = Futile.atlasManager;
		anim[0] = a.GetElementWithName("station_selected_2");
		anim[1] = a.GetElementWithName("station_selected_3");
		anim[2] = a.GetElementWithName("station_selected_4");
		anim[3] = a.GetElementWithName("station_selected_1");
	}

	public void ShowLeftClick() {
		if(getElement() != leftclick) {
			setElement(leftclick);
		}
		isShowingCLicks = true;
	}

	public void ShowRightClicks() {
		if(getElement() != rightclick) {
			setElement(rightclick);
		}
		isShowingCLicks = true;
	}

	public void ShowSelector() {
		if(isShowingCLicks) {
			isShowingCLicks = false;
		}
	}

	public void displayText(string text,Color color) {
		ShowRightClicks();
	}

    /// <summary>
    /// In hint mode alpha falls by 0.02 times modspeed times deltaTime and jumps back to 1 at zero,
    /// giving a repeating fade.
    /// </summary>
    public void animate() {
		if(!isShowingCLicks) {
			if(frameCount >= 6f) {
				if(alpha != 1f) {
					alpha =1f;
				}
				frameIndex = (frameIndex + 1) % 4;
				setElement(anim[frameIndex]);
				frameCount = 0;
			}
			frameCount +=  SettingsManager.modspeed  * Time.deltaTime;
			Redraw(false,false);
		}
		else {  
		    	alpha -= .02f * SettingsManager.modspeed * Time.deltaTime;
		    	if(alpha <=0f) {
		     		alpha =1f;
		    	}
		}
    }
}
