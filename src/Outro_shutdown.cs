/*
 * Shows two messages about the aftermath, fading in a picture with the second, then moves on to
 * Outro_door. A key press after the first message completes loads the second message and creates
 * the picture. The scene ends on a key press once the second message is complete and the picture
 * is fully opaque.
 */
using UnityEngine;

public class Outro_shutdown : CRobject
{
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	FSprite black;
	private CRobject sad;
	public Outro_shutdown()
	{
		shouldSortByZ = true;
		textbox = new CRTextBox(5, 5, 60, 5, FLabelAlignment.Center,false);
		textbox.top = Futile.screen.halfHeight - 10;
        AddChild(textbox);
		textbox.sortZ = 5;
		textbox.NewMessage("The extent of the atrocity is still unknown. Sakari contained hundreds of thousands of humans. The number of ships taken over the last year is unknown. Families are devastated as the names of the taken are slowly uncovered.");
		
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
			if (!switched && textbox.Completed() && Input.anyKey)
			{
                textbox.NewMessage("All Interstellaria facilities have been shut down. The captured humans are unrecoverable. Needless to say we're closing the page on a dark chapter of Human history.");
				// The picture starts transparent at y -16 and sortZ 0.5, under the text box at 5.
				sad = new CRobject();
				sad.setSprite("outro_shutdown");
				sad.alpha = 0;
				sad.y = -16;
				AddChild(sad);
				sad.sortZ = 0.5f;
                switched = true;
            }
			
			if(sad != null)
			{
				// At 0.005 per time unit the fade-in takes 200 units, raising the picture by 10 to
				// y -6.
				if(sad.alpha < 1)
				{
					sad.alpha += 0.005f*SettingsManager.modspeed*Time.deltaTime;
					sad.y += 0.05f*SettingsManager.modspeed*Time.deltaTime;
				}
				
			}

            if (black.alpha > 0)
                black.alpha -= 0.01f*SettingsManager.modspeed*Time.deltaTime;
            else
            {
                textbox.update();
                // sad is read only once switched is true, and it is created in the same step that
                // sets switched.
                if (switched && sad.alpha >= 1 && textbox.Completed() && Input.anyKey)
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
                Outro_door outro_door = new Outro_door();
				SceneManager.switchToNewScene(outro_door);
            }
        }
    }
}
