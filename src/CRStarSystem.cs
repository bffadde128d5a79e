/*
 * Represents a selectable star on the map, built either from an XML node or from explicit
 * arguments. Setup decides whether the system has landing zones or a starport and picks the hover
 * highlight image from that. It then adds the selector, and showOverlay and hideOverlay use both
 * objects, so they must follow one of the setup methods. getSSUIStarSystem copies the data into an
 * SSUIstarsystem for the system screen and hands over its drop zones. Restock items and timestamps
 * are kept as plain strings.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class CRStarSystem : CRinteractable
{
	public int mapLevel = 1;
	bool starport;
	bool land;
	public int startingZones;
	public List<dropZone> dropPoints;
	protected FSprite highlightSprite;
	public string name;
	public int sid;
	public string worldString = "world_dead";
	private string planetImageString;
	private string starportImageString;
	public Selector selector;
	public string race = "human";
	private string shipsString = string.Empty;
	private string itemsToRestock = string.Empty;
	private string timeStampToRestock = string.Empty;
	public bool rando;
	public BGStar bgstar;
	public CRStarSystem()
	{
		instantHoverInfoPop = true;
		sortZ = 4;
	}

	public void addItemToRestock(string str)
	{
		Debug.Log ("adding "+str);
		// Items are stored as one string with '=' before each: adding laser and then =shield
		// yields =laser=shield. An empty argument throws at str[0].
		if(str[0] != '=')
		{
			itemsToRestock += "=" + str;
		}
		else
		{
			itemsToRestock += str;
		}
	}

	public void setRestockTimeStamp(string str)
	{
		timeStampToRestock = str;
	}

	public string getRestockTimestamp()
	{
		return timeStampToRestock;
	}

	public void saveTradeData(List<string> restock)
	{
		return;
	}

	public string getRestockItems()
	{
		return itemsToRestock;
	}

	public SSUIstarsystem getSSUIStarSystem()
	{
		SSUIstarsystem SS = new SSUIstarsystem();
		SS.startingZones = startingZones;
		// The zone count reported is the larger of the configured value and the level recorded for
		// this name; 2 configured and 4 recorded gives 4.
		int lvl = StatsAndModiferManager.getPlanetZoneLevel(name);
		if(lvl > startingZones)
		{
			SS.startingZones = lvl;
		}
		SS.worldString = worldString;
		SS.raceType = race;
		SS.id = sid;
		SS.canLand = this.land;
		SS.hasStarport = starport;
		SS.name = name;
		if(starport)
		{
			SS.parseStringForShips(shipsString);
			SS.starportImage = starportImageString;
		}
		SS.planetImage = planetImageString;
		// Drop zones are detached from their current parent and the same list is handed to the
		// snapshot, so both share these dropZone objects.
		if(dropPoints != null)
		{
			for(int i = 0; i < dropPoints.Count; i++)
			{
				dropPoints[i].RemoveFromContainer();
			}
		}
		SS.dropPoints = dropPoints;
		return SS;
	}

	public void manuallySetupSystem(string theID, string theName, string starColor, string theplanetString, float xx, float yy,
	                                string detailStringg, int startingZonesAmount, List<dropZone> dropzoness, 
	                                string starportImage, string starportRace)
	{
		id = theID;
		name = theName;
		spriteString = "stars_" + starColor;
		planetImageString = theplanetString;
		x = xx;
		y = yy;
		// Every manually set system uses world_blue regardless of the arguments.
		worldString = "world_blue";
		detailString = detailStringg;
		startingZones = startingZonesAmount;
		dropPoints = dropzoness;
		// Any non-null list, even an empty one, marks the system as landable.
		if(dropPoints != null)
		{
			land = true;
		}
		starportImageString = starportImage;
		race = starportRace;
		// Highlight priority here is starport, then zones, then the in-progress planet image, then
		// unknown; setupSystemFromNode checks landing before starport instead.
		if(starportImage != string.Empty)
		{
			starport = true;
			highlightSprite = new FSprite("sm_starport");
			AddChild(highlightSprite);
			highlightSprite.isVisible = false;
			AddChild (highlightSprite);
		}
		else
		if(startingZones > 0)
		{
			highlightSprite = new FSprite("sm_land");
			AddChild(highlightSprite);
			highlightSprite.isVisible = false;
			AddChild (highlightSprite);
		}
		else if(planetImageString == "planet_inprogress")
		{
			highlightSprite = new FSprite("sm_dead");
			AddChild(highlightSprite);
			highlightSprite.isVisible = false;
			AddChild (highlightSprite);
		}
		else
		{
			highlightSprite = new FSprite("sm_unknown");
			AddChild(highlightSprite);
			highlightSprite.isVisible = false;
			AddChild (highlightSprite);
		}
		AddSelector();
	}
	
	public void AddSelector()
	{
		selector = new Selector();
		selector.ShowLeftClick();
		// Placed above the star by its own height plus 4 plus the star's height, so the star
		// sprite must be set before this runs.
		selector.y = selector.height + 4 + this.height;
		AddChild(selector);
		selector.isVisible = false;
	}
	
	public void showOverlay()
	{
		if(!highlightSprite.isVisible)
		{
			highlightSprite.isVisible = true;
		}
		if(!selector.isVisible)
		{
			selector.isVisible = true;
		}
		selector.animate();
	}
	
	public void hideOverlay()
	{
		if(highlightSprite.isVisible)
		{
			highlightSprite.isVisible = false;
			selector.isVisible = false;
		}
	}

	public void setupSystemFromNode(XmlNode node)
	{
		string col = string.Empty;
		// Child elements are matched by name and unknown names are ignored; numeric fields use
		// int.Parse and float.Parse, which throw on malformed text.
		foreach(XmlNode child in node)
		{
			if(child.Name == "id")
			{
				sid = int.Parse(child.InnerText);
			}
			else if(child.Name == "maplevel")
			{
				mapLevel = int.Parse(child.InnerText);
			}
			else if(child.Name == "name")
			{
				name = child.InnerText;
				hoverInfo = child.InnerText;
			}
			else if(child.Name == "starcolor")
			{
				spriteString = "stars_" + child.InnerText;
				col = child.InnerText;
			}
			else if(child.Name == "planetimage")
			{
				planetImageString = child.InnerText;
			}
			else if(child.Name == "x")
			{
				x = float.Parse(child.InnerText);
			}
			else if(child.Name == "y")
			{
				y = float.Parse(child.InnerText);
			}
			else if(child.Name == "details")
			{
				detailString = child.InnerText;
			}
			else if(child.Name == "startingZones")
			{
				startingZones = int.Parse(child.InnerText);
			}
			else if(child.Name == "worldimage")
			{
				worldString = child.InnerText;
			}
			else if(child.Name == "levelData")
			{
				// Each levelData element adds a drop zone even without a level, but only a
				// non-empty levelToLoad makes the system landable.
				dropZone r = new dropZone();
				r.setSprite("dropzone");
				if(dropPoints == null)
				{
					dropPoints = new List<dropZone>();
				}
				dropPoints.Add(r);
				foreach(XmlNode cc in child.ChildNodes)
				{
					if(cc.Name == "levelToLoad")
					{
						if(cc.InnerText != null && cc.InnerText != string.Empty)
						{
							land = true;
							r.levelToGenerate = cc.InnerText;
						}
					}
					else if(cc.Name == "title")
					{
						r.setLabel(cc.InnerText);
					}
					else if(cc.Name == "x")
					{
						r.x = float.Parse(cc.InnerText);
					}
					else if(cc.Name == "y")
					{
						r.y = float.Parse(cc.InnerText);
					}
				}
			}
			else if(child.Name == "starportimage" && child.InnerText != string.Empty)
			{
				starportImageString = child.InnerText;
				starport = true;
			}

		}

		if(land)
		{
			highlightSprite = new FSprite("sm_land");
			AddChild(highlightSprite);
			highlightSprite.isVisible = false;
			AddChild (highlightSprite);
		}
		else if(starport)
		{
			highlightSprite = new FSprite("sm_starport");
			AddChild(highlightSprite);
			highlightSprite.isVisible = false;
			AddChild (highlightSprite);
		}
		else if(planetImageString == "planet_inprogress")
		{
			highlightSprite = new FSprite("sm_dead");
			AddChild(highlightSprite);
			highlightSprite.isVisible = false;
			AddChild (highlightSprite);
		}
		else
		{
			highlightSprite = new FSprite("sm_unknown");
			AddChild(highlightSprite);
			highlightSprite.isVisible = false;
			AddChild (highlightSprite);
		}
		// The background star uses the big variant of the star colour, so blue gives
		// stars_bigblue; without a starcolor element, setSprite is not called on it.
		bgstar = new BGStar();
		if(col != string.Empty)
		{
			bgstar.setSprite("stars_big"+col);
		}
		AddSelector();
	}


}
