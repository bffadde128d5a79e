/*
 * Runs the star system panel: it shows the planet (and star port) images inside a screen frame,
 * lets the player pick a landing site and flies the ship icon down to it. getCurrentStarSystem
 * loads a system and clearSystemData unloads it, while update must run each frame to animate
 * sprites and route clicks. Selection and landing state live in static flags shared with
 * SSUIbuttons. The land button sets landing and pleaseLand, and update then reads landing to move
 * the ship.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class SSUI : FContainer
{
	private SSUIelement screen;
	
	private SSdetails details; 
	
	private SSUIbuttons buttons;
	
	/// <summary>
	/// Per-image vertical drift speeds for systemImages, kept index-aligned with it; update
	/// rebuilds the list whenever the two counts differ.
	/// </summary>
	private List<Vector2> addVect = new List<Vector2>();
	
	/// <summary>
	/// Set by the land button; while true, update moves shipImage toward the selected drop point
	/// instead of handling clicks.
	/// </summary>
	public static bool landing;
	
	/// <summary>
	/// Shared with SSUIbuttons: true while a drop point is selected, which shows the land buttons
	/// and allows landing.
	/// </summary>
	public static bool hasLevelSelected = false;
	
	/// <summary>
	/// Bob velocity for the ship icon; only its y is used, switching between +0.5 and -0.5 units
	/// per second.
	/// </summary>
	private Vector2 start = Vector2.zero;
	
	private FSprite shipImage;
	
	public float width;
	public float height;
	
	private bool hasStarSystemInfo;
	
	Vector2 clickPos = Vector2.zero;
	
	private List<SSUIstarsystem> currentSystem = new List<SSUIstarsystem>();
	
	private List<FSprite> systemImages = new List<FSprite>();
	
	private FLabel loading;
	
	public static bool pleaseLand;
	
	public BackButton b;
	
	private static List<global::Level> outsideLEvels = new List<Level>();
	
	private CRobject staticEffect;
	
	/// <summary>
	/// Sets pleaseLand and makes l the only entry in outsideLEvels.
	/// </summary>
	public static void getOutsideLevel(Level l)
	{
		pleaseLand = true;
		outsideLEvels.Clear();
		outsideLEvels.Add(l);
	}
	
	public SSUI ()
	{
		// Lets the sortZ values set below decide the draw order among children.
		shouldSortByZ = true;
        var bg = new FSprite("planetary_bg");
        width = bg.width;
		height = bg.height;
		bg.sortZ = 0;
		this.AddChild(bg);
		
		// Flourishes are added when half the background is narrower or shorter than the screen;
		// MoveToBack keeps them behind the background.
		if(width / 2 < Futile.screen.width || height / 2 < Futile.screen.height)
		{
			FSprite top = new FSprite("SSUI_flourish_top");
			top.x = -top.width + 108;
			top.y = height / 2;
			AddChild(top);
			top.MoveToBack();
			
			FSprite bottom = new FSprite("SSUI_flourish_bottom");
			bottom.x = -bottom.width + 108;
			bottom.y = -(height / 2);
			AddChild(bottom);
			bottom.MoveToBack();
		}
		
		screen = new SSUIelement();
		screen.setSprite("planetary_screen");
		
		// Pins the screen to the background's top-left corner, 6 units in from the left and 12
		// down from the top.
		screen.x = -(width/2) + screen.width/2 + 6f;
		screen.y = height/2 - screen.height/2 - 12f;
		
		AddChild(screen);
		
		screen.sortZ = 5f;
		
		details = new SSdetails();
		
		details.x = screen.x;
		
		// details sits directly under the screen, and both are centred on screen.x.
		details.y = screen.y - screen.height/2 - details.height/2;
		
		AddChild(details);
		
		details.sortZ = 5f;
		
		buttons = new SSUIbuttons();
		
		buttons.sortZ = 5;
		
		buttons.x = screen.x + screen.width/2 - buttons.width/2 - 20;
		buttons.y = -screen.y - screen.height/2 + buttons.height*2 + 30;
	
		this.AddChild(buttons);
		
		b = new BackButton();
		
		b.y = -(height/2) + b.height/2;
		
		b.y++;
		
		b.x = width/2 + b.width/2;
		
		AddChild(b);
		
		// The back button and land buttons start hidden; update shows the buttons once a drop
		// point is selected.
		b.isVisible = false;
		
		buttons.isVisible = false;
		
		hasLevelSelected = false;
		
		loading = new FLabel ("emulogic", "Loading landing sites...");
		// Starts invisible and only appears while drop points fade in; it sits in the screen's
		// lower-left corner.
		loading.alpha = 0;
		loading.scale = 0.5f;
		loading.alignment = FLabelAlignment.Left;
		screen.AddChild(loading);
		loading.sortZ = 10;
		loading.y = - (screen.height / 2) + 10;
		loading.x = -(screen.width / 2) + 21;
		
		
		// Static overlay drawn just above the screen (sortZ 6.5); getCurrentStarSystem sets it to
		// full alpha and update fades it out.
		staticEffect = new CRobject();
		staticEffect.setSprite("planetary_static");
		AddChild(staticEffect);
		staticEffect.SetPosition(screen.GetPosition());
		staticEffect.sortZ = screen.sortZ + 1.5f;
		
	}
	
	public void addSpriteToSystem(FSprite sprite)
	{
		systemImages.Add(sprite);
	}
	
	/// <summary>
	/// Needs currentSystem to hold a system, and update only calls it when that system allows
	/// landing. A mouse release outside the buttons first clears the selection, and the loop can
	/// then select the drop point under the cursor in the same frame. As a result, clicking another
	/// site switches to it and clicking empty space deselects.
	/// </summary>
	private void checkForLandingSiteClick()
	{
		if(Input.GetMouseButtonUp(0))
		{
			if(!buttons.boundingBox().Contains(GetLocalMousePosition()))
			{
				hasLevelSelected = false;
				currentSystem[0].selectedDropZone = 99;
			}
		}
		
		float prevAlpha = 0;
		for(var c = 0; c < currentSystem[0].dropPoints.Count; c++)
		{
			//waiting a bit before showing these after the screen loads.
			if(c == 0)
			{
				// Forcing .5 lets the first drop point start fading; each later one waits until
				// the one before it reaches .5, so the points appear one after another.
				prevAlpha = .5f;
			}
			
			currentSystem[0].dropPoints[c].update();
			
			if(prevAlpha >= .5f && currentSystem[0].dropPoints[c].alpha < 1)
			{
				// Fades at .02 × modspeed per second; the loading label stays shown while any
				// point is still fading.
				currentSystem[0].dropPoints[c].alpha += .02f * SettingsManager.modspeed * Time.deltaTime;
				
				if(loading.alpha != 1)
				{
					loading.alpha = 1;
				}
			}
			prevAlpha = currentSystem[0].dropPoints[c].alpha;
			if(currentSystem[0].dropPoints[c].alpha > 0)
			{
				if(!buttons.boundingBox().Contains(GetLocalMousePosition()))
				{
					if(currentSystem[0].dropPoints[c] != null && currentSystem[0].dropPoints[c].container != null)
					{
						Vector2 pos = currentSystem[0].dropPoints[c].container.GetLocalMousePosition();
						// The selected point keeps its clicked look and is neither hovered nor
						// unhovered.
						if(currentSystem[0].selectedDropZone != c)
						{
							if(currentSystem[0].dropPoints[c].boundingBox().Contains(pos))
							{
								currentSystem[0].dropPoints[c].Hover();
							}
							else
							{
								currentSystem[0].dropPoints[c].Unhover();
							}
						}
						if(Input.GetMouseButtonUp(0))
						{
							currentSystem[0].dropPoints[c].unclick();
							if(currentSystem[0].dropPoints[c].boundingBox().Contains(pos))
							{
								// Clicking a second point still selects it, because the release
								// check above has already cleared the flag.
								if(!hasLevelSelected)
								{
									currentSystem[0].dropPoints[c].clicked();
									currentSystem[0].selectedDropZone = c;
									hasLevelSelected = true;
									// Requires shipImage, which update creates once a planet image
									// exists.
									clickPos = shipImage.container.GetLocalMousePosition();
								}
							}
								
						}
					}
				}
			}
		}
		
		// After the loop, prevAlpha holds the last drop point's alpha, so the loading label fades
		// out only after every point is fully shown.
		if(prevAlpha >= 1 && loading.alpha > 0)
		{
			loading.alpha -= .05f * SettingsManager.modspeed * Time.deltaTime;
		}
	}
	
	public int getCurrentSystemId()
	{
		return currentSystem[0].id;
	}
	
	public bool alreadyHasPlanetData()
	{
		return hasStarSystemInfo;
	}
	
	/// <summary>
	/// Skips drop point selection: it builds the planet level straight from str, lands ship 0 with
	/// the captain's items and flags the load as manual before switching scenes. A null str does
	/// nothing.
	/// </summary>
	public void ManualLand(string str)
	{
		if(str != null)
		{
			global::PlanetMap lev = MasterItemGenerator.generatePlanetLevelByString(str);
	
			PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0), lev, UIManager.GetInstance().getCaptainsItems());
			PlanetManager.getInstance().manualLoad = true;
			SceneManager.switchToNewScene(PlanetManager.getInstance());	
		}
	}
	
	public void land()
	{
		// Uses the selected drop zone's level string; with no zone selected, nothing happens.
		dropZone world = currentSystem[0].getCurrentSelectedDropZone();
		if(world != null)
		{
			global::PlanetMap lev = MasterItemGenerator.generatePlanetLevelByString(world.levelToGenerate);
		
			PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0), lev, UIManager.GetInstance().getCaptainsItems());
			SceneManager.switchToNewScene(PlanetManager.getInstance());
		}
	}
	
	public void update()
	{
		// Fades the static overlay at .1 × modspeed per second.
		if(staticEffect.alpha > 0)
		{
			staticEffect.alpha -= .1f * SettingsManager.modspeed * Time.deltaTime;
		}
		if(systemImages.Count > 0)
		{
			// Creates the ship icon just above the first planet image, mirrored horizontally, or
			// swaps its frame when the icon name changes; otherwise the icon animates.
			if(shipImage == null || shipImage.element.name != ShipManager.getShipByIndex(0).iconString + "_up")
			{
				if(shipImage == null)
				{
					shipImage = new FSprite(ShipManager.getShipByIndex(0).iconString + "_up");
					shipImage.y = systemImages[0].y + (systemImages[0].height / 2) + 2;
					shipImage.x = screen.width / 2 - 50;
					shipImage.scaleX = -1;
					AddChild(shipImage);
					shipImage.sortZ = screen.sortZ + 1;
					start = new Vector2(0,.5f);
				}
				else{
					shipImage.element = Futile.atlasManager.GetElementWithName(ShipManager.getCurrentlyVisibleShip().iconString + "_up");
				}
			}
			else
			{
				//Random dust puffs for the ship.
				if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 8)
				{
				// A roll of 20 in 0–299 gives a puff on about one frame in 300, and only during
				// early tutorial levels.
				int random = UnityEngine.Random.Range(0,300);
				if(random == 20)
				{
					SpecialFX.generateSmokePuff(shipImage.GetPosition(), 
						new Vector2(shipImage.x, shipImage.y + 2),
						.5f,
						shipImage.container);	
					}
				}	
				// Bobs the ship between roughly ±(planet top + 4), reversing start.y at each
				// bound.
				shipImage.y += start.y * Time.deltaTime;
				
				if(shipImage.y > systemImages[0].y + (systemImages[0].height/2) + 2 + 2)
				{
					start.y = -.5f;
				}
				else if(shipImage.y < -(systemImages[0].y + (systemImages[0].height/2) + 2 + 2))
				{
					start.y = .5f;
				}
				
				// Drifts the ship left at modspeed / 2 per second until it reaches the planet's
				// right edge.
				if(shipImage.x > systemImages[0].x + (systemImages[0].width/2))
				{
					shipImage.x -= (SettingsManager.modspeed / 2 * Time.deltaTime);
				}
			}
			
			bool needNew = false;
			// A count mismatch, from a new system image or a cleared list, rebuilds every drift
			// speed with a random value in [-1, 1].
			if(addVect == null || addVect.Count != systemImages.Count)
			{
				addVect.Clear();
				needNew = true;
			}
			
			for(var i = 0; i < systemImages.Count; i++)
			{
				if(needNew)
				{
					addVect.Add(Vector2.zero);
					var val = addVect[i];
					val.y = UnityEngine.Random.Range(-1f, 1f);
					addVect[i] = val;
				}
			
				systemImages[i].y += addVect[i].y * Time.deltaTime;
				
				// Each image bobs between y = -2 and 2, at 1 unit per second after its first
				// bounce.
				if(systemImages[i].y > 2)
				{
					Vector2 n = new Vector2(0,-1);
					addVect[i] = n;
				}
				else if (systemImages[i].y < -2)
				{
					Vector2 n = new Vector2(0,1);
					addVect[i] = n;
				}
				
			}
		}
		
		if(landing)
		{
			// Converts the selected drop point's position into shipImage's container space so that
			// both positions can be compared.
			Vector2 world = shipImage.container.OtherToLocal(currentSystem[0].dropPoints[currentSystem[0].selectedDropZone].container, currentSystem[0].dropPoints[currentSystem[0].selectedDropZone].GetPosition());
			float x = shipImage.x, y = shipImage.y, finalX = world.x, finalY = world.y;
			float dist = Mathf.Sqrt((finalX - x) * (finalX - x) + (finalY - y) * (finalY - y));
			
			// The normalised direction is scaled to 35 units per second; for example, a target 70
			// units away is reached in about 2 seconds.
			float xDiff = 35 * (finalX - x) / dist;
			float yDiff = 35 * (finalY - y) / dist;

			shipImage.x += xDiff * Time.deltaTime;
			
			shipImage.y += yDiff * Time.deltaTime;
			
			// Within 1 unit, the ship shrinks to .8 scale and landing ends, which returns update
			// to click handling.
			if(Vector2.Distance(shipImage.GetPosition(), world) < 1)
			{
				shipImage.scale = .8f;
				landing = false;	
			}
		}
		else
		{
			// Keeps the land buttons visible exactly while a drop point is selected.
			if(!buttons.isVisible && hasLevelSelected)
			{
				buttons.isVisible = true;
			}
			else if(buttons.isVisible && !hasLevelSelected)
			{
				buttons.isVisible = false;
			}
			List<Ship> ships = ShipManager.getAllShips();
			
			// Clicks and details are handled only while the ship menu is closed and this panel's x
			// is right of the screen's left edge.
			if(!ShipMenu.active() && x > -Futile.screen.halfWidth)
			{
				if(currentSystem != null)
				{
					if(currentSystem.Count > 0)
					{
						if(currentSystem[0].canLand)
						{
								checkForLandingSiteClick();
						}
					}
				}
				details.update();
				 
		
			}
		}
	}
	
	/// <summary>
	/// Queues the scan messages for the details box and the system name, with " Star Port" appended
	/// when the system has one. The landing instruction is added when the system allows landing or
	/// has a star port.
	/// </summary>
	public void updateAlertToNewSystem(SSUIstarsystem system)
	{
		List<string> l = new List<string>();
		
		bool can = false;
		string s = "Commencing planetary scan..........";
		l.Add(s);
		
		if(system.canLand)
		{
			string s2 = "Planetary scan reveals a breathable atmosphere captain!";
			l.Add(s2);
			can = true;
		}
		
		string name = system.name;
		
		if(system.hasStarport)
		{
			name += " Star Port";
			string s3 = "Downloading satellite data............";
			string s4 = "Star Port has cleared us for docking!";
			l.Add(s3);
			l.Add(s4);
			can = true;
		}
		
		TextAlertManager.newSSNameAlert(name);
		
		string s5 = "Planetary Scan Complete.";
		l.Add(s5);
		
		if(can)
		{
			l.Add(" ");
			l.Add("Select a landing site, and then press 'land'");
		}
		
		TextAlertManager.newSSDetailsAlert(l);
	}
	
	/// <summary>
	/// Loads the system only when none is loaded, so clearSystemData must run first to switch
	/// systems. The alert messages are queued again either way.
	/// </summary>
	public void getCurrentStarSystem(SSUIstarsystem system)
	{
		if(!hasStarSystemInfo)
		{
			// Dropping the ship icon makes update recreate it above the new planet.
			if(shipImage != null)
			{
				shipImage.RemoveFromContainer();
				shipImage = null;
			}
			addVect.Clear();
			StarmapManager.currentPlanet = system.name;
			
			//static
			staticEffect.alpha = 1f;
			CRSoundManager.playSoundEffect("atsystem");
			
			currentSystem.Add(system);
			
			// The planet image is always systemImages[0]; a star port image, when present, becomes
			// systemImages[1].
			systemImages.Add(new FSprite(system.planetImage));
			
			screen.AddChild(systemImages[0]);
			
			hasStarSystemInfo = true;
			
			if(system.dropPoints != null)
			{
				if(system.dropPoints.Count > 0)
				{
					// Only the first startingZones drop points are shown, capped at the list's
					// size. Each starts transparent so that checkForLandingSiteClick fades it in.
					for(var i = 0; i < system.startingZones; i++)
					{
						if(i < system.dropPoints.Count)
						{
							screen.AddChild(system.dropPoints[i]);
							system.dropPoints[i].alpha = 0;
						}
					}
				}
			}
			
			if(system.canLand)
			{
				buttons.setCanLand();
			}
			
			if(currentSystem[0].hasStarport)
			{
				systemImages.Add(new FSprite(currentSystem[0].starportImage));
				screen.AddChild(systemImages[1]);
				buttons.setButtons(currentSystem[0]);
			}
			else
			{
				buttons.setButtonsManually(false, false, false, false);
			}
		}
		updateAlertToNewSystem(currentSystem[0]);
	}
	
	/// <summary>
	/// Undoes getCurrentStarSystem; with no system loaded, only the selection flag, alerts and
	/// buttons are reset.
	/// </summary>
	public void clearSystemData()
	{
		hasLevelSelected = false;
		if(hasStarSystemInfo)
		{
			if(currentSystem[0].dropPoints != null)
			{
				foreach(dropZone z in currentSystem[0].dropPoints)
				{
					z.unclick();
					z.RemoveFromContainer();
				}
			}
			
			StarmapManager.currentPlanet = string.Empty;
			
			foreach(FSprite s in systemImages)
			{
				s.RemoveFromContainer();
			}
			systemImages.Clear();
			currentSystem.Clear();
			hasStarSystemInfo = false;	
		}
		List<string> l = new List<string>();
		// A single empty line replaces whatever the details box was showing.
		l.Add(string.Empty);
		TextAlertManager.newSSDetailsAlert(l);
		TextAlertManager.newSSNameAlert(string.Empty);		
		buttons.resetButtons();
	}
}
