/*
 * Edge-of-screen indicator for an owner outside the camera view that plays a short animation for
 * one event, such as an attack, harvest, pickup or death. A show method arms one event flag and
 * starts animating. update, given the camera and owner positions, advances the animation and then
 * pins the indicator to the screen border facing the owner. When the animation ends, the next
 * update hides it.
 */
using UnityEngine;

public class OffscreenEmote : CRobject {
	public FAtlasElement[] harvestframes;
	public FAtlasElement[] attackframes;
	public FAtlasElement[] getItemframes;
	public FAtlasElement[] deadFrames;
	public FAtlasElement[] healframes;
	public FAtlasElement[] equipbreak;
	public FAtlasElement[] lowhealthframes;
	public FAtlasElement[] getCoinframes;
	public FAtlasElement[] confusedframes;
	private FSprite icon;
	/// <summary>
	/// At most one of these flags is set at a time, because every show method clears the others
	/// before setting its own.
	/// </summary>
	private bool pleaseHarvest,pleaseAttack,pleaseGetItem,pleaseGetCoin,pleaseConfuse,pleaseDead,pleaseHeal,pleaselowhealth,pleaseEquipBreak;
	private float frameCount;
	private int frameIndex;
	private int numFrames=4;
	private bool animating;

	public OffscreenEmote() {
		setSprite ("offscreen_icon");
		icon = new FSprite ("offscreen_attacking1");
		AddChild (icon);
		harvestframes = new FAtlasElement[numFrames];
		attackframes = new FAtlasElement[numFrames];
		getItemframes = new FAtlasElement[numFrames];
		getCoinframes = new FAtlasElement[numFrames];
		confusedframes = new FAtlasElement[numFrames];
		deadFrames = new FAtlasElement[numFrames];
		healframes = new FAtlasElement [numFrames];
		lowhealthframes = new FAtlasElement[numFrames];
		equipbreak = new FAtlasElement[numFrames];

		for(int i =0; i < numFrames; i++) {
			int frame = i+1;
			harvestframes[i] = Futile.atlasManager.GetElementWithName("offscreen_harvesting"+frame);
			attackframes[i] = Futile.atlasManager.GetElementWithName("offscreen_attacking"+frame);
			getItemframes[i] = Futile.atlasManager.GetElementWithName("offscreen_getitem"+frame);
			getCoinframes[i] = Futile.atlasManager.GetElementWithName("offscreen_getcoin"+frame);
			confusedframes[i] = Futile.atlasManager.GetElementWithName("offscreen_gotconfused"+frame);
			deadFrames[i] = Futile.atlasManager.GetElementWithName("offscreen_dead"+frame);
			healframes[i] = Futile.atlasManager.GetElementWithName("offscreen_heal"+frame);
			lowhealthframes[i] = Futile.atlasManager.GetElementWithName("offscreen_lowhealth"+frame);
			equipbreak[i] = Futile.atlasManager.GetElementWithName("offscreen_equipbreak"+frame);
		}
	}

	/// <summary>
	/// The animation step runs only while the indicator is already visible, so a new event first
	/// becomes visible through positionAndDisplay and starts animating on the following call.
	/// </summary>
	public void update(Vector2 cameraPos,Vector2 ownerPos) {		
		if(animating) {
			if(isVisible) {
				animate();
				if(pleaseDead) {
					if(!animating) { //we have instructions to anim one last time
						showDead();   //set up vars for dead anim
					}
				}
			}
		}
		else {
		  if(isVisible) {
			isVisible = false;
		  }
		}
	    positionAndDisplay(ownerPos,cameraPos);
	}

	//position on the border of the screen.
	public void positionAndDisplay(Vector2 ownerPos,Vector2 cameraPos) {
		if(animating) {			
			bool visible = false;
			// An owner left of the view by more than half the indicator width puts it one pixel
			// inside the left edge, rotated 0. Its y follows the owner but is clamped one pixel
			// inside the top and bottom margins. For example, with halfWidth 400, camera x 0 and
			// width 32, an owner at x -500 gives x = -400 + 16 + 1 = -383.
			if(ownerPos.x < cameraPos.x - Futile.screen.halfWidth  - width/2f) {
				visible = true;
				setBaseRotation(0);
				this.x = cameraPos.x - Futile.screen.halfWidth   + width/2f + 1;
				if(ownerPos.y > cameraPos.y + Futile.screen.height/2f - height/2f - 1) {
					this.y = cameraPos.y + Futile.screen.height/2f - height/2f - 1;
				}
				else if(ownerPos.y < cameraPos.y - Futile.screen.height/2f + height/2f + 1) {
					this.y = cameraPos.y - Futile.screen.height/2f + height/2f + 1;
				}
				else {
					this.y = ownerPos.y;
				}
			}
			else if(ownerPos.x > cameraPos.x + Futile.screen.halfWidth + width/2f) {
				visible = true;
				setBaseRotation(180);
				this.x = cameraPos.x + Futile.screen.halfWidth - width/2f - 1;
				if(ownerPos.y > cameraPos.y + Futile.screen.height/2f - height/2f - 1) {
					this.y = cameraPos.y + Futile.screen.height/2f - height/2f - 1;
				}
				else if(ownerPos.y < cameraPos.y - Futile.screen.height/2f + height/2f + 1) {
					this.y = cameraPos.y - Futile.screen.height/2f + height/2f + 1;
				}
				else {
					this.y = ownerPos.y;
				}		
			}
			else if(ownerPos.x < cameraPos.x + Futile.screen.halfWidth - width/2 && ownerPos.x > cameraPos.x - Futile.screen.halfWidth + width/2) {
				if(ownerPos.y > cameraPos.y + Futile.screen.halfHeight + height/2f) {
					this.y = cameraPos.y + Futile.screen.height/2 -height/2f - 1;
					this.x = ownerPos.x;
					visible = true;
					setBaseRotation(90);
				}
				else if(ownerPos.y < cameraPos.y - Futile.screen.halfHeight - height/2f) {
					visible = true;
					setBaseRotation(270);
					this.y = cameraPos.y - Futile.screen.height/2f + height/2f + 1;
					this.x = ownerPos.x;
				}
			}
			// An owner on screen, or in the narrow side bands that no branch covers, leaves
			// visible false and hides the indicator.
			if(visible && !isVisible) {
				isVisible = true;
			}
			else if(!visible && isVisible) {
				isVisible = false;
			}
		}
	}

	/// <summary>
	/// Each show method ignores a repeat of the event already playing, so that animation does not
	/// restart. Any other event replaces the current one and restarts from frame 0.
	/// </summary>
	public void showHeal(){
		if(!pleaseHeal) {
			frameIndex = 0;
			clear();
			animating = true;
			pleaseHeal = true;
		}
	}

	public void showHarvesting() {
		if(!pleaseHarvest) {
			frameIndex = 0;
			clear();
			animating = true;
			pleaseHarvest = true;
		}
	}

	public void showAttacking() {
		if(!pleaseAttack) {
			frameIndex = 0;
			clear();
			animating = true;
			pleaseAttack = true;
		}
	}

	public void showGrabItem() {
		if(!pleaseGetItem) {
			frameIndex = 0;
			clear();
			animating = true;
			pleaseGetItem = true;
		}
	}

	public void showGotcoin() {
		if(!pleaseGetCoin) {
			frameIndex = 0;
			clear();
			animating = true;
			pleaseGetCoin = true;
		}
	}

	public void showEquipBreak() {
		if(!pleaseEquipBreak) {
			frameIndex = 0;
			clear();
			animating = true;
			pleaseEquipBreak = true;
		}
	}

	public void showConfused() {
		if(!pleaseConfuse) {
			frameIndex = 0;
			clear();
			animating = true;
			pleaseConfuse = true;
		}
	}

	public void showDead() {
		if(!pleaseDead) {
			frameIndex = 0;
			clear();
			animating = true;
			pleaseDead = true;
		}
	}

	public void showLowHealth() {
		if(!pleaselowhealth) {
			frameIndex = 0;
			clear();
			animating = true;
			pleaselowhealth = true;
		}
	}

	/// <summary>
	/// frameIndex advances before the lookup, so a run from 0 shows indices 1, 2 and 3, one step
	/// each time frameCount reaches 6. On index 3 it stops and clears the flags.
	/// </summary>
	public void animate() {
		if(frameCount >= 6f) {
			frameIndex = (frameIndex + 1) % numFrames; //imported that this comes first.
			if(pleaseHarvest) {
				icon.element = harvestframes[frameIndex];
			}
			else if(pleaseAttack) {
				icon.element = attackframes[frameIndex];
			}
			else if(pleaseGetCoin) {
				icon.element = getCoinframes[frameIndex];
			}
			else if(pleaseGetItem) {
				icon.element = getItemframes[frameIndex];
			}
			else if(pleaseConfuse) {
				icon.element = confusedframes[frameIndex];
			}
			else if(pleaseDead) {
				icon.element = deadFrames[frameIndex];
			}
			else if(pleaseHeal) {
				icon.element = healframes[frameIndex];
			}
			else if(pleaselowhealth) {
				icon.element = lowhealthframes[frameIndex];
			}
			else if(pleaseEquipBreak) {
				icon.element = equipbreak[frameIndex];
			}
			if(frameIndex >= 3) {
				animating = false;
				clear();
			}
			frameCount = 0;
		}
		frameCount += SettingsManager.modspeed * Time.deltaTime;
	}

	/// <summary>
	/// Reports visibility, not whether an event is still animating.
	/// </summary>
	public bool active() {
		return isVisible;
	}

	private void clear() {
		pleaselowhealth = false;
		pleaseHeal = false;
		pleaseGetCoin = false;
		pleaseGetItem = false;
		pleaseAttack = false;
		pleaseConfuse = false;
		pleaseHarvest = false;
		pleaseDead = false;
		pleaseEquipBreak = false;
	}
}
