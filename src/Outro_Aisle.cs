/*
 * Shows the aisle picture with one line of narration. A full-screen black sprite fades out, then
 * the text box types its message, and a key press once the text is complete fades the black back
 * in. When the black is opaque, the scene detaches its children, itself and its update listener,
 * then hands over to a new Outro_gold.
 */
using UnityEngine;

public class Outro_Aisle : FContainer
{
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	FSprite black;
	private CRobject aisle;
	public Outro_Aisle()
	{
		shouldSortByZ = true;
		textbox = new CRTextBox(5, 5, 60, 5, FLabelAlignment.Center,false);
		textbox.top = Futile.screen.halfHeight - 10;
		AddChild(textbox);
		textbox.sortZ = 5;
		textbox.NewMessage("Never before have so few done so much for the galaxy. Perhaps a sign that sentients will fight to overcome evil...");
		
		aisle = new CRobject();
        aisle.setSprite ("outro_aisle");
        AddChild(aisle);
        aisle.sortZ = 5;
		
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
            // With modspeed times deltaTime at 1 per frame, the overlay needs 100 updates to
            // clear, and the text box is not advanced until then.
            if (black.alpha > 0)
                black.alpha -= 0.01f*SettingsManager.modspeed*Time.deltaTime;
            else
            {
                textbox.update();
                if (textbox.Completed() && Input.anyKey)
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
                Outro_gold outro_skyline = new Outro_gold();
				SceneManager.switchToNewScene(outro_skyline);
            }
        }
    }
}
