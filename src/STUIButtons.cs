/*
 * Starmap control strip with an ALL-STOP button and a speed readout. Pressing stop sets
 * pleaseAllStop and clears the course. STUI reads the flag to hold speed at zero and clears it
 * when the map is clicked.
 */
using UnityEngine;

public class STUIButtons : CRobject
{
	private float speed;
	
	private FButton enginesStop;
	
	public bool pleaseAllStop;
	
	public const bool pleaseEngage = true;
	
	private FLabel golab;
	
	public STUIButtons ()
	{
		setSprite("starmap_triggers");
		
		enginesStop = new FButton("starmap_stopbtnUP", "starmap_stopbtnDOWN");
		
		enginesStop.x = -(enginesStop.sprite.width/2) - 2 + (enginesStop.sprite.width/2 + enginesStop.sprite.width/2 + 4);
		
		AddChild(enginesStop);
		
		enginesStop.SignalRelease += HandleStopButtonSignalRelease;
		
		golab = new FLabel("emulogic", "Spd: 0");
		golab.scale = .5f;
		golab.alignment = FLabelAlignment.Left;
		golab.x = -enginesStop.sprite.width + 2;
		
		AddChild(golab);
		
		FLabel test = new FLabel("emulogic", "ALL-STOP");
		
		test.scale = .4f;
		
		enginesStop.AddChild(test);


		
	}
	
	/// <summary>
	/// Reformats only on change, showing spd × 100 truncated to two decimals; for example, .12345
	/// becomes 1234 and then "Spd: 12.34".
	/// </summary>
	public void updateSpeed(float spd)
	{
		if(speed != spd)
		{
			speed = spd;
			spd *= 100;
			spd *= 100;
			spd = Mathf.Floor(spd);
			spd /= 100;
			
			golab.text = "Spd: " + spd;
		}
	}
	
	private void HandleStopButtonSignalRelease (FButton button)
	{
            
			if(!PauseManager.pause)
			{
				CRSoundManager.playSoundEffect("stopall");
				pleaseAllStop = true;
				STUI.clearPath();
			}
		
	}

}
