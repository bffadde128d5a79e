/*
 * Shows a planet against drifting stars, plays the planet's animation once, then launches a ship
 * that flies off to the upper left, before moving on to Outro_TV. After the overlay fades, a
 * countdown delays the planet animation. Reaching its last frame sets switched and creates the
 * ship, after which the planet and moon drift right. The scene ends when the ship leaves the
 * screen or, once switched, on a key press after the text completes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Outro_orbit : FContainer
{
	private List<BGStar> stars;
	
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	FSprite black;
	
	private CRobject ship;
	private int shiprunFrames = 3;
	FAtlasElement[] shipFrames;
	int shipframeIndex;
    int shipframeCount;
	private FSprite sun;
	private FSprite moon;
	
	private int runFrames = 5;
	FAtlasElement[] idleFrames;
	private int frameIndex;
  	private float frameCount;
	
	private float speed;
	private CRobject planet;
	private float counter = 3f;
	
	public Outro_orbit()
	{
		shouldSortByZ = true;
		
		stars = new List<BGStar>();
		
		// One star is made for every 6 units of screen width, and any roll that gives the asteroid
		// sprite is redrawn.
		for(int i = 0; i < Futile.screen.width/6f; i++)
		{
			BGStar star = new BGStar();
			star.setupRandomStar();
			while(star.getSpriteString() == "stars_asteroid")
			star.setupRandomStar();

			stars.Add(star);
			
			star.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
			star.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
			
			AddChild(star);
			star.sortZ = 1;
        	// This test always passes after the assignment above, so every initial star is moved
        	// to the back with sortZ -1.
        	if (star.sortZ <= 1)
            {
                star.MoveToBack();
             	star.sortZ = -1;
            }
			
		}
		
		planet = new CRobject();
        planet.setSprite ("outro_zoo1");
		
		idleFrames = new FAtlasElement[runFrames];
       for (int i = 0; i < runFrames; i++)
       {
         idleFrames[i] = Futile.atlasManager.GetElementWithName("outro_zoo" + (i + 1));
       }
		
    	shipFrames = new FAtlasElement[shiprunFrames];
       for (int i = 0; i < shiprunFrames; i++)
       {
         shipFrames[i] = Futile.atlasManager.GetElementWithName("outro_leaveship" + (i + 1));
       }
		
        AddChild(planet);
        planet.sortZ = 5;
		
		textbox = new CRTextBox(5, 5, 60, 5, FLabelAlignment.Center,false);
		textbox.top = Futile.screen.halfHeight - 10;
		AddChild(textbox);
		textbox.sortZ = 5;
		
		moon = new FSprite ("outro_moon");
        AddChild(moon);
        moon.sortZ = 6;
		// The moon is placed one planet width right of the planet, and half a planet height plus
		// 10 above it.
		moon.x = planet.x + planet.width;
		moon.y = planet.y + planet.height/2 + 10;
		
		sun = new FSprite ("outro_sun");
		sun.y = Futile.screen.halfHeight/2;
		sun.x = -(Futile.screen.halfWidth/2);
        AddChild(sun);
        sun.sortZ = 4;
		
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
       		 
				// On the last of the five frames the index is not wrapped. Instead, switched is
				// set and the ship is created at the planet's upper left, at sortZ 4 under the
				// planet's 5. IdleAnimate runs only while switched is false, so this happens once.
				if(frameIndex + 1 >= runFrames)
				{
					switched = true;
					ship = new CRobject();
					ship.setSprite ("outro_leaveship1");
															
					ship.x = planet.x-planet.width/2 +3;
					ship.y = planet.y+planet.height/2 -3;
					ship.sortZ = 4;
					AddChild(ship);
					
				}
				else
				{
					frameIndex = (frameIndex + 1) % runFrames;
					planet.setElement (idleFrames[frameIndex]);
				}

					frameCount = 0;
       		 }
        	frameCount += SettingsManager.modspeed*Time.deltaTime;
	}
	
	public void ShipAnimate()
	{
		// shipframeCount counts updates, not time, so the ship frame advances every sixth update
		// and then holds on the third frame.
		if(shipframeCount % 6 == 0)
		{
			if(shipframeIndex + 1 < shiprunFrames)
			{
				shipframeIndex = (shipframeIndex + 1) % shiprunFrames;
				ship.setElement (shipFrames[shipframeIndex]);
			}
		}
		shipframeCount++;
	}
	
	
    public void Update()
	{
		FPSlocker.Update();
        SpecialFX.updater();
        sun.alpha = 1-UnityEngine.Random.Range(0.001f, 0.01f);
		
        if (!done)
		{
			if(ship != null)
			{
				ShipAnimate();
			ship.x -= speed*SettingsManager.modspeed*Time.deltaTime;
			ship.y += speed*SettingsManager.modspeed*Time.deltaTime;
			speed += 1;
			// The ship is removed and the scene marked done only once it is both above the screen
			// height and left of minus the screen width.
			if(ship.y > Futile.screen.height && ship.x < -Futile.screen.width)
			{
				ship.RemoveAllChildren();
				ship.RemoveFromContainer();
				ship = null;
				done = true;
			}
			
			}
			
            if (black.alpha > 0)
                black.alpha -= 0.01f*SettingsManager.modspeed*Time.deltaTime;
            else
            {
                textbox.update();
				if(!switched)
				{
					// counter starts at 3 and drops 0.1 per time unit, so the planet animation
					// waits about 30 units after the overlay is gone.
					if(black.alpha <= 0 && counter > 0)
					{
						counter -= 0.1f*SettingsManager.modspeed*Time.deltaTime;
					}
					else if(black.alpha <= 0 && counter <= 0)
					{
						IdleAnimate();
					}
				}
                if (switched && textbox.Completed() && Input.anyKey)
                {
                    done = true;
                }
            }
			
        }
		else
		{
            // This closing fade is slower than the opening one: at 0.006 per unit it needs about
            // 167 units to reach 1.
            black.alpha += 0.006f*SettingsManager.modspeed*Time.deltaTime;
			
            if (black.alpha >= 1)
            {
				
                RemoveAllChildren();
                RemoveFromContainer();
                RemoveListenForUpdate();
                Outro_TV outro_TV = new Outro_TV();
				SceneManager.switchToNewScene(outro_TV);
            }
        }
		// This drift runs outside the done check, so the planet and moon keep moving during the
		// closing fade.
		if(switched)
		{
			planet.x += 0.1f*SettingsManager.modspeed*Time.deltaTime;
			moon.x += 0.09f*SettingsManager.modspeed*Time.deltaTime;
		}
		
        moveStars();
    }
	/// <summary>
	/// Moves each star left by a tiny step scaled by its own speed factor. Stars more than half
	/// their width past the left edge are collected, and the same number of new stars is added
	/// beyond the right edge.
	/// </summary>
	private void moveStars()
    {
        float dividor = -0.0002f;
        float moveSpeed = dividor;
        int amountMade = 0;
        List<BGStar> increase = null;
        for(int i = 0; i < stars.Count; i++)
        {
            stars[i].x += moveSpeed * stars[i].multiplayerSpeed*SettingsManager.modspeed*Time.deltaTime;

            if (stars[i].x < -Futile.screen.halfWidth-stars[i].width/2f)
            {
                if (increase == null)
                    increase = new List<BGStar>();
                increase.Add(stars[i]);
                amountMade++;
            }          
        }

        if(amountMade > 0)
        {
         for(int j = 0; j < amountMade; j++)
         {
            BGStar newStar = new BGStar();
            newStar.setupRandomStar();
            while(newStar.getSpriteString() == "stars_asteroid")
                newStar.setupRandomStar();
            stars.Add(newStar);
            newStar.sortZ = 1;
            newStar.x = UnityEngine.Random.Range(Futile.screen.halfWidth+ newStar.width * 2,  Futile.screen.halfWidth + newStar.width);
            newStar.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);

            AddChild(newStar);
            newStar.MoveToBack();
         }
        }

        // Removal waits until after the loop, because removing from stars while indexing it would
        // skip elements.
        if(increase != null)
        {
            foreach(BGStar star in increase)
            {
                star.RemoveAllChildren();
                star.RemoveFromContainer();
                stars.Remove(star);
            }
            increase.Clear();
        }
    }
}
