/*
 * Shows a shaking hand that then sinks out of view, before moving on to Outro_skyline. Until eight
 * jitters have happened, the hand is snapped to a random offset every 6 time units. After that it
 * fades and falls with growing speed. The black overlay and closing fade work as in the other
 * outro scenes, but the exit waits for the hand to vanish rather than for a key press.
 */
using UnityEngine;
using System;

public class Outro_Hand : FContainer
{
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	FSprite black;
	private CRobject hand;
	private float moveCount;
	private int switchCount;
	private float speed;
	public Outro_Hand()
	{
		shouldSortByZ = true;
		textbox = new CRTextBox(5, 5, 60, 5, FLabelAlignment.Center,false);
		textbox.top = Futile.screen.halfHeight - 10;
		AddChild(textbox);
		textbox.sortZ = 5;

		hand = new CRobject();
        hand.setSprite ("outro_hand");
        AddChild(hand);
        hand.sortZ = 5;
		
		black = new FSprite ("Atlases/blackScreen1080");
        AddChild(black);
        black.sortZ = 11;
        black.scale = 2f;
		
		ListenForUpdate(Update);
	}
	
    public void Update()
	{
		FPSlocker.Update();
        SpecialFX.updater();
        if (!done)
		{
			
			if(!switched && switchCount >= 8)
			{
				switched = true;
			}
			
			if(switched)
			{
				if(hand.alpha > 0)
				{
					hand.alpha -= 0.006f*SettingsManager.modspeed*Time.deltaTime;
					hand.y -= speed*SettingsManager.modspeed*Time.deltaTime;
					// speed grows by 0.01 per update regardless of frame time, so the fall keeps
					// accelerating.
					speed += 0.01f;
				}
			}
			else
			{
				if(moveCount >= 6)
				{
					// The integer overload of Random.Range excludes its upper bound, so each axis
					// lands on -1 or 0.
					hand.x = UnityEngine.Random.Range(-1,1);
					hand.y = UnityEngine.Random.Range(-1,1);
					switchCount ++;
					moveCount = 0;
				}
				moveCount += SettingsManager.modspeed*Time.deltaTime;
			}
			
            if (black.alpha > 0)
                black.alpha -= 0.01f*SettingsManager.modspeed*Time.deltaTime;
            else
            {
                textbox.update();
                if (switched && hand.alpha <= 0)
                {
                    done = true;
                }
            }
        }
		else
		{
            black.alpha += 0.02f*SettingsManager.modspeed*Time.deltaTime;
            if (black.alpha >= 1)
            {
                RemoveAllChildren();
                RemoveFromContainer();
                RemoveListenForUpdate();
                Outro_skyline outro_skyline = new Outro_skyline();
				SceneManager.switchToNewScene(outro_skyline);
            }
        }
    }
}
