/*
 * Shows a ship taking off over this object's own background sprite, with an explosion at launch,
 * before moving on to Outro_orbit. The constructor starts the end-campaign music. IdleAnimate
 * first fades the ship in, then steps through twelve takeoff frames, and finally lowers the ship's
 * base alpha. The scene ends by itself once that base alpha reaches 0.
 */
using UnityEngine;

public class Outro_skyline : CRobject
{
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	FSprite black;
	
	private CRobject ship;
	
	private int runFrames = 12;
	FAtlasElement[] idleFrames;
	private int frameIndex;
  	private float frameCount;
	
	private float speed;

	public Outro_skyline()
	{
		shouldSortByZ = true;
		CRSoundManager.hardSwapMusic("end campaign",false);
		textbox = new CRTextBox(5, 5, 60, 5, FLabelAlignment.Center,false);
		textbox.top = Futile.screen.halfHeight - 10;
        AddChild(textbox);
		textbox.sortZ = 5;
		
		setSprite("zoobg");
		
		ship = new CRobject();
		ship.alpha = 0;
        ship.setSprite("outro_takeoff1");
        AddChild(ship);
		
		ship.x = -(Futile.screen.halfWidth/2);
		// The ship begins transparent, a quarter screen width left of center and half its height
		// below the bottom edge.
		ship.y = -Futile.screen.halfHeight - ship.height/2;
        ship.sortZ = 5;
		
		
		idleFrames = new FAtlasElement[runFrames];
       for (int i = 0; i < runFrames; i++)
       {
         idleFrames[i] = Futile.atlasManager.GetElementWithName("outro_takeoff" + (i + 1));
       }
		
		black = new FSprite ("Atlases/blackScreen1080");
        AddChild(black);
        black.sortZ = 11;
        black.scale = 2f;
		
		ListenForUpdate(Update);
	}
	
	public void IdleAnimate()
	{
	    // frameCount is never reset here, so once it passes 6 with the ship opaque, each call
	    // advances one frame. After the last frame, each call lowers the base alpha by 0.2 per
	    // time unit.
	    if (ship.alpha >= 1 && frameCount >= 6)
       		 {
       		 
				if(frameIndex + 1 >= runFrames)
				{
					ship.setBaseAlpha(ship.getBaseAlpha()-0.2f*SettingsManager.modspeed*Time.deltaTime);
				}
				else
				{
					frameIndex = (frameIndex + 1) % runFrames;
					ship.setElement (idleFrames[frameIndex]);
				}

       		 }
			else
			{
				// An explosion is spawned only while alpha is still 0, at the ship's x and 16
				// units above the screen bottom. The alpha increase right after it stops further
				// spawns.
				if(ship.alpha <= 0)
				{
					FXObject objectInUse;
					objectInUse = new FXObject();
					objectInUse.CallTactExplodeNuke();
					objectInUse.SetPosition(ship.GetPosition());
					objectInUse.y = -Futile.screen.halfHeight + 16;
					AddChild(objectInUse);
					SpecialFX.runSpecialEffect(objectInUse);
				}
					ship.alpha += 0.01f*SettingsManager.modspeed*Time.deltaTime;
			}
        	frameCount += SettingsManager.modspeed*Time.deltaTime;
	}

    public void Update()
	{
		FPSlocker.Update();
        SpecialFX.updater();
		
        if (!done)
		{
            if (!switched && textbox.Completed() && Input.anyKey)
            {
                switched = true;
            }
			IdleAnimate();
			
			// speed starts at 0 and grows by 0.03 per time unit, so the ship's climb accelerates.
			ship.y += speed*SettingsManager.modspeed*Time.deltaTime;
			speed += 0.03f*SettingsManager.modspeed*Time.deltaTime;

            if (black.alpha > 0)
                black.alpha -= 0.005f*SettingsManager.modspeed*Time.deltaTime;
            else
            {
                textbox.update();
				if(ship.getBaseAlpha() <= 0)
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
                Outro_orbit outro_orbit = new Outro_orbit();
				SceneManager.switchToNewScene(outro_orbit);
            }
        }
    }
}
