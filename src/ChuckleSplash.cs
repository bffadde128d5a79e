/*
 * Shows a splash with an animated giggling sprite on a block, then hands over to CRsplash. The
 * constructor queues a batch of atlases and registers update, which pumps AtlasLoader every frame
 * and builds nothing until every atlas reports loaded. It then builds the sprites once and sets
 * loaded. After that, update drives animate and fades the whole container out when a key is
 * pressed or the animation timer runs out.
 */
using UnityEngine;

public class ChuckleSplash : FContainer
{
	private FAtlasElement[] frames;
	private float frameCount;
	private int frameIndex;
	/// <summary>
	/// Counts animation steps down from 28, one per step in animate, so the fade starts by itself
	/// after 29 steps.
	/// </summary>
	private int timer = 28;
	private CRobject block;
	private FSprite name;
	private FSprite sprite;
	private bool pleasexit;
	/// <summary>
	/// Counts plain updates, not scaled time: animate starts only after 10 updates past loading.
	/// </summary>
	private int startTimer = 10;
	private bool loaded;
	
	public ChuckleSplash()
	{
		AtlasLoader.LoadAnAtlas("Atlases/", "titlegfx");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_portraits");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_suna");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_starsplanets");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_human");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_kursha");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_kaidun");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_anoa");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_npc");
		AtlasLoader.LoadAnAtlas("Atlases/", "ui_space");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_stationsitems");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_starships");
		ListenForUpdate(update);
	}
	
	public void update()
	{
		AtlasLoader.Update();
		
		if(loaded)
		{
			CRSoundManager.getInstance().update();
			if(Input.anyKey || timer < 0)
			{
				pleasexit = true;
			}
			
			if(pleasexit)
			{
				this.alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
			}
			
			if(this.alpha <= 0f)
			{
				this.RemoveListenForUpdate();
				RemoveAllChildren();
				
				CRsplash splash = new CRsplash();
			  SceneManager.switchToNewScene(splash);
			}
			
			if(startTimer > 0)
			{
				this.startTimer--;
				if(startTimer <= 0)
				{
					sprite.isVisible = true;
				}
			}
			else
			{
		  		this.animate();
			}
		}
		else
		{
			if(AtlasLoader.LoadedAllAtlases)
			{
				// A resolution change sets one of these flags. The splash is skipped, the flag is
				// cleared first, and the game goes straight to space or the title screen.
				if(Options.SetResRestart)
				{
 					Options.SetResRestart = false;
					SpaceManager spacy = new SpaceManager(false);
 					SceneManager.switchToNewScene(spacy);
					return;
				}
				else if(Options.SetResMainMenu)
				{
					Options.SetResMainMenu = false;
					SceneManager.switchToNewScene(new TitleScreen());
					return;
				}
				

			    CRSoundManager.playMusics("title",false);
				block = new CRobject();
				block.setSprite("solrotro_block");
				AddChild(block);
				
				sprite = new FSprite("solrotro_giggle1");
				sprite.scale = 0.25f;
				block.AddChild(sprite);
				sprite.y = block.height/2 - sprite.height/4 - 16;
				sprite.x -= 3;
							
				name = new FSprite("solrotro_name");
				name.alpha = 0f;
				block.AddChild(name);
				name.y = -block.height/2 + name.height/2+3;
				
				// Slots 0 to 13 hold giggle1 to giggle14, and slots 14 and 15 repeat giggle14 so
				// the last pose holds.
				frames = new FAtlasElement[16];
				for(int i = 0; i < 16; i++)
				{
					if(i < 14)
					{
						int a = i + 1;
						frames[i] = Futile.atlasManager.GetElementWithName("solrotro_giggle"+a);
					}
					else
					{
						frames[i] = Futile.atlasManager.GetElementWithName("solrotro_giggle"+14);
					}
				}
				
				loaded = true;
			}
		}
		
	}

	
	public void animate()
	{
		// frameCount gathers modspeed times deltaTime, and a step fires once it reaches 6.
		// frameIndex is raised before use, so the first step shows slot 1. The laugh plays on step
		// 3, and the name gains 0.1 alpha each step from 11, so it reaches full alpha by step 20.
		if(this.frameCount >= 6)
		{
			timer--;
			frameIndex++;
			frameCount = 0;
			
			if(frameIndex == 3)
			{
				CRSoundManager.playSoundEffectMOD("fish_laugh",0f);

			}
			
			if(frameIndex > 10)
			{
				name.alpha += 0.1f;
			}
			// Past slot 15 the sprite is left showing giggle14.
			if(frameIndex < 16)
			{
				sprite.element = frames[frameIndex];
				sprite.Redraw(false,false);
			}
		}
		
		frameCount += SettingsManager.modspeed * Time.deltaTime;
		
	}
}
