/*
 * Opens a row of six doors to reveal a group picture behind a wall, then moves on to Outro_Aisle.
 * The first message waits for a key press once complete. That press loads a second message and
 * starts the doors sliding apart while it types. Another key press after the second message
 * completes starts the closing fade.
 */
using UnityEngine;

public class Outro_door : FContainer
{
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	FSprite black;
	private CRobject wall;
	/// <summary>
	/// Indices 0 to 2 slide toward positive x and indices 3 to 5 toward negative x in Update.
	/// </summary>
	private CRobject[] door;
	private CRobject group;
	public Outro_door()
	{
		shouldSortByZ = true;
		textbox = new CRTextBox(5, 5, 60, 5, FLabelAlignment.Center,false);
		textbox.top = Futile.screen.halfHeight - 10;
		AddChild(textbox);
		textbox.sortZ = 5;
		textbox.NewMessage("As for those who fought against the Interstellaria, and the insane people behind it...");
		
		wall = new CRobject();
        wall.setSprite ("outro_wall");
        AddChild(wall);
        // The wall sits at sortZ 6 and the group at 4, so the doors at 5 to 5.2 lie between them.
        wall.sortZ = 6;
		
		group = new CRobject();
        group.setSprite ("outro_races");
        AddChild(group);
        group.sortZ = 4;
		group.y = 3;
		group.x = 16;
		
		door = new CRobject[6];
		
		CRobject d0 = new CRobject();
        d0.setSprite ("outro_door");
        d0.sortZ = 5;
		// d0 is shifted right by half its width. d1 and d2 follow one door width apart to its
		// right, and d3 to d5 one width apart to its left, giving an evenly spaced row.
		d0.x += d0.width/2;
        AddChild(d0);
        door[0] = d0;
		d0.y = 10;
		
		CRobject d1 = new CRobject();
        d1.setSprite ("outro_door");
        // The sortZ values 5, 5.1 and 5.2 repeat on each side, fixing the draw order of the doors
        // among themselves.
        d1.sortZ = 5.1f;
        AddChild(d1);
		d1.x = d0.x + d0.width;
		door[1] = d1;
		d1.y = 10;
		
		CRobject d2 = new CRobject();
        d2.setSprite ("outro_door");
        d2.sortZ = 5.2f;
        AddChild(d2);
		d2.x = d1.x + d0.width;
		door[2] = d2;
        d2.y = 10;
		
		CRobject d3 = new CRobject();
        d3.setSprite ("outro_door");
        d3.sortZ = 5;
		d3.x = d0.x - d0.width;
        AddChild(d3);
		door[3] = d3;
		d3.y = 10;
		
		CRobject d4 = new CRobject();
        d4.setSprite ("outro_door");
        d4.sortZ = 5.1f;
        AddChild(d4);
		d4.x = d3.x - d3.width;
		door[4] = d4;
        d4.y = 10;
		
		CRobject d5 = new CRobject();
        d5.setSprite ("outro_door");
        d5.sortZ = 5.2f;
        AddChild(d5);
		d5.x = d4.x - d4.width;
		door[5] = d5;
        d5.y = 10;
		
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
                switched = true;
				textbox.NewMessage("We find a coalition of heroes.");
            }
			if(switched)
			{
				for(int i = 0; i < 3; i++)
				{
					// Each door moves 0.5 per time unit until it passes 171 on its side, then
					// stays where it is.
					if(door[i].x < 171)
						door[i].x += 0.5f*SettingsManager.modspeed*Time.deltaTime;
				}
					for(int j = 3; j < 6; j++)
					{
						if(door[j].x > -171)
							door[j].x -= 0.5f*SettingsManager.modspeed*Time.deltaTime;
					}
			} 

            if (black.alpha > 0)
                black.alpha -= 0.01f*SettingsManager.modspeed*Time.deltaTime;
            else
            {
                textbox.update();
                if (switched && textbox.Completed() && Input.anyKey)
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
                Outro_Aisle outro_Aisle = new Outro_Aisle();
				SceneManager.switchToNewScene(outro_Aisle);
            }
        }
    }
}
