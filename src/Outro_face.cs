/*
 * Animates a face that idles for two full loops and then plays a falling death animation, before
 * moving on to Outro_Hand. IdleAnimate and DeadAnimate share frameIndex and frameCount, so the
 * death sequence continues from the index the idle loop ended on. The scene finishes by itself
 * once the last death frame is reached and the text box reports completion; no key press is
 * needed.
 */
using UnityEngine;

public class Outro_face : FContainer
{
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	FSprite black;
	private CRobject face;
	
	 int runFrames = 7;
     FAtlasElement[] idleFrames;
	 bool idleDone;
    
	 int deadNumFrames = 16;
     FAtlasElement[] deadFrames;
	
    int frameIndex;
    float frameCount;
	int counter;
	
	public Outro_face()
	{
		shouldSortByZ = true;
		textbox = new CRTextBox(5, 5, 60, 5, FLabelAlignment.Center,false);
		textbox.top = Futile.screen.halfHeight - 10;
		AddChild(textbox);
		textbox.sortZ = 5;
		
		face = new CRobject();
        face.setSprite ("outro_general_idle1");
        AddChild(face);
        face.sortZ = 5;
		
		 idleFrames = new FAtlasElement[runFrames];
       for (int i = 0; i < idleFrames.Length; i++)
       {
         idleFrames[i] = Futile.atlasManager.GetElementWithName("outro_general_idle" + (i + 1));
       }
		 deadFrames = new FAtlasElement[deadNumFrames];
       for (int i = 0; i < deadFrames.Length; i++)
       {
         deadFrames[i] = Futile.atlasManager.GetElementWithName("outro_general_dead" + (i + 1));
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
       		 
				// idleDone is true only on the step that wraps from the last idle frame back to
				// the first, and counter counts those wraps. With 7 frames at 6 units each,
				// counter reaches 2 after 84 units.
				if(frameIndex + 1 >= runFrames)
				{
					idleDone = true;
					counter++;
				}
				else
				{
					idleDone = false;
				}
				frameIndex = (frameIndex + 1) % runFrames;
					face.setElement(idleFrames[frameIndex]);
					frameCount = 0;
       		 }
        	frameCount += SettingsManager.modspeed*Time.deltaTime;
	}
	public void DeadAnimate()
	{
	    if (frameCount >= 6)
       		 {
				if(frameIndex + 1 < deadNumFrames)
				{
					frameIndex = (frameIndex + 1) % deadNumFrames;
					face.setElement(deadFrames[frameIndex]);
				}
				// The face drops by 1 on every step, even after the last dead frame is held, and
				// DeadAnimate also keeps running during the closing fade.
				face.y -= 1;
					frameCount = 0;
       		 }
        	frameCount += SettingsManager.modspeed*Time.deltaTime;
	}

    public void Update()
	{
		FPSlocker.Update();
        SpecialFX.updater();
		
        if (!done)
		{
			if(!switched && counter > 1)
			{
				switched = true;
			}
			if(switched)
			{
				// The switch waits for idleDone, so the death sequence starts only when the idle
				// loop is back on its first frame.
				if(!idleDone)
				{
					IdleAnimate();
				}
				else
				{
					DeadAnimate();
				}
			}
			else
			{
				IdleAnimate();
			}
            if (black.alpha > 0)
                black.alpha -= 0.01f*SettingsManager.modspeed*Time.deltaTime;
            else
            {
                textbox.update();
                if (switched && frameIndex + 1 >= deadNumFrames && textbox.Completed())
                {
                    done = true;
                }
            }
        }
		else
		{
            black.alpha += 0.02f*SettingsManager.modspeed*Time.deltaTime;
			DeadAnimate();
            if (black.alpha >= 1)
            {
                RemoveAllChildren();
                RemoveFromContainer();
                RemoveListenForUpdate();
                Outro_Hand outro_hand = new Outro_Hand();
				SceneManager.switchToNewScene(outro_hand);
            }
        }
    }
}
