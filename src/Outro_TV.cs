/*
 * Shows a flickering TV news report spread over four messages, before moving on to Outro_shutdown.
 * switchCount counts the messages shown after the first. Each key press after a completed message
 * loads the next one, and the press at count 3 starts the closing fade. The TV loops its six
 * frames only while text is still being typed and the black overlay is gone; otherwise it rests on
 * the first frame.
 */
using UnityEngine;

public class Outro_TV : FContainer
{
	private CRTextBox textbox;
	private bool done;
	private int switchCount;
	FSprite black;
	private CRobject tv;
	private int runFrames = 6;
	
	FAtlasElement[] idleFrames;
	private int frameIndex;
  	private float frameCount;
	public Outro_TV()
	{
		shouldSortByZ = true;
		textbox = new CRTextBox(5, 5, 60, 5, FLabelAlignment.Center,false);
		textbox.top = Futile.screen.halfHeight - 10;
		AddChild(textbox);
		textbox.sortZ = 5;
		textbox.NewMessage("Tonight: an end to the greatest attrocity of our time? You wont believe who was behind the abduction of Humans - to be used as raw material! ... (click to continue)");
		
		tv = new CRobject();
        tv.setSprite ("outro_tv1");
        AddChild(tv);
        tv.sortZ = 5;
		// The TV is raised by a quarter of its height, and the text box is then re-anchored 8
		// units below the TV's lower edge, replacing the top set earlier.
		tv.y += tv.height/4;
		textbox.top = tv.y - tv.height/2 -8;
		
		idleFrames = new FAtlasElement[runFrames];
       for (int i = 0; i < runFrames; i++)
       {
         idleFrames[i] = Futile.atlasManager.GetElementWithName("outro_tv" + (i + 1));
       }
		
		black = new FSprite ("Atlases/blackScreen1080");
        AddChild(black);
        black.sortZ = 11;
        black.scale = 2f;
		
		ListenForUpdate(Update);
	}
	
	public void IdleAnimate()
	{
	    if (frameCount >= 6)
       		 {
					// Every 6 time units the frame advances and wraps, so with six frames index 5
					// goes back to 0.
					frameIndex = (frameIndex + 1) % runFrames;
					tv.setElement(idleFrames[frameIndex]);
					frameCount = 0;
       		 }
        	frameCount += SettingsManager.modspeed*Time.deltaTime;
	}
    public void Update()
	{
		FPSlocker.Update();
        SpecialFX.updater();
		
		if(!textbox.Completed() && black.alpha <= 0)
		{
			IdleAnimate();
		}
		else
		{
			tv.setElement(idleFrames[0]);
		}
		
        if (!done)
		{
			
			// These message checks sit before the overlay test, so they are evaluated even while
			// the black sprite is still fading.
			if(switchCount == 0 && textbox.Completed() && Input.anyKey)
			{
				switchCount++;
				textbox.NewMessage("The trade co, lead by a single brave captain, performed a precision operation to find and eliminate the man in charge of the Interstellaria device. The UHC grand general!");
			}
			
			if(switchCount == 1 && textbox.Completed() && Input.anyKey)
			{
			switchCount++;
			textbox.NewMessage("Riots fill the UHC streets. Many call to overthrow the government. Even more simply ask 'why.'");
			}
			
			if(switchCount == 2 && textbox.Completed() && Input.anyKey)
			{
			switchCount++;
			textbox.NewMessage("Trade co. does not come away from this mission unscathed. It now faces legal repercussions filed by several UHC officials for involving itself in military matters. For now many are overjoyed to know the nightmare is over.");
			}
            if (black.alpha > 0)
                black.alpha -= 0.01f*SettingsManager.modspeed*Time.deltaTime;
            else
            {
                textbox.update();
                // Only after the last message, at switchCount 3, is complete does a key press end
                // the scene.
                if (switchCount == 3 && textbox.Completed() && Input.anyKey)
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
                Outro_shutdown outro_shutdown = new Outro_shutdown();
				SceneManager.switchToNewScene(outro_shutdown);
            }
        }
    }
}
