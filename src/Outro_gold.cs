/*
 * Fades in a gold picture under a final line of narration, then ends the outro sequence. The
 * picture goes from transparent to opaque while drifting down. A key press is accepted only once
 * it is fully visible and the text is complete. On the closing fade the scene sets an achievement,
 * unloads the cinematic atlas and switches to a new Starfox.
 */
using UnityEngine;

public class Outro_gold : FContainer
{
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	FSprite black;
	private CRobject gold;
	public Outro_gold()
	{
		shouldSortByZ = true;
		textbox = new CRTextBox(5, 5, 60, 5, FLabelAlignment.Center,false);
		textbox.top = Futile.screen.halfHeight - 10;
		AddChild(textbox);
		textbox.sortZ = 5;
		textbox.NewMessage("At least for the right price!");
		
		gold = new CRobject();
        gold.setSprite ("outro_gold");
        gold.sortZ = 5;
		gold.y = 16;
		gold.alpha = 0;
		AddChild(gold);
		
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
			
			if(gold.alpha < 1)
			{
				// With modspeed times deltaTime at 1 per frame, alpha reaches 1 after 100 updates.
				// By then the picture has moved from y 16 to about -4.
				gold.alpha += 0.01f*SettingsManager.modspeed*Time.deltaTime;
				gold.y -= 0.2f*SettingsManager.modspeed*Time.deltaTime;
			}
			
            if (black.alpha > 0)
                black.alpha -= 0.01f*SettingsManager.modspeed*Time.deltaTime;
            else
            {
                textbox.update();
                if (gold.alpha >= 1 && textbox.Completed() && Input.anyKey)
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
				SteamConnector.SetAchievements("achievement_23");
					
                RemoveAllChildren();
                RemoveFromContainer();
                RemoveListenForUpdate();
				
				AtlasLoader.RemoveAnAtlas("cinematic");
				
                SceneManager.switchToNewScene(new Starfox());
				
            }
        }
    }
}
