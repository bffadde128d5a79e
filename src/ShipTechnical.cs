/*
 * Builds a half-scale schematic of a Ship for rearranging its stations. The constructor copies the
 * hull silhouette, background and obstacle tiles, stations, fires, leaks and guns, and maps each
 * ship position p to p/2 minus half the ship's adjusted position. Update keeps the fire and leak
 * markers and the station damage overlays in step with the ship. Station moves follow an order:
 * CheckForEntryGrab sets grabbedEntry and lastSpot, alignStationToTilesandCheckintersect snaps the
 * dragged entry and flags overlaps, then InstallStation commits it to the ship or SnapBackEntry
 * returns it to lastSpot, and ClearEntry releases the grab and undims stations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


//utility shipup display


public class ShipTechnical : FContainer
{

    /// <summary>
    /// Has the ship background grid's dimensions and holds a cell for every background tile,
    /// including those hidden under doors and elevators, so AlignStation can still match against
    /// them.
    /// </summary>
    CRobject [,] tiles;
    public int shipIndex;

	public string id;
	public float width;
	public float height;
	/// <summary>
	/// Half of the ship's adjusted position, subtracted from every halved ship coordinate; a tile
	/// at ship x 100 with adjusted x 80 lands at 100/2 - 40 = 10.
	/// </summary>
	public float adjustedPositionX;
	public float adjustedPositionY;
	public List<StationEntry> stations;
	public List<CRobject> obstacles;
	public List<CRobject> background;
    public CRobject center;
    StationEntry grabbedEntry;

    /// <summary>
    /// Local position of the grabbed entry when it was picked up; SnapBackEntry uses it and then
    /// resets it to zero.
    /// </summary>
    public Vector2 lastSpot;

    public bool showOutline = false;

    int fireorleakcounter = 0;

    Ship originalShip;

    /// <summary>
    /// One marker per ship fire and leak; Update rebuilds the list when the counts differ.
    /// </summary>
    public List<FireOrLeakEntry> firesOrLeaks;

    public CRInventoryItem[] guns;

    List<FSprite> outline;

    public bool reset = false;
    
    public ShipTechnical (Ship ship)
	{
        originalShip = ship;
        firesOrLeaks = new List<FireOrLeakEntry>();
        this.outline = new List<FSprite>();
        this.alpha = 0;
        // Six slots filled from the ship's guns at the end of the constructor; empty gun slots
        // stay null.
        guns = new CRInventoryItem[6];
		stations = new List<StationEntry>();
		obstacles = new List<CRobject>();
		background = new List<CRobject>();

		adjustedPositionX = ship.GetAdjustedPosition().x/2;
		adjustedPositionY = ship.GetAdjustedPosition().y/2;

		id = ship.id;

        this.shipIndex = ShipManager.getShipsIndex(ship);

        FSprite tcbl = new FSprite(ship.getSpriteString());
        FSprite tcbr = new FSprite(ship.getSpriteString());
        FSprite tctl = new FSprite(ship.getSpriteString());
        FSprite tctr = new FSprite(ship.getSpriteString());

        outline.Add(tcbl);
        outline.Add(tcbr);
        outline.Add(tctl);
        outline.Add(tctr);
		center = new CRobject();
		center.setSprite(ship.getSpriteString());

		// Read before center is scaled to 0.5 and then halved, so width and height match the
		// half-scale drawing.
		width = center.width/2;
		height = center.height/2;

		center.setShader(FShader.SolidColored);
		center.setColor(HexToColor(DBblack()));

        tcbl.shader = FShader.SolidColored;
        tcbl.color = HexToColor(DBwhite());
        tcbr.shader = FShader.SolidColored;
        tcbr.color = HexToColor(DBwhite());
        tctl.shader = FShader.SolidColored;
        tctl.color = HexToColor(DBwhite());
        tctr.shader = FShader.SolidColored;
        tctr.color = HexToColor(DBwhite());
        
		// The four white copies shift one unit up, down, left and right and are added before the
		// black silhouette, which covers them except for a one-unit border; ShowOutline and
		// HideOutline recolour only these copies.
		tcbl.y++;
		tcbr.y--;
		tctl.x--;
		tctr.x++;

		tcbl.scale = 0.5f;
		tcbr.scale = 0.5f;
		tctl.scale = 0.5f;
		tctr.scale = 0.5f;

		center.scale = 0.5f;

		     this.AddChild(tcbl);
	        this.AddChild(tcbr);
	        this.AddChild(tctl);
	        this.AddChild(tctr);
		this.AddChild(center);
        /// just making a background outline in black
        /// then going over it with a hollow rectangle
        /// the hollow rectangle isn't symmetric for some odd reason, so its 4 separate corners


        tiles = new CRobject[ship.background.tempTiles.GetLength(0), ship.background.tempTiles.GetLength(1)];

        float offset = tiles.GetLength(1) * 4;

		for (int y = 0; y < tiles.GetLength(1); y ++)
		{
			for (int x = 0; x <  tiles.GetLength(0); x ++)
			{
                
				// Every background tile gets a cell in tiles, but one lying inside a door's or
				// elevator's bounds is neither drawn nor added to background, so
				// alignStationToTilesandCheckintersect cannot snap onto it.
				if(ship.background.getTile(x, y) != null)
				{
                    bool noTile = false;
                    if(ship.getDoors() != null)
                    {
                        foreach (ShipDoor k in ship.getDoors())
                        {
                            if (k.boundingBox().Contains(ship.background.getTile(x, y).GetPosition()))
                            {
                                noTile = true;
                            }
                        }
                    }
                    if(ship.getElevators() != null)
                    {
                        foreach(ShipElevator e in ship.getElevators())
                        {
                            if(e.boundingBox().Contains(ship.background.getTile(x, y).GetPosition()))
                            {
                                noTile = true;
                            }
                        }
                    }
                    

					tiles[x, y] = new CRobject();
					tiles[x, y].setSprite("8x8hollowwhite");
					tiles[x, y].setColor(HexToColor(DBdarkgrey()));
					Vector2 pos = new Vector2(-adjustedPositionX + ship.background.getTile(x, y).x/2, -adjustedPositionY + ship.background.getTile(x, y).y/2);
					tiles[x, y].SetPosition(pos);

                    if (!noTile)
                    {
                        background.Add(tiles[x, y]);
    					this.AddChild(tiles[x, y]);
                    }

				}
				

			}
		}

        // The obstacle grid is read over the background grid's index range.
        for (int y = 0; y < tiles.GetLength(1); y++)
        {
            for (int x = 0; x < tiles.GetLength(0); x++)
            {

                if (ship.obstacles.getTile(x, y) != null)
                {
                    CRobject king = new CRobject();
                    king.setSprite("8x8hollowwhite");
                    king.setColor(HexToColor(DBwhite()));
                    Vector2 pos = new Vector2(-adjustedPositionX + ship.obstacles.getTile(x, y).x / 2, -adjustedPositionY + ship.obstacles.getTile(x, y).y / 2);
                    king.SetPosition(pos);

                    obstacles.Add(king);
                    this.AddChild(king);
                }


            }
        }

		// Each entry keeps a link to its ship station, which the grab, damage and overlap checks
		// read.
		foreach (Stations station in ship.getAllStations())
		{
			StationEntry entry = new StationEntry(MasterItemGenerator.GenerateInventoryItemByString(station.inventoryItemString));
			entry.x = -adjustedPositionX + station.x/2;
			entry.y = -adjustedPositionY + station.y/2;
			this.AddChild(entry);
			stations.Add(entry);
            entry.currentStation = station;
		}

        LayoutFiresOrLeaks(ship);
        // Reads ship.getGuns() at indices 0 to 5, so it must return at least six slots.
        for (int i = 0; i < guns.Length; i ++)
        {
            ShipGun gun = ship.getGuns()[i];

            if (gun != null)
            {
                CRInventoryItem giitem = MasterItemGenerator.GenerateInventoryItemByString(gun.inventoryString);

                guns[i] = giitem;
            }
        }
	}

    /// <summary>
    /// Needs a grabbed entry; puts it back into this container at lastSpot at full opacity.
    /// </summary>
    public void SnapBackEntry()
    {
        grabbedEntry.alpha = 1;
        grabbedEntry.RemoveFromContainer();
        this.AddChild(grabbedEntry);
        grabbedEntry.x = lastSpot.x;
        grabbedEntry.y = lastSpot.y;
        lastSpot = Vector2.zero;
    }

    /// <summary>
    /// Leak markers are built with (false, true) and fire markers with (true, false); leaks are
    /// read through getLeaks, while fires are checked through the fires field before getFires is
    /// called.
    /// </summary>
    public void LayoutFiresOrLeaks(Ship ship)
    {
        if (ship.getLeaks() != null)
        {
            foreach (HullLeak leak in ship.getLeaks())
            {
                FireOrLeakEntry fire = new FireOrLeakEntry(leak, false, true);

                fire.x = -adjustedPositionX + leak.x / 2;
                fire.y = -adjustedPositionY + leak.y / 2;

                this.AddChild(fire);

                firesOrLeaks.Add(fire);
            }
        }

        if (ship.fires != null)
        {
            foreach (ShipFire fire in ship.getFires())
            {
                FireOrLeakEntry fire2 = new FireOrLeakEntry(fire, true, false);

                fire2.x = -adjustedPositionX + fire.x / 2;
                fire2.y = -adjustedPositionY + fire.y / 2;

                this.AddChild(fire2);

                firesOrLeaks.Add(fire2);
            }
        }
    }

    public void ShowOutline ()
    {
        showOutline = true;
        for (int i = 0; i < outline.Count; i ++)
        {
            outline[i].color = HexToColor(DByellow());
        }
    }

    public void HideOutline ()
    {
        showOutline = false;
        for (int i = 0; i < outline.Count; i++)
        {
            outline[i].color = HexToColor(DBwhite());
        }
    }

    /// <summary>
    /// If the ship's fire plus leak count differs from the marker count, every marker is destroyed
    /// and the list rebuilt.
    /// </summary>
    public void Update ()
    {
        int li = 0;
         if(originalShip.fires != null)
        {
            li += originalShip.fires.Count;
        }

        if(originalShip.leaks != null)
        {
            li += originalShip.leaks.Count;
        }

        if(li != this.firesOrLeaks.Count)
        {

           foreach(FireOrLeakEntry tr in this.firesOrLeaks)
            {
                tr.RemoveAllChildren();
                tr.RemoveFromContainer();
            }

            this.firesOrLeaks.Clear();
           
            LayoutFiresOrLeaks(originalShip);
            
        }

        // Removes at most one marker per call, the first whose ship object is gone or detached;
        // the break stops the loop once the list has shifted.
        for(int g = 0; g < firesOrLeaks.Count; g ++)
        {
           
            if(firesOrLeaks[g].interactable == null || firesOrLeaks[g].interactable.container == null )
            {
                firesOrLeaks[g].RemoveAllChildren();
                firesOrLeaks[g].RemoveFromContainer();
                firesOrLeaks.RemoveAt(g);
                break;
            }
        }

        for (int t = 0; t < stations.Count; t ++)
        {
            if (stations[t].currentStation.isDamaged())
            {
                if (!stations[t].damaged.isVisible)
                {
                    stations[t].damaged.isVisible = true;
                }
            }
            else
            {
               if(stations[t].damaged.isVisible)
                {
                    stations[t].damaged.isVisible = false;
                }
            }
        }
    }



    public StationEntry GetEntry ()
    {
        return grabbedEntry;
    }
	/// <summary>
	/// On mouse-down, grabs the first station under the cursor that is neither in use nor damaged;
	/// a refused station only shows a message, and the loop goes on to any other station under the
	/// cursor.
	/// </summary>
	public void CheckForEntryGrab ()
	{
		if(Input.GetMouseButtonDown (0))
		{
			foreach (StationEntry entry in stations)
			{
				if(entry.boundingBox().Contains(entry.container.GetLocalMousePosition()))
				{
                    if (entry.currentStation.inUse)
                    {
                        TextAlertManager.newShipScreenString("Station is currently in use");
                    }
                    else if (entry.currentStation.isDamaged())
                    {
                        TextAlertManager.newShipScreenString("Can't move damaged stations");
                    }
                    else
                    {
                        grabbedEntry = entry;
                        lastSpot = entry.GetPosition();
                        break;
                    }
				}
			}
		}
	}

	/// <summary>
	/// The ship station is snapped to a tile before it is added to the ship; the entry is then
	/// listed and moved into this container.
	/// </summary>
	public void InstallStation (StationEntry e, Ship ship)
	{
		AlignStation(e, ship);

		ship.addStationToShip(e.currentStation);

		stations.Add(e);

		Vector2 pos = OtherToLocal(e.container, e.GetPosition());

		e.RemoveFromContainer();
		this.AddChild(e);
	}

	/// <summary>
	/// Restores full opacity on every station, undoing the 0.2 dimming from the overlap checks, and
	/// drops the grab.
	/// </summary>
	public void ClearEntry ()
	{
		for (int i = 0; i < stations.Count; i ++)
		{
				stations[i].alpha = 1;
			
		}
		grabbedEntry = null;
	}

	/// <summary>
	/// Finds the first cell whose bounds contain the entry and moves the ship station onto that
	/// tile's ship position. Ship positions are twice the schematic's scale, so an entry 1 to 8
	/// units off the cell centre moves the ship station 16 units toward that side. Stations taller
	/// than 16 move down 8 and wider ones left 8. The +4 nudge for wide entries is undone only when
	/// a cell is found.
	/// </summary>
	public void AlignStation (StationEntry e, Ship ship)
	{
        if (e.currentStation.width > 16)
        {
            e.x += 4;
        }
		for (int y = 0; y < tiles.GetLength(1); y ++)
		{
			for (int x = 0; x <  tiles.GetLength(0); x ++)
			{
				if(tiles[x, y] != null && ship.background.getTile(x, y) != null)
				{
					if(tiles[x, y].boundingBox().Contains(OtherToLocal(e.container, e.GetPosition())))
					{

						e.currentStation.SetPosition(ship.background.getTile(x, y).GetPosition());
						if(Mathf.Abs(e.x - tiles[x, y].x) > 1  && Mathf.Abs(e.x - tiles[x, y].x) < 8)
						{


							if(e.x > tiles[x, y].x)
							{
								e.currentStation.x += 16;
							}
							else
							{
								e.currentStation.x -= 16;
							}
						}
                        if(e.currentStation.height > 16)
                        {
                            e.currentStation.y -= 8;
                        }

                        if (e.currentStation.width > 16)
                        {
                            e.x -= 4;
                            e.currentStation.x -= 8;
                        }
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Tests the station's bottom-left corner against every drawn background tile; the last tile
	/// containing it wins, and the station is placed so its bottom-left meets that tile's
	/// bottom-left. A tile at x 10 with width 8 has its left edge at 6, so a 16-wide station is
	/// centred at 6 + 8 = 14.
	/// </summary>
	public void alignStationToTilesandCheckintersect (StationEntry station)
	{
        Vector2 localpos = OtherToLocal(station.container, station.GetPosition());

		Vector2 pos = new Vector2(0, 0);
		station.foundSpot = false;
		bool foundIt = false;
		foreach(CRobject t in background)
		{
            Vector2 mod = new Vector2(localpos.x - station.width/2, localpos.y - station.height/2);
            Rect padding = new Rect(t.x - t.width/2, t.y - t.height/2, t.width, t.height);
			if (padding.Contains(mod))
			{
				pos = new Vector2(t.x - t.width/2 + station.width/2, t.y - t.height/2 + station.height/2);
				foundIt = true;

			}
		}

		Vector2 modpos = pos;
		if(foundIt)
		{
			pos = LocalToOther(pos, station.container);
			station.x = pos.x;
			station.y = pos.y;

			station.foundSpot = true;
		}
		else
		{
			// With no tile found, the test box is placed around (-1000, -1000) instead and
			// foundSpot stays false.
			modpos = new Vector2(-1000, -1000);
		}
		modpos.y += 4;
        modpos.x ++;

		// Relative to the snapped position, the box's bottom sits 1 unit higher, its top 5 units
		// lower, and it is shifted 1 unit right.
		Rect newint = new Rect(modpos.x - station.width/2, modpos.y - station.height/2 - 3, station.width, station.height -6);

		station.intersectsWall = false;

		
		// Any overlap with a fire or leak marker, obstacle or other station sets intersectsWall
		// and dims the station to 0.2; an obstacle it hits turns red and the rest return to white,
		// and other stations are dimmed or restored the same way.
		foreach(FireOrLeakEntry l in this.firesOrLeaks)
		{
            if (RXRectExtensions.CheckIntersect(l.boundingBox(), newint))
			{
				station.intersectsWall = true;
                station.alpha = 0.2f;
			}
		}

		foreach(CRobject o in obstacles)
		{
            if(o == null)
            {
                continue;
            }
            Rect obs = new Rect(o.x - o.width/2, o.y - o.height/2, o.width, o.height);

            if (RXRectExtensions.CheckIntersect(newint, obs))
			{


				o.setColor(HexToColor(DBred()));
				station.intersectsWall = true;
				station.alpha = 0.2f;
			}
            else if(o.currentColor() != Color.white)
            {
                o.setColor(Color.white);
            }
		}


		Vector2 pos2 = new Vector2(station.x, station.y);

		float rad = station.currentStation.width / 2;

		for (int i = 0; i < stations.Count; i ++)
		{
			if(station.currentStation == stations[i].currentStation)
			{
				continue;
			}
			Vector2 pos3 = new Vector2(stations[i].x, stations[i].y);
            
			if(RXRectExtensions.CheckIntersect(newint, stations[i].boundingBox()))
			{
                stations[i].alpha = 0.2f;
                station.intersectsWall = true;
                station.alpha = 0.2f;
			}
			else
			{
                if (stations[i].alpha != 1)
                {
				    stations[i].alpha = 1;
                }
			}
		}

        // Full opacity returns only when nothing overlapped on this check.
        if(!station.intersectsWall && station.alpha != 1)
        {
            station.alpha = 1;
        }
	}

	/// <summary>
	/// Shows hover info for every marker and station, and switches to the grab cursor over a
	/// station.
	/// </summary>
	public void Hover ()
	{
        for(int i = 0; i < this.firesOrLeaks.Count; i ++)
        {
            HoverInfoManager.checkIfHovering(this.firesOrLeaks[i]);
        }

		for (int i = 0; i < stations.Count; i ++)
		{
			HoverInfoManager.checkIfHovering(stations[i]);
			if(stations[i].boundingBox().Contains(stations[i].container.GetLocalMousePosition()))
			{
				MouseManager.grabberCursor();
			}
		}
	}

    /// <summary>
    /// Returns the halved offset used to place everything here, not the ship's own adjusted
    /// position.
    /// </summary>
    public Vector2 GetAdjustedPosition()
    {
        return new Vector2(adjustedPositionX, adjustedPositionY);
    }

}
