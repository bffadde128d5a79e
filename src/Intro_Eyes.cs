/*
 * Plays an intro cinematic of two captions over a frigate, with eyes fading in behind it, on a
 * star field. It fades in from a full black overlay, waits for key presses to advance, and then
 * fades back to black. After that it removes itself, unloads the cinematic atlas and switches to a
 * new SpaceManager. Update also drives the frame locker, special effects and the star drift.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Intro_Eyes : CRobject
{
	private List<BGStar> stars;
	private CRTextBox textbox;
 	private bool done;
	private bool switched;
	private FSprite black;
	private CRobject frig;
	private CRobject eyes;
	private ship_kaidun_frigate frigactual = new ship_kaidun_frigate();
	public Intro_Eyes()
	{
		// Children are drawn by sortZ: stars at -1, eyes at 4 behind the frigate and text at 5,
		// and the black overlay at 11 on top of everything.
		shouldSortByZ = true;
		SpecialFX fx = new SpecialFX();
		stars = new List<BGStar>();
		float counter = -Futile.screen.halfWidth;
		for(int i = 0;i<Futile.screen.halfWidth/4;i++)
		{
			BGStar ee = new BGStar();
			ee.setupRandomStar();
			while(ee.getSpriteString() == "stars_asteroid")
			{
				ee.setupRandomStar();
			}
			
			stars.Add(ee);
			ee.x = UnityEngine.Random.Range(-Futile.screen.halfWidth,Futile.screen.halfWidth);
			ee.y = UnityEngine.Random.Range(-Futile.screen.halfHeight,Futile.screen.halfHeight);
			AddChild(ee);
			ee.sortZ = 1;
			if(ee.sortZ <= 1)
			{
				ee.MoveToBack();
				ee.sortZ = -1;
			}
		}
		
		textbox= new CRTextBox(5,5,60,5,FLabelAlignment.Center,false);
		textbox.top = Futile.screen.halfHeight -10;
		AddChild(textbox);
		textbox.sortZ = 5;
		textbox.NewMessage("Some forget that space is vast and dangerous.");
		
		frig = new CRobject();
		frig.setSprite("intro_kaidunfrig");
		AddChild(frig);
		frig.sortZ = 5;
		
		eyes = new CRobject();
		eyes.setSprite("intro_eyes");
		eyes.alpha = 0;
		// The eyes sit half a frigate height above its centre.
		eyes.y = frig.y + frig.height/2;
		AddChild(eyes);
		eyes.sortZ = 4;
		
		// Scaled by 2 and starting opaque, this covers the screen while the scene fades in.
		black = new FSprite("Atlases/blackScreen1080");
		AddChild(black);
		black.sortZ = 11;
		black.scale =  2;
		
		ListenForUpdate(this.Update);
	}
	
	public void Update()
	{
		FPSlocker.Update();
		SpecialFX.updater();
		
		if(!done)
		{
			if(!switched)
			{
				// The first key press after the opening caption finishes sets switched, swaps the
				// caption, and starts the eyes fading in at 0.01 per scaled frame.
				if(this.textbox.Completed() && Input.anyKey)
				{
					switched = true;
					textbox.NewMessage("Even now a menance lurks within the darkness.");
				}
			}
			
			if(switched)
			{
				if(eyes.alpha < 1)
				{
					eyes.alpha += 0.01f * SettingsManager.modspeed * Time.deltaTime;
				}
			}
		
			// The text box is not updated while the overlay is still fading out, so captions only
			// advance on a clear screen.
			if(black.alpha > 0)
			{
				black.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
			}
			else
			{
				textbox.update();
		  		if(switched)
		  		{
		  		  // Ending needs the eyes fully visible, which takes about 100 units of modspeed
		  		  // times deltaTime after the switch. This keeps one held key from skipping both
		  		  // captions at once.
		  		  if(eyes.alpha >= 1)
		  		  {
			  		  if(this.textbox.Completed() && Input.anyKey)
			  		  {
			  		  	done = true;
			  		  	return;
			  		  }
		  		  }
				}
			}
			
		}
		else
		{
			// The overlay comes back at twice the fade-out rate. Teardown waits until it is
			// opaque, and the return skips moveStars on a removed scene.
			black.alpha += 0.02f * SettingsManager.modspeed * Time.deltaTime;
			if(black.alpha >= 1)
			{
				RemoveAllChildren();
				RemoveFromContainer();
				RemoveListenForUpdate();
				AtlasLoader.RemoveAnAtlas("cinematic");
				SpaceManager space = new SpaceManager(false);
				SceneManager.switchToNewScene(space);
				return;
			}
		}
		moveStars();
	}
	

	
	private void moveStars()
	{
		// Each star moves by this rate times its multiplayerSpeed and the scaled frame time. A
		// star wholly past the left edge is removed after the loop and replaced just beyond the
		// right edge.
		float speed = 0.01f;
		float moveAmount = speed ;
		
		int starsToCreate = 0;
		List<BGStar> starsTOREMOVE = null;
		float xVal;
		
	 		for(int i = 0;i<stars.Count ;i++)
	 		{
	 			
	 			xVal = speed * stars[i].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime;
				stars[i].x += xVal;
				
	 			if(stars[i].x < -Futile.screen.halfWidth - stars[i].width/2)
				{
					if(starsTOREMOVE == null)
					{
						starsTOREMOVE = new List<BGStar>();
					}
					starsTOREMOVE.Add(stars[i]);
					starsToCreate++;
				}
	          }
		
		
		
		
		if(starsToCreate > 0)
		{
			for(int j = 0;j<starsToCreate;j++)
		   	{
					
		    	BGStar ee = new BGStar();
				ee.setupRandomStar();
				while(ee.getSpriteString() == "stars_asteroid")
				{
					ee.setupRandomStar();
				}
				
				stars.Add(ee);
				ee.sortZ = 1;
				ee.x = UnityEngine.Random.Range(Futile.screen.halfWidth + ee.width*2,Futile.screen.halfWidth + ee.width);
				ee.y = UnityEngine.Random.Range(-Futile.screen.halfHeight,Futile.screen.halfHeight);
				this.AddChild(ee);
				ee.MoveToBack();
		  	}
		}
		
		if(starsTOREMOVE != null)
		{
			foreach(BGStar ee in starsTOREMOVE)
			{			
				ee.RemoveAllChildren();
				ee.RemoveFromContainer();
				stars.Remove(ee);
			}
			starsTOREMOVE.Clear();
		}
		
	}
}
