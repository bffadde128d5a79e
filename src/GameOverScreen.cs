/*
 * Shows the end-of-run screen and returns to a fresh SpaceManager on a click. The constructor
 * picks a skeleton backdrop on a planet, or a galaxy with flickering stars and optional wreckage
 * in space. It sets a closing message, starts the game-over music, and begins fully transparent.
 * Update fades the screen and title in, drifts the debris, and watches the mouse.
 */
using System;
using UnityEngine;

public class GameOverScreen : CRobject
{
	private TextBox text;
	private FLabel topLabel;
  	private CRobject[] debris;
 	private AudioClip clip;
	
	private FSprite s;
	private FSprite b;
	
	public GameOverScreen(bool isDebrs,bool isCrewDead)
	{
		StatsAndModiferManager.ClearPlanetsVisited();
		
		topLabel = new FLabel("emulogic32","MISSION OVER");
		topLabel.scale = 0.5f;
		topLabel.y = Futile.screen.halfHeight - topLabel.textRect.height/2;
		this.AddChild(topLabel);
		
		if(CrewmenManager.onPlanet)
		{
		  setSprite("gameover_skeleton");
		}
		else
		{
		  setSprite("galaxy");
		  
		  s = new FSprite("title_stars1");
 		  this.AddChild(s);
		  s.MoveToBack();
		
		  // Each of the six wreck pieces starts at a quarter-screen point right and below centre.
		  // A few get a small offset scaled by the frame time at construction.
		  if(isDebrs)
		  {						
			  debris = new CRobject[6];
			  for(int i = 0;i<debris.Length;i++)
			  {
				 debris[i]= new CRobject();
				 debris[i].setSprite("destroyedDebris"+(i+1));
				 this.AddChild(debris[i]);
				 debris[i].x = Futile.screen.halfWidth/2;
				 debris[i].y = -Futile.screen.halfHeight/2;
			 
				 if(i == 0)
				 {
					 debris[i].x += 16 * SettingsManager.modspeed * Time.deltaTime;
				 }
				 if(i == 1)
				 {
					 debris[i].x -= 2 * SettingsManager.modspeed * Time.deltaTime;
					 debris[i].y += 4 * SettingsManager.modspeed * Time.deltaTime;
				 }
				 if(i == 2)
				 {
					 debris[i].y -= 8 * SettingsManager.modspeed * Time.deltaTime;
				 }
				 if(i == 4)
				 {
					 debris[i].x += 4 * SettingsManager.modspeed * Time.deltaTime;
					 debris[i].y -= 1 * SettingsManager.modspeed * Time.deltaTime;
				 }
				 
			  }
		  }
		
		
		}
	
		
		
		topLabel.MoveToFront();

		text = new TextBox(3,(int)Mathf.Floor(Futile.screen.width/6),1,0,FLabelAlignment.Left,-Futile.screen.halfHeight + 33);
		AddChild(text.label);
		text.label.x = -Futile.screen.halfWidth + 3;
		
		// In space without debris, no message is queued, so only the title and backdrop show.
		if(!CrewmenManager.onPlanet)
		{
			if(isDebrs)
			{
				text.newMessage("Your fleet has been destroyed. The bodies of your crew compliment the gnarled metal of your ships. Your story, though valiant, will forever be lost to the vastness that is space. Like many that have come before you, you will not be remembered");
			}
		}
		else
		{
			text.newMessage("Your crew now lies in their final resting place on this world. This world is simply a grain of sand within the galaxy. This galaxy a single entity inside the ocean of the Universe. None will know your story.");
		}
		
		this.alpha = 0.0f;

		CRSoundManager.ALLstopMusic();
		CRSoundManager.hardSwapMusic("gameover",false);
		ListenForUpdate(Update);
	}
	
	public void Update()
	{
		// The whole screen reaches full alpha after about 333 units of modspeed times deltaTime.
		// The title takes about 500 because it fades inside the already-fading container.
		if(this.alpha<1)
		{
			this.alpha += 0.003f * SettingsManager.modspeed * Time.deltaTime;
		}
		
		text.update();
		
		if(this.topLabel.alpha < 1)
		{
			this.topLabel.alpha +=  0.002f * SettingsManager.modspeed * Time.deltaTime;
		}
		
		if(s != null)
		{
			// A new random alpha between 0.5 and 1 every update makes the star layer flicker.
			s.alpha = UnityEngine.Random.Range(0.5f,1f);
		}
		
		
		if(this.debris != null)
		{
			for(int i = 0;i<debris.Length;i++)
			{
				 // Later pieces drift faster: a is 0.001 for piece 0 and 0.011 for piece 5, moving
				 // each right and down by that much per scaled frame.
				 float a = 0.001f + i * 0.002f;
				 debris[i].rotation += 0.0003f * SettingsManager.modspeed * Time.deltaTime;
			 	 debris[i].x += a * SettingsManager.modspeed * Time.deltaTime;
				 debris[i].y -= a * SettingsManager.modspeed * Time.deltaTime;
				
			}
		}
		
		
		// Releasing the left button or holding the right one tears the screen down and starts
		// space again.
		if((Input.GetMouseButtonUp(0) || Input.GetMouseButton(1)) )
		{
			RemoveAllChildren();
			RemoveFromContainer();
			RemoveListenForUpdate();

			SpaceManager man = new SpaceManager(false);

          	SceneManager.switchToNewScene(man);

		}
	}
	

}
