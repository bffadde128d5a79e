/*
 * Plays the intro panel about the Interstellaria device, fading from an invention image to an ad
 * as the caption changes. It opens from a black overlay and advances on key presses. It then fades
 * back to black and hands over to Intro_Tradeco. The flags done and switched split Update into
 * three phases: first caption, second caption, and closing fade.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class Intro_Interstellaria : CRobject
{
	private List<BGStar> stars;
	private CRTextBox textbox;
 	private bool done;
	private bool switched;
	private FSprite black;
	private CRobject interstellaria;
	private CRobject ad;
	
	public Intro_Interstellaria()
	{
		// Children are drawn by sortZ, so the ad at 6 covers the device image at 5 and the overlay
		// at 11 covers both.
		shouldSortByZ = true;
		stars = new List<BGStar>();
		float counter = -Futile.screen.halfWidth;
		for(int i = 0;i<0;i++)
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
		textbox.NewMessage("A new invention from the Human Colonies is slowly pulling the galaxy from despair. Their Interstellaria device calculates the paths within subspace instantly, making travel between stars trivial.");
		
		
		interstellaria = new CRobject();
		interstellaria.setSprite("intro_interstellaria");
		AddChild(interstellaria);
		interstellaria.sortZ = 5;
		
		// The ad starts invisible, five units right and two up from the device image it replaces.
		ad = new CRobject();
		ad.setSprite("intro_ad");
		AddChild(ad);
		ad.alpha = 0;
		ad.sortZ = 6;
		ad.x += 5;
		ad.y += 2;
		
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
				// The first key press after the opening caption completes sets switched and queues
				// the second caption.
				if(this.textbox.Completed() && Input.anyKey)
				{
					switched = true;
					textbox.NewMessage("The destitute grandchilden of the great war were now amassing fortunes overnight.");
				}
			}
			
			// After the switch, the ad fades in and the device image fades out, both at 0.1 per
			// scaled frame: about 10 units of modspeed times deltaTime for a full cross-fade.
			if(switched)
			{
				if(ad.alpha < 1)
				{
					ad.alpha += 0.1f * SettingsManager.modspeed * Time.deltaTime;
				}
				if(interstellaria.alpha > 0)
				{
					interstellaria.alpha -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
				}
			}
		
			// The caption text box only updates once the overlay has fully faded. The fade takes
			// about 100 scaled units at 0.01.
			if(black.alpha > 0)
			{
				black.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
			}
			else
			{
				textbox.update();
		  		if(switched)
		  		{
		  		  // Ending needs the ad fully shown, the second caption complete and a key
		  		  // pressed.
		  		  if(ad.alpha >= 1)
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
			// The overlay fades back in at 0.02. Once it is opaque the scene tears itself down and
			// starts Intro_Tradeco, returning before moveStars runs.
			black.alpha += 0.02f * SettingsManager.modspeed * Time.deltaTime;
			if(black.alpha >= 1)
			{
				RemoveAllChildren();
				RemoveFromContainer();
				RemoveListenForUpdate();
				
				Intro_Tradeco tutorial = new Intro_Tradeco();
				SceneManager.switchToNewScene(tutorial);
				return;
			}
		}
		moveStars();
	}
	

	
	private void moveStars()
	{
		// A negative rate moves stars left. Each step is this rate times the star's
		// multiplayerSpeed and the scaled frame time.
		float speed = -0.0002f;
		float moveAmount = speed ;
		
		int starsToCreate = 0;
		List<BGStar> starsTOREMOVE = null;
		float xVal;
		
	 		for(int i = 0;i<stars.Count ;i++)
	 		{
	 			
	 			xVal = speed * stars[i].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime;
				stars[i].x += xVal;
				
	 			// Stars wholly past the left edge are collected, not removed, inside the loop,
	 			// because removing them would shift the indices being iterated.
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
			// One fresh non-asteroid star is made per removed star. It is placed between one and
			// two star widths past the right edge at a random height and sent to the back.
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
		
		// Removal runs only after the new stars are added, so the star count is unchanged after
		// each call.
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
