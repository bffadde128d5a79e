/*
 * A context-menu option. One setAs method configures it: each builds an FButton from up and down
 * sprite names, adds a hidden CRinteractable holding hover text, sets one isX flag, copies the
 * button sprite's size into width and height, and subscribes HandleSignalRelease to the button's
 * release. Releasing the button, or the G, H or R key in Update for options that enabled one, goes
 * through HandleSignalRelease. That method sets use only while the parent container is visible.
 */
using UnityEngine;

// button that is used with in the context menu to activate certain options with in the SE
public class SELoption : FContainer
{
	/// <summary>
	/// Set to true by HandleSignalRelease and never reset in this class, so whoever reads it must
	/// clear it.
	/// </summary>
	public bool use;
	public CRinteractable hoverSprite;
	
	public bool isPowerup;
	public bool isPowerDown;
	public bool isDemolish;
	public bool isGuard;
	public bool isGather;
	public bool isReturn;
	public bool isBoard;
	public bool isDisembark;
	
	public float height;
	public float width;
	/// <summary>
	/// Only setAsGather, setAsGuard and setAsReturn set one of these, enabling the H, G and R keys
	/// respectively in Update.
	/// </summary>
	public bool usesHButton;
	public bool usesDbutton;
	public bool usesRButton;
	public bool usesGButton;
	
	
	/// <summary>
	/// Null until a setAs method runs, so setColor, Update's key path and HandleSignalRelease all
	/// need one of those first.
	/// </summary>
	private FButton button;
	public void setColor( Color c )
	{ 
		button.SetColors( c, c );
	}
	
	public void setAsPowerUp()
	{
		button = new FButton("options_stations_powerUP","options_stations_powerDOWN");
		AddChild(button);
		
		hoverSprite = new CRinteractable();
		hoverSprite.hoverInfo = "power up (R)";
		hoverSprite.setSprite("options_stations_powerUP");
		hoverSprite.isVisible = false;
		AddChild(hoverSprite);
		
		isPowerup = true;
		
		// The context menu can use these to lay out options; they stay zero if no setAs method
		// ran.
		width = button.sprite.width;
		height = button.sprite.height;
		
		button.SignalRelease += HandleSignalRelease;
	}
	
	/// <summary>
	/// Unlike setAsPowerUp, this adds hoverSprite before the button, so the two children are in the
	/// opposite order in the container.
	/// </summary>
	public void setAsReturn()
	{
		button = new FButton("rtsBTNUP","rtsBTNDOWN");
		
		hoverSprite = new CRinteractable();
		hoverSprite.hoverInfo = "return to ship (R)";
		hoverSprite.setSprite("rtsBTNUP");
		hoverSprite.isVisible = false;
		AddChild(hoverSprite);
		
		AddChild(button);
		
		isReturn = true;
		
		width = button.sprite.width;
		height = button.sprite.height;
		
		button.SignalRelease += HandleSignalRelease;
		usesRButton = true;
	}
	
	public void setAsPowerDown()
	{
		button = new FButton("options_stations_depowerUP","options_stations_depowerDOWN");
		AddChild(button);
		
		hoverSprite = new CRinteractable();
		hoverSprite.hoverInfo = "power up";
		hoverSprite.setSprite("options_stations_depowerUP");
		hoverSprite.isVisible = false;
		AddChild(hoverSprite);
		
		isPowerDown = true;
		
		width = button.sprite.width;
		height = button.sprite.height;
		
		button.SignalRelease += HandleSignalRelease;
	}
	
	public void setAsBoard()
	{
		button = new FButton("boardBTNUP","boardBTNDOWN");
		AddChild(button);
		
		hoverSprite = new CRinteractable();
		hoverSprite.hoverInfo = "Board Ship";
		hoverSprite.setSprite("options_stations_depowerUP");
		hoverSprite.isVisible = false;
		AddChild(hoverSprite);
		
		isBoard = true;
		
		width = button.sprite.width;
		height = button.sprite.height;
		
		button.SignalRelease += HandleSignalRelease;
	}
	
	public void setAsDisembark()
	{
		button = new FButton("boardBTNUP","boardBTNDOWN");
		AddChild(button);
		
		hoverSprite = new CRinteractable();
		hoverSprite.hoverInfo = "Board Ship";
		hoverSprite.setSprite("options_stations_depowerUP");
		hoverSprite.isVisible = false;
		AddChild(hoverSprite);
		
		isDisembark = true;
		
		width = button.sprite.width;
		height = button.sprite.height;
		
		button.SignalRelease += HandleSignalRelease;
	}
	
	public void setAsDemolish()
	{
		button = new FButton("options_stations_demolishUP","options_stations_demolishDOWN");
		AddChild(button);
		
		isDemolish = true;
		
		hoverSprite = new CRinteractable();
		hoverSprite.hoverInfo = "demolish";
		hoverSprite.setSprite("options_stations_demolishUP");
		hoverSprite.isVisible = false;
		AddChild(hoverSprite);
		
		width = button.sprite.width;
		height = button.sprite.height;
		
		button.SignalRelease += HandleSignalRelease;
	}
	
	
	public void setAsGather()
	{
		button = new FButton("gatherBTNUP","gatherBTNDOWN");
		
		hoverSprite = new CRinteractable();
		hoverSprite.hoverInfo = "Harvest resources (H)";
		hoverSprite.setSprite("gatherBTNUP");
		hoverSprite.isVisible = false;
		AddChild(hoverSprite);
		
		AddChild(button);
		
		isGather = true;
		
		width = button.sprite.width;
		height = button.sprite.height;
		
		button.SignalRelease += HandleSignalRelease;
		usesHButton = true;
	}
	
	public void setAsGuard()
	{
		button = new FButton("guardBTNUP","guardBTNDOWN");
		
		hoverSprite = new CRinteractable();
		hoverSprite.hoverInfo = "Guard (G)";
		hoverSprite.setSprite("guardBTNUP");
		hoverSprite.isVisible = false;
		AddChild(hoverSprite);
		
		AddChild(button);
		
		isGuard = true;
		
		width = button.sprite.width;
		height = button.sprite.height;
		
		button.SignalRelease += HandleSignalRelease;
		usesGButton = true;
	}
	
	/// <summary>
	/// The else-if chain makes at most one call per Update even if several keys are released in the
	/// same frame, though each option has only one key flag set.
	/// </summary>
	public void Update()
	{
		if(usesGButton && Input.GetKeyUp(KeyCode.G))
		{
			HandleSignalRelease(button);
		}
		else if(usesHButton && Input.GetKeyUp(KeyCode.H))
		{
			HandleSignalRelease(button);
		}else if(usesRButton && Input.GetKeyUp(KeyCode.R))
		{
			HandleSignalRelease(button);
		}
	}
	
	private void HandleSignalRelease(FButton button)
	{
		// container is the parent; with none or a hidden one, clicks and key presses are ignored
		// and use stays false.
		if(container != null && container.isVisible)
		{
			use = true;
			MouseManager.registerLeftUsed();
			CrewmenManager.avoidDeclick = true;
			// Undoes any tint applied through setColor, so a used option returns to white.
			if(button.sprite.color != Color.white)
			{
				button.SetColors(Color.white,Color.white);
			}
		}
	}
}
