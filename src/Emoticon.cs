/*
 * Speech-bubble emote drawn as a bubble sprite with an emote sprite on top, where each mood has a
 * static element and a four-frame animation. A display call shows one mood and restarts two
 * timers. updater then animates while shown, hides the emote when the removal timer runs out, and
 * sets canDisplay once the display timer has run down.
 */
using UnityEngine;

public class Emoticon : FContainer {
	private FAtlasElement hungry,sleepy,bored,talking,frowny,happy;
	private bool isHungry,isSleepy,isTalking,isFrowny,isBored,isHappy;
	public bool lockDisplay; //keep on
	private float displayTimer,displayTimerReset;
	public bool isDisplaying,canDisplay;
	private float removeDisplayTimer,removeDisplayTimerReset;
	public FSprite emoteBubble,emoteSprite;
	private float frameCount;
	private int frameIndex;
	private int numFrames=4;
	public FAtlasElement[] hungryFrames;
	public FAtlasElement[] sleepyFrames;
	public FAtlasElement[] boredFrames;
	public FAtlasElement[] talkingFrames;
	public FAtlasElement[] frownyFrames;
	public FAtlasElement[] happyFrames;

	public Emoticon() : base() {
		shouldSortByZ = true;

		emoteBubble = new FSprite("emotebubble");
		AddChild(emoteBubble);
		// With shouldSortByZ set, these values keep the emote sprite drawn above the bubble.
		emoteBubble.sortZ = 5;
		emoteSprite = new FSprite("unhappy");
		AddChild(emoteSprite);
		emoteSprite.sortZ = 6;

		FAtlasManager a = Futile.atlasManager;
		hungry = new FAtlasElement();
		hungry = a.GetElementWithName("wantFood");
		sleepy = new FAtlasElement();
    	sleepy = a.GetElementWithName("wantSleep");
    	bored = new FAtlasElement();
    	bored = a.GetElementWithName("wantEntertainment");
    	talking = new FAtlasElement();
    	talking = a.GetElementWithName("talking");
    	frowny = a.GetElementWithName("unhappy");
    	happy = a.GetElementWithName("emote_happy1");

		hungryFrames = new FAtlasElement[numFrames];
		sleepyFrames = new FAtlasElement[numFrames];
		boredFrames = new FAtlasElement[numFrames];
		talkingFrames = new FAtlasElement[numFrames];
		frownyFrames = new FAtlasElement[numFrames];
		happyFrames = new FAtlasElement[numFrames];

		// Frame names are numbered from 1, so slot i holds image i+1, and emote_happy1 doubles as
		// the static happy element.
		for(int i =0; i < numFrames; i++) {
			int frame = i+1;
			hungryFrames[i] = Futile.atlasManager.GetElementWithName("emote_food"+frame);
			sleepyFrames[i] = Futile.atlasManager.GetElementWithName("emote_sleep"+frame);
			boredFrames[i] = Futile.atlasManager.GetElementWithName("emote_entertainment"+frame);
			frownyFrames[i] = Futile.atlasManager.GetElementWithName("emote_unhappy"+frame);
			talkingFrames[i] = Futile.atlasManager.GetElementWithName("emote_talking"+frame);
			happyFrames[i] = Futile.atlasManager.GetElementWithName("emote_happy"+frame);
		}
		isVisible = false;
		displayTimer = 30;
		displayTimerReset = 30;
		removeDisplayTimer = 12;
		removeDisplayTimerReset = 12;
	}

	/// <summary>
	/// lockDisplay freezes both timers and the animation. Each call lowers both timers by 0.05
	/// times modspeed times deltaTime. If that product is 1 per call, the 12-unit removal timer
	/// hides the emote after 240 calls and the 30-unit timer raises canDisplay after 600, even
	/// while hidden.
	/// </summary>
	public void updater() {
		if(!lockDisplay) {
				if(isDisplaying) {
						animate(); 
					removeDisplayTimer -= .05f*SettingsManager.modspeed* Time.deltaTime;
					if(removeDisplayTimer <=0) {
						removeDisplay();
						return;
					}
				}	
				displayTimer -= .05f*SettingsManager.modspeed* Time.deltaTime;
				if(displayTimer <= 0f) {
					canDisplay = true;
				}
		}
	}
	/// <summary>
	/// Mood flags are cleared only by removeDisplay, so after two display calls both stay set and
	/// this chain picks the earlier one: talking beats hunger, then sleepy, bored, frown and happy.
	/// frameIndex advances before the lookup, so the first swap shows index 1.
	/// </summary>
	public void animate() {
		if(frameCount >= 6f) {
				//important that this comes first.
			frameIndex = (frameIndex + 1) % numFrames; 
			if(isTalking) {
				emoteSprite.element = talkingFrames[frameIndex];
			}
			else if(isHungry) {
				emoteSprite.element = hungryFrames[frameIndex];
			}
			else if(isSleepy) {
				emoteSprite.element = sleepyFrames[frameIndex];
			}
			else if(isBored) {
				emoteSprite.element = boredFrames[frameIndex];
			}
			else if(isFrowny) {
				emoteSprite.element = frownyFrames[frameIndex];
			}
			else if(isHappy) {
				emoteSprite.element = happyFrames[frameIndex];
			}	
				
			frameCount = 0;
		}
		frameCount += SettingsManager.modspeed * Time.deltaTime;
	}

	/// <summary>
	/// Also resets both timers, so calling it again while shown extends the showing.
	/// </summary>
	public void display() {
		isVisible = true;
		isDisplaying = true;
		canDisplay = false;
		displayTimer = displayTimerReset;
		removeDisplayTimer = removeDisplayTimerReset;
	}

	public bool isShowingTalk() {
		if(emoteSprite.element == talking) {
			return true;
		}
		return false;
	}

	public void displayFrown() {
		emoteSprite.element = frowny;
		display();
		isFrowny=  true;
	}

	public void displayHappy() {
		emoteSprite.element = happy;
		display();
		isHappy = true;
	}

	public void displayHunger() {
		emoteSprite.element = hungry;
		display();
		isHungry = true;
	}

	public void displaySleepy() {
		display();
		emoteSprite.element = sleepy;
		isSleepy = true;
	}

	public void displayBored() {
		display();
		emoteSprite.element =bored;
		isBored = true;
	}

	public void displayTalking() {
		display();
		emoteSprite.element = talking;
		isTalking = true;
	}

	/// <summary>
	/// Resetting frameIndex makes the next emote start its animation from the beginning.
	/// </summary>
	public void removeDisplay() {
		isVisible = false;
		isDisplaying = false;
		frameIndex = 0;
		clear();
	}

	private void clear() {
		isFrowny  = false;
		isHungry = false;
		isSleepy = false;
		isBored = false;
		isTalking = false;
		isHappy = false;
	}

	public void flipRight() {
		emoteBubble.scaleX = 1;
	}

	/// <summary>
	/// Only the bubble is mirrored, and the emote sprite keeps its orientation.
	/// </summary>
	public void flipLeft() {
		emoteBubble.scaleX = -1;
	}
}
