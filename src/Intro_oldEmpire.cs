/*
 * Plays a backstory scene over a starfield drifting left. A black overlay fades out, then random
 * explosions burst on the planet while the textbox shows its first line. A completed line plus any
 * key brings a second line and attaches the animated beam to the ship. Another completed line plus
 * a key sets done, the overlay fades back in, and the scene is torn down and replaced by
 * Intro_Liberated.
 */
using System;
using System.Collections.Generic;

public class Intro_oldEmpire : CRobject {

	List<BGStar> stars;
	CRTextBox textbox;
	bool done = false;
	bool switched = false;
	CRobject planet;
	CRobject kurshaship;
	FSprite black;
	CRobject beam;
	/// <summary>
	/// Starts at -1 so the first step in animate shows frames[0]; reaching 5 removes the beam.
	/// </summary>
	int frameIndex = -1;
	FAtlasElement[] frames;
	float frameCount = 0;
	//a scene meant to tell the backstory

	public Intro_oldEmpire () : base()
	{
		shouldSortByZ = true;
		stars = new List<BGStar>();
		// One star per four units of half-width, so a half-width of 480 gives 120 stars; asteroid
		// sprites are rerolled until another star type comes up.
		for (int i = 0; i < Futile.screen.halfWidth/4; i++)
		{
			BGStar p = new BGStar();
			p.setupRandomStar();
			while(p.getSpriteString() == "stars_asteroid")
			{
				p.setupRandomStar();
			}
			stars.Add(p);
			p.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
			p.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
			this.AddChild(p);
			p.sortZ = 1;
			// The check always passes after the assignment above, so every initial star goes to
			// the back with sortZ -1, below the planet (4) and the ship and textbox (5).
			if(p.sortZ <= 1)
			{
				p.MoveToBack();
				p.sortZ = -1;
			}
		}

		textbox = new CRTextBox(5,5,60,5, FLabelAlignment.Center, false);
		textbox.top = Futile.screen.halfHeight - 10;
		AddChild(textbox);
		textbox.sortZ = 5;
		textbox.NewMessage("The kursha Empire was quickly conquering the fledgling sentients of the galaxy. Humans had no chance against them.");
		
		planet = new CRobject();
		planet.setSprite("intro_world");
		planet.y = -Futile.screen.halfHeight + planet.height/2;
		AddChild(planet);
		planet.sortZ = 4;

		kurshaship = new CRobject();
		kurshaship.setSprite("intro_kurshaship");
		AddChild(kurshaship);
		kurshaship.sortZ = 5;
		kurshaship.y = planet.y + planet.height/2 + 16;

		// Not added until the second line, so until then its container is null and Update skips
		// animate.
		beam = new CRobject();
		beam.setSprite("intro_beam1");
		beam.x += beam.width/2;
		beam.y -= beam.height/2;

		frames = new FAtlasElement[4];

		frames[0] = Futile.atlasManager.GetElementWithName("intro_beam1");
		frames[1] = Futile.atlasManager.GetElementWithName("intro_beam2");
		frames[2] = Futile.atlasManager.GetElementWithName("intro_beam3");
		frames[3] = Futile.atlasManager.GetElementWithName("intro_beam1");




		black = new FSprite("Atlases/blackScreen1080");
		AddChild(black);
		black.sortZ = 11;
		black.scale = 2;
		ListenForUpdate(Update);
	}

	public void animate()
	{

		if(frameCount >= 5)
		{
			frameIndex ++;
			if(frameIndex < 4)
			{
				beam.setElement(frames[frameIndex]);
		
			}
			frameCount = 0;
		}

		// Index 4 changes no frame, so frames[3] holds for one extra step before the beam is
		// removed at 5.
		if(frameIndex >= 5)
		{
			beam.RemoveFromContainer();
		}
		frameCount += SettingsManager.modspeed * UnityEngine.Time.deltaTime;

	}

	public void Update()
	{
		FPSlocker.Update();
		SpecialFX.updater();
		if(!done)
		{

			if(beam.container != null)
			{
				animate();
			}
			kurshaship.x -= SettingsManager.modspeed * UnityEngine.Time.deltaTime * .01f;
			kurshaship.y -= SettingsManager.modspeed * UnityEngine.Time.deltaTime * .01f;
			// Explosions and text wait until the overlay is fully clear; at a modspeed*deltaTime
			// of 1 it loses 0.02 per frame, taking about 50 frames.
			if(black.alpha > 0)
			{
				black.alpha -= SettingsManager.modspeed * UnityEngine.Time.deltaTime * .02f;
			}
			else
			{
				// The integer Range excludes 225, so each of the five effects below has a 1 in 225
				// chance per frame, placed at a random point inside the planet with a small inset.
				int rand = UnityEngine.Random.Range(0, 225);
				if(rand == 50)
				{
					FXObject y = new FXObject();
					y.CallTactExplodeMedium();
					y.x = UnityEngine.Random.Range(-planet.width/2+8, planet.width/2-8);
					y.y = UnityEngine.Random.Range(-planet.height/2+5, planet.height/2-8);
					planet.AddChild(y);
					SpecialFX.runSpecialEffect(y);
					
				}
				if(rand == 75)
				{
					FXObject y = new FXObject();
					y.CallTactExplodeSmall();
					y.x = UnityEngine.Random.Range(-planet.width/2+8, planet.width/2-8);
					y.y = UnityEngine.Random.Range(-planet.height/2+5, planet.height/2-8);
					planet.AddChild(y);
					SpecialFX.runSpecialEffect(y);
					
				}
				if(rand == 100)
				{
					FXObject y = new FXObject();
					y.CallTactExplodeBig();
					y.x = UnityEngine.Random.Range(-planet.width/2+8, planet.width/2-8);
					y.y = UnityEngine.Random.Range(-planet.height/2+5, planet.height/2-8);
					planet.AddChild(y);
					SpecialFX.runSpecialEffect(y);
					
				}
				if(rand == 125)
				{
					FXObject y = new FXObject();
					y.CallTactExplodeNuke();
					y.x = UnityEngine.Random.Range(-planet.width/2+8, planet.width/2-8);
					y.y = UnityEngine.Random.Range(-planet.height/2+5, planet.height/2-8);
					planet.AddChild(y);
					SpecialFX.runSpecialEffect(y);
					
				}
				if(rand == 150)
				{

					FXObject y = new FXObject();
					y.callRedHitGFX();
					y.x = UnityEngine.Random.Range(-planet.width/2+8, planet.width/2-8);
					y.y = UnityEngine.Random.Range(-planet.height/2+5, planet.height/2-8);
					planet.AddChild(y);
					SpecialFX.runSpecialEffect(y);
				}
				textbox.update();

				// Through the switched flag, the first completed line plus a key shows the second
				// line and starts the beam; the next completed line plus a key ends the scene.
				if(switched == false && textbox.Completed() && UnityEngine.Input.anyKey)
				{
					switched = true;
					textbox.NewMessage("This Empire ruled through force, slavery, and an iron will.");
					kurshaship.AddChild(beam);
					beam.x += 13;
					beam.y += 16;
				}
				else if(switched && textbox.Completed() && UnityEngine.Input.anyKey)
				{
					done = true;
				}
			}

		}
		else
		{
			black.alpha += SettingsManager.modspeed * UnityEngine.Time.deltaTime * .02f;
			if(black.alpha >= 1)
			{		
				// Teardown happens before the switch, and the return skips moveStars on the
				// removed scene.
				RemoveAllChildren();
				RemoveFromContainer();
				RemoveListenForUpdate();
				Intro_Liberated scene = new Intro_Liberated();
				SceneManager.switchToNewScene(scene);
				return;
			}
		}
		moveStars();
	}

	void moveStars()
	{
		float speed = -.0001f;
		float effectiveSpeed = speed;
		int resetCount = 0;
		List<BGStar> resets = null;
		for(int i = 0; i < stars.Count; i++)
		{
			stars[i].x += effectiveSpeed * stars[i].multiplayerSpeed * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
			
			// A star is recycled once it is fully past the left edge, half its width beyond
			// -halfWidth.
			if(stars[i].x < -Futile.screen.halfWidth - stars[i].width/2)
			{
				if(resets == null)
				{
					resets = new List<BGStar>();
				}
				resets.Add(stars[i]);
				resetCount++;
			}
		}
		if(resetCount > 0)
		{
			// Spawns one replacement per recycled star beyond the right edge, between one and two
			// star widths out, keeping the star count constant.
			for(int i = 0; i < resetCount; i++)
			{
				BGStar p = new BGStar();
				p.setupRandomStar();
				while(p.getSpriteString() == "stars_asteroid")
				{
					p.setupRandomStar();
				}
				
				stars.Add(p);
				p.sortZ = 1;
				p.x = UnityEngine.Random.Range(Futile.screen.halfWidth + p.width*2, Futile.screen.halfWidth + p.width);
				p.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
				this.AddChild(p);
				p.MoveToBack();
			}
		}
		// Removal waits until here so the stars list is not changed while the loop above indexes
		// it.
		if(resets != null)
		{
			foreach(BGStar star in resets)
			{
				star.RemoveAllChildren();
				star.RemoveFromContainer();
				stars.Remove(star);
			}
			resets.Clear();
		}
	}
}
