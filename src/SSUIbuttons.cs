/*
 * Land button panel for the star system screen. Its release handler turns a selected drop point
 * into a landing by setting SSUI's static landing flags. Its label turns red whenever landing is
 * not allowed.
 */
using UnityEngine;


public class SSUIbuttons : CRobject
{
	private FLabel landlabel;
	
	private FButton landBTN;
	
	private bool canLand;
	
	public bool pleaseRepair;
	
	public SSUIbuttons ()
	{	
		setSprite("planetary_landBTN");
		
		landBTN = new FButton("planetary_landBTNUP", "planetary_landBTNDOWN");
		
		landBTN.x = 0;
		
		landBTN.y = - (landBTN.sprite.height/2);
		
		AddChild(landBTN);
		
		landlabel = new FLabel("emulogic", "LAND");
		landlabel.scale = .5f;

		landlabel.x = 0;
		landlabel.y = landlabel.textRect.height/2 - .5f;
		
		AddChild(landlabel);
		
		landBTN.SignalRelease += HandleLandSignalRelease;

	}

	/// <summary>
	/// Needs an unused left click, landing allowed, no pause and a selected drop point. It then
	/// consumes the click and sets SSUI.landing and SSUI.pleaseLand, which SSUI.update acts on.
	/// </summary>
	void HandleLandSignalRelease (FButton button)
	{
			if(MouseManager.useLeft() && canLand && !PauseManager.pause && SSUI.hasLevelSelected)
			{
				MouseManager.registerLeftUsed();
					if(SSUI.hasLevelSelected)
           			{
						CRSoundManager.playSoundEffect("click");
						SSUI.pleaseLand = true;
						SSUI.landing = true;
						
					}
					else if(!SSUI.hasLevelSelected)
					{
						//alert to pick a level
						var alerts = new System.Collections.Generic.List<string>();
						alerts.Add("Please select a drop zone");
						TextAlertManager.newSSDetailsAlert(alerts);
					}
			}
	}
	
	/// <summary>
	/// The second colour refresh is needed because setButtonsManually recolours the label before
	/// canLand is cleared.
	/// </summary>
	public void resetButtons()
	{
		setButtonsManually (false, false, false, false);
		canLand = false;
		setupButtonColors();
	}
	
	public void setButtons(SSUIstarsystem system)
	{
	        		canLand = system.canLand;
			
			setupButtonColors();
	}
	
	/// <summary>
	/// Does not recolour the label; the next setButtons or setButtonsManually call does.
	/// </summary>
	public void setCanLand()
	{
		canLand = true;
	}
	
	public void setButtonsManually(bool trades, bool hires, bool repairs, bool shipyards)
	{
		setupButtonColors();
	}
	
	private void setupButtonColors()
	{
		if(!canLand)
		{
			landlabel.color = Color.red;
		}
		else
		{
			landlabel.color = Color.white;
		}
	}
}
