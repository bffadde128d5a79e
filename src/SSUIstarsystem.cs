/*
 * Holds a star system's data for the system screen: its flags, images and drop zones, plus the
 * ships and items on sale, which are parsed from space-separated name strings.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public class SSUIstarsystem : FNode
{
	public bool canLand;
	public bool hasStarport;
	public bool canHire;
	public bool canTrade;
	public bool canShipyard;
	public bool canRepair;
	public int id;
	public string name;
	public int startingZones;
	public string planetImage;
	public string starportImage;
	public List<CRInventoryItem> stationsItems;
	public List<Ship> stationsShips;
	public List<dropZone> dropPoints;
	public string currentItemsInStock;
	public string maxItemsInStock;
	public string maxShipsInStock;
	/// <summary>
	/// 99 means no drop zone is selected.
	/// </summary>
	public int selectedDropZone = 99;
	public string worldString = "world_dead";
	public string raceType = "human";

	public SSUIstarsystem()
	{
		stationsItems = new List<CRInventoryItem>();
		stationsShips = new List<Ship>();
	}

	public void getCurrentInventory()
	{
	}

	public dropZone getCurrentSelectedDropZone()
	{
		if(selectedDropZone == 99)
		{
			return null;
		}
		// Any other value indexes dropPoints directly, so it must be a valid index into a non-null
		// list.
		return dropPoints[selectedDropZone];
	}

	public void parseStringForInventoryItems(string strr)
	{

		maxItemsInStock = strr;
		currentItemsInStock = string.Empty;
	
		string[] things = strr.Split (' ');
		bool grantChunk = false;
		// Names the generator rejects are skipped without a roll. Items are kept until a roll
		// first exceeds 50; that item is dropped and all later ones are kept, so at most one is
		// left out. For a b c with rolls 30 then 70, a and c are stocked. Each kept name is
		// appended with a trailing space.
		foreach(string ss in things)
		{
			CRInventoryItem c = MasterItemGenerator.GenerateInventoryItemByString(ss);
			if(c != null)
			{
				if(!grantChunk)
				{
					int r = UnityEngine.Random.Range(0, 100);
					if(r > 50)
					{
						grantChunk = true;
					}
					else
					{
						currentItemsInStock += ss + " ";
						this.stationsItems.Add(c);
					}
				}
				else
				{
					currentItemsInStock += ss + " ";
					this.stationsItems.Add(c);
				}
			}
		}
	}

	public void parseStringForShips(string strr)
	{
		maxShipsInStock = strr;
		string[] shipNames = strr.Split(' ');
		foreach(string name in shipNames)
		{
			Ship g = ShipGenerator.generateShipByString(name);
			this.stationsShips.Add(g);
		}
	}
	
}
