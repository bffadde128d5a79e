using System;
using System.Collections.Generic;
using UnityEngine;

public class Area : FContainer
{
    public bool completed;
	public ParallaxManager parallaxLayers;
	/// <summary>
	/// Static, so shared by every Area: updateNPC sets it while any NPC on the list has user "hire"
	/// and clears it once none does.
	/// </summary>
	public static bool blockDropPod;

	public TMXMap map;
	public TMXLayer obstacles;
	public TMXLayer hiddenWalls;
	public TMXLayer backgroundTiles;
	public TMXLayer hazards;
	public int Xorder;
	public int Yorder;
	/// <summary>
	/// Look-ahead camera target computed each call of getCurrentCameraPos.
	/// </summary>
	private Vector2 cameraPos;
	/// <summary>
	/// Smoothed camera position that eases toward cameraPos; Vector2.zero marks it as not yet
	/// started.
	/// </summary>
	private Vector2 prevCameraPos;
	private Vector2 cameraPosCurrent;
	/// <summary>
	/// Set true at the end of generateGameObjects; while true, later generations skip dropItem,
	/// data and resource objects.
	/// </summary>
	public bool gotResources;
	/// <summary>
	/// Null until initilizeArea first runs; nodes stay on this list across cleanUpAndClear and are
	/// re-attached to the new map on the next initilizeArea.
	/// </summary>
	private List<ResourceNode> resources;
	private List<ShipDoor> doors;
	private List<NPC> npcs;
	public bool docks;
	public Vector2 dockSpot;
	public Vector2 dropSpot;
	public bool isBossRoom;
	public FSprite bg;
   public bool didHire;
	private string filepath;
	private string filename;
	private string background;
	public SpecialFX fx;
	public List<Enemy> enemies;
	/// <summary>
	/// Pending pickups keyed by world position, so at most one item per spot; initilizeArea turns
	/// each entry into a DroppableItem or Coin.
	/// </summary>
	private Dictionary<Vector2,string> itemsToGenerate;
	/// <summary>
	/// Pending resource nodes keyed by raw TMX object position (y measured downward); created
	/// lazily by addResourceToGenerate and emptied by initilizeArea once the nodes exist.
	/// </summary>
	private Dictionary<Vector2,string> resourceToGenerate;
    /// <summary>
    /// Cleared after the first generateGameObjects, so NPCs are spawned once and then kept on the
    /// npcs list.
    /// </summary>
    public bool okToGenerateNPCS = true;
    /// <summary>
    /// Pool of item names that rollForAnItem draws from; an empty list means no random drops.
    /// </summary>
    public List<string> dropList = new List<string>();
	private List<specialTile>specialTiles;

	public bool levelOver;
	/// <summary>
	/// Running total of coin values, each parsed as an integer from the coin's item string.
	/// </summary>
	public int DYCollected;
	private List<exit>exits;
	private List<enter>enters;
	private List<Coin>coins;
	private List<DroppableItem>droppedItems;
	/// <summary>
	/// Collected coins and items wait in these lists until their update loop ends, so the lists
	/// being indexed do not change mid-loop.
	/// </summary>
	private List<Coin> coinGarbage;
	private List<DroppableItem>itemGarbage;
    private List<string> removedObstacles;
    private bool scrolls;
    private bool scrollsBG;

    public bool finishedObjective;

    /// <summary>
    /// The resources, npcs and resourceToGenerate collections are left null here and created on
    /// first use; the code that reads them checks for null first.
    /// </summary>
    public Area()
    {
        doors = new List<ShipDoor>();
        exits = new List<exit>();
        enters = new List<enter>();
        specialTiles = new List<specialTile>();
        coinGarbage = new List<Coin>();
        itemGarbage = new List<DroppableItem>();
        coins = new List<Coin>();
        droppedItems = new List<DroppableItem>();
        parallaxLayers = new ParallaxManager();

        itemsToGenerate = new Dictionary<Vector2, string>();

        enemies = new List<Enemy>();
    }

    public bool ItScrolls()
    {
        return scrolls;
    }

    public bool bgScrolls()
    {
        return scrollsBG;
    }

    public void setscrolls()
    {
        scrolls = true;
    }

    public void removeSpecialTile(specialTile tile)
    {
        specialTiles.Remove(tile);
    }

    /// <summary>
    /// Only the first entry for a position is kept; later calls with the same position are ignored.
    /// </summary>
    public void addResourceToGenerate(Vector2 position, string str)
	{
       
		if(resourceToGenerate == null)
		{
			resourceToGenerate = new Dictionary<Vector2, string>();
		}

		if(!resourceToGenerate.ContainsKey(position))
		{
			resourceToGenerate.Add(position, str);
		}
	}

	/// <summary>
	/// Like addResourceToGenerate, but the dictionary always exists because the constructor creates
	/// it.
	/// </summary>
	public void addItemToGenerate(Vector2 position, string str)
	{
		if(!itemsToGenerate.ContainsKey(position))
		{
			itemsToGenerate.Add(position, str);
		}
	}
    
	/// <summary>
	/// Detaches doors, coins and resource nodes from the display and empties the door, coin, enemy
	/// and special-tile lists. The resources, droppedItems and npcs lists keep their members, and
	/// initilizeArea re-adds those to the freshly loaded map. Requires map to be set, since
	/// map.clearAndCleanup is called unconditionally.
	/// </summary>
	public void cleanUpAndClear()
	{
		if(doors != null && doors.Count > 0)
		{
			foreach (ShipDoor door in doors) 
			{
				door.RemoveAllChildren();
				door.RemoveFromContainer();
			}
			doors.Clear();
		}

		foreach(Coin coin in coins)
		{
			coin.RemoveAllChildren();
			coin.RemoveFromContainer();
		}
		coins.Clear();

       
	    if(resources != null)
	    {
            foreach (ResourceNode nodes in resources)
            {

                nodes.RemoveFromContainer();
            }
	    }
        

		map.clearAndCleanup();
		RemoveAllChildren();
		enemies.Clear();
        specialTiles.Clear();
	}

    /// <summary>
    /// Stores the level file, background sprite name and scroll flags for initilizeArea, which
    /// reads filepath, filename and background; call this first.
    /// </summary>
    public void getDataForLater(string levelFilePath, string levelFileName, string backgroundz, bool scrollz, bool bgscrollz)
    {
        scrolls = scrollz;
        scrollsBG = bgscrollz;
        filepath = levelFilePath;
        filename = levelFileName;
        background = backgroundz;
    }

	/// <summary>
	/// Per-frame update for the pickups, NPCs, parallax and special tiles; enemies, doors, hazards
	/// and the camera are handled by separate public methods.
	/// </summary>
	public void areaUpdate(crewPlayer player, PlatHud hud)
	{
		// Fade-in: initilizeArea sets alpha to 0 and each call adds 0.1, so the area reaches full
		// opacity after about ten frames.
		if(alpha < 1)
		{
			alpha += 0.1f;
		}

        updateCoins(player);
        updateItems(player);
        updateNPC(player);

        if (scrollsBG)
        {
            parallaxLayers.updateAll(player.GetPosition(), map);
        }
        updateSpecialTiles(player);

	}

    /// <summary>
    /// Random.Range(0, 100) returns 0..99, so the test passes for 51..99, which is 49 of 100
    /// outcomes. A passing roll spawns one random entry of dropList 5 units above v and hands it to
    /// the dropped-item update.
    /// </summary>
    public void rollForAnItem(Vector2 v)
	{
        int randomNumToChance = UnityEngine.Random.Range(0, 100);

        if (randomNumToChance > 50)
        {
            // Random.Range with integer bounds excludes the upper bound, so the index is
            // 0..Count-1; the Count > 0 test below keeps an empty list from being indexed.
            int randomNum = UnityEngine.Random.Range(0, dropList.Count);
            if (randomNum <= dropList.Count && dropList.Count > 0)
            {
                DroppableItem itm = MasterItemGenerator.generateDropItemByString(dropList[randomNum]);

                map.AddChild(itm);
                itm.x = v.x;
                itm.y = v.y + 5;
                itm.desiredPosition.x = v.x;
                itm.desiredPosition.y = v.y + 5;
                itm.sortZ = 3;
                droppedItems.Add(itm);
            }
        }
	}

	/// <summary>
	/// Spawns amount plus 0..2 extra coins at one point, so amount 3 gives 3 to 5 coins, and then
	/// makes one random item roll at the same spot.
	/// </summary>
	public void generateCoinsAtPos(Vector2 v, int amount)
	{
		int randomNumber = UnityEngine.Random.Range(0, 3);
		randomNumber += amount;
		for(int i = 0; i < randomNumber; i++)
		{
			Coin coin = new Coin();
			coins.Add(coin);
			coin.y = v.y;
			coin.x = v.x;
            coin.desiredPosition.x = v.x;
            coin.desiredPosition.y = v.y;
            map.AddChild(coin);
			coin.sortZ = 3;
		}

		rollForAnItem(v);
	}

	/// <summary>
	/// Updates only coins within one screen width of the player horizontally. Each coin runs its
	/// burst, gravity and animation, then resolves against the obstacle grid before its desired
	/// position is applied. Coins that overlap the player are credited to DYCollected and removed
	/// after the loop.
	/// </summary>
	private void updateCoins(crewPlayer player)
	{
		for(int i = 0; i < coins.Count; i++)
		{

			if(coins[i].x > player.x - Futile.screen.width && coins[i].x < player.x +  Futile.screen.width)
			{
				if(!coins[i].finishedExplode())
				{
					coins[i].explode();
				}

				coins[i].Gravity();
				coins[i].animate();
				//do obstacles collide and gravity
				int[] grid = getActorGridposition(coins[i]);

				// Row index two less is two cells higher in the world, because the grid row grows
				// as y falls; a tile there that lies clearly above the coin stops its vertical
				// motion.
				int[] belowGridlocation = new int[2];
				belowGridlocation[0] = grid[0];
				belowGridlocation[1] = grid[1] - 2;

				// The > 0 tests leave out column 0 and row 0 as well as out-of-range cells.
				if(belowGridlocation[0] > 0 && belowGridlocation[1] > 0 && belowGridlocation[0] < obstacles.tempTiles.GetLength(0) && belowGridlocation[1] < obstacles.tempTiles.GetLength(1))
				{
					if(obstacles.tempTiles[belowGridlocation[0], belowGridlocation[1]] != null)
					{
						TMXTile potentialTile = obstacles.tempTiles[belowGridlocation[0], belowGridlocation[1]];
						if(potentialTile.y > coins[i].y && potentialTile.y > coins[i].y + potentialTile.height /2 + coins[i].height / 2 + 1)
						{
							coins[i].setYvecTo(0);
							coins[i].yspeed = 0;
							// Puts the coin's top against the underside of that tile.
							coins[i].desiredPosition.y = potentialTile.y - potentialTile.height / 2 - coins[i].height / 2;
						}
					}
				}

				// The shared map resolver sets AIencounteredwall and onGround, which the next two
				// checks use to stop the coin's velocity while it is still bursting out.
				checkAndResolveMapCollision(coins[i]);
				if(!coins[i].finishedExplode() && coins[i].AIencounteredwall)
				{
					coins[i].setXvecTo(0);
				}

                if (!coins[i].finishedExplode() && coins[i].onGround)
				{
					coins[i].setYvecTo(0);
				}

				coins[i].SetAtDesiredPosition();
				if(RXRectExtensions.CheckIntersect(coins[i].boundingBox(), player.boundingBox()))
				{
					CRSoundManager.playSoundEffect("gotcoin");
					// int.Parse throws if the coin's item string is not a whole number.
					DYCollected += int.Parse(coins[i].getItemToGenerate());
					coinGarbage.Add(coins[i]);
				}
			}		
		}

		// Removal runs after the loop so the indexed loop over coins is not shortened while it
		// runs.
		if(coinGarbage.Count > 0)
		{
			for(int i = 0; i < coinGarbage.Count; i++)
			{
				coins.Remove(coinGarbage[i]);
				coinGarbage[i].RemoveAllChildren();
				coinGarbage[i].RemoveFromContainer();
			}
			coinGarbage.Clear();
		}
	}

    /// <summary>
    /// Runs the loot interaction for resource nodes within one screen width of the player. Pressing
    /// E while the player's box holds the node's centre starts looting. The node's meter then fills
    /// at player.lootSpeed for as long as the player stays on it with inUse set, and it resets as
    /// soon as either condition fails. When the node reports pleaseTakeItem, the item is granted by
    /// a roll and the loop ends for this frame.
    /// </summary>
    private void handleResourceUpdates(crewPlayer player)
	{
		for (int i = 0; i < resources.Count; i++) 
		{
			float distance = Vector2.Distance(player.GetPosition(), resources[i].GetPosition());
			if(distance < Futile.screen.width)
			{
				// Despite its name, this is the resource node's own position; the player-box
				// checks below test whether it lies inside the player.
				Vector2 playerPos = new Vector2(resources[i].x, resources[i].y);

				resources[i].checkForHOverHIghlight();
				if(resources[i].boundingBox().Contains(map.GetLocalMousePosition()))
				{
					resources[i].checkForCursorUpdate(true);
					if(Input.GetMouseButtonUp(1))
					{
						TextAlertManager.newHUDdetailstring(resources[i].detailString);
					}
				}

				resources[i].update();
                if (player.boundingBox().Contains(playerPos))
				{
					if(!resources[i].isSelected)
					{
						resources[i].displaySelectorSprite();
					}

					if(Input.GetKeyUp(KeyCode.E))
					{
                        resources[i].inUse = true;
                        player.inUse = true;
                        player.stopAll();
					}
				}
				else
				{
					if(resources[i].isSelected)
					{
						resources[i].hideSelectorSprite();
					}
				}

				bool leave = false;

				if(resources[i].pleaseTakeItem)
				{
					leave = true;
                    player.inUse = false;
					if(!HudInventory.full)
					{
                        // Range(0, 100) gives 0..99, and <= 75 accepts 76 of those values, so
                        // about a 76% chance to actually get the item.
                        int randNum = UnityEngine.Random.Range(0, 100);
                        if (randNum <= 75)
                        {
                            CRInventoryItem newitem = resources[i].getInventoryItem();
                            HudInventory.addItemStringToInventory(newitem.saveName);
                            TextAlertManager.newHUDdetailstring("Picked up " + resources[i].name);
                            Debug.Log(newitem.saveName);
                        }
                        else
                        {
                            TextAlertManager.newHUDdetailstring("Found nothing");
                        }
					}
					else
					{
						// Clearing the flag with a full inventory keeps the node in place, because
						// the removal below only runs while pleaseTakeItem is still true.
						resources[i].pleaseTakeItem = false;
						TextAlertManager.newHUDdetailstring("inventory full");
					}
				}
				if(leave)
				{
					if(resources[i].pleaseTakeItem)
					{
						// Dropping the queue entry by the node's original position keeps
						// initilizeArea from recreating the node.
						resourceToGenerate.Remove(resources[i].oPos);
						resources[i].RemoveFromContainer();
						resources.RemoveAt(i);
					}
					// Ends the whole loop for this frame, which also avoids carrying on with
					// indexes shifted by RemoveAt.
					break;
				}

				if(resources[i].inUse)
				{
					if(player.inUse)
					{
						if(player.boundingBox().Contains(playerPos))
						{
							resources[i].updateMeter(player.lootSpeed);
						}
						else
						{
							resources[i].inUse = false;
							resources[i].hideMeter();
						}
					}
					else
					{
						resources[i].inUse = false;
						resources[i].hideMeter();
					}
				}
			}
		}	
	}

	/// <summary>
	/// Same flow as updateCoins for dropped items, except that the ceiling probe is one row up
	/// instead of two and any tile above the item counts. Planet-level items are always taken on
	/// contact. Other items need a free inventory slot; with a full inventory they stay on the
	/// ground and the message repeats on every frame of overlap.
	/// </summary>
	private void handleDropedItemsUpdate(crewPlayer player)
	{
		for(int i = 0; i < droppedItems.Count; i++)
		{
			if(droppedItems[i].x > player.x - Futile.screen.width && droppedItems[i].x < player.x +  Futile.screen.width)
			{
				if(!droppedItems[i].finishedExplode())
				{
					droppedItems[i].explode();
				}
				droppedItems[i].Gravity();

				//do obstacles collide and gravity
				int[] grid = getActorGridposition(droppedItems[i]);
			
				int[] belowGridlocation = new int[2];
				belowGridlocation[0] = grid[0];
				belowGridlocation[1] = grid[1] - 1;

				if(belowGridlocation[0] > 0 && belowGridlocation[1] > 0 && belowGridlocation[0] < obstacles.tempTiles.GetLength(0) && belowGridlocation[1] < obstacles.tempTiles.GetLength(1))
				{
					if(obstacles.tempTiles[belowGridlocation[0], belowGridlocation[1]] != null)
					{
						TMXTile potentialTile = obstacles.tempTiles[belowGridlocation[0], belowGridlocation[1]];
						if(potentialTile.y > droppedItems[i].y)
						{
							droppedItems[i].setYvecTo(0);
							// Places the item 1 unit below the underside of the tile above it.
							droppedItems[i].desiredPosition.y = potentialTile.y - potentialTile.height / 2 - droppedItems[i].height / 2 - 1;
						}
					}
				}
				checkAndResolveMapCollision(droppedItems[i]);
				if(!droppedItems[i].finishedExplode() && droppedItems[i].AIencounteredwall)
				{
					droppedItems[i].setXvecTo(0);
				}

				if(!droppedItems[i].finishedExplode() && droppedItems[i].onGround)
				{
					droppedItems[i].setYvecTo(0);
				}
				droppedItems[i].SetAtDesiredPosition();

				if(RXRectExtensions.CheckIntersect(droppedItems[i].boundingBox(), player.boundingBox()))
				{
					// These pickups skip the inventory and raise the stored zone level to the
					// item's level.
					if(droppedItems[i].adjustPLanetLevel)
					{
						CRSoundManager.playSoundEffect("gotitem");
						TextAlertManager.newHUDdetailstring(droppedItems[i].detailString);
						itemGarbage.Add(droppedItems[i]);
                        StatsAndModiferManager.adjustPlanetZoneLevel(droppedItems[i].id, droppedItems[i].level);
					}
					else
					{
						if(!HudInventory.full)
						{
							TextAlertManager.newHUDdetailstring("Item added to inventory");
							CRSoundManager.playSoundEffect("gotitem");
							getAndUseADroppedItem(droppedItems[i], player);
							itemGarbage.Add(droppedItems[i]);
						}
						else if(HudInventory.full)
						{
							TextAlertManager.newHUDdetailstring("Inventory Full");
						}
					}
				}
			}		
		}

		if(itemGarbage.Count > 0)
		{
			for(int i = 0; i < itemGarbage.Count; i++)
			{
				droppedItems.Remove(itemGarbage[i]);
				itemGarbage[i].RemoveAllChildren();
				itemGarbage[i].RemoveFromContainer();
			}
			itemGarbage.Clear();
		}
	}

	private void updateItems(crewPlayer player)
	{
		if(resources != null)
		{
			handleResourceUpdates(player);
		}

		// Also runs when only the garbage list has entries, so pending removals are still carried
		// out.
		if(droppedItems.Count > 0 || itemGarbage.Count >0)
		{
			handleDropedItemsUpdate(player);
		}

	}

	/// <summary>
	/// Applies a collected item. Ammo and health packs are used at once; ammo fills the gun, and a
	/// health pack restores health to 3 or goes into the inventory if health is already 3 or more.
	/// Other non-key items go to the inventory, and keys go to the keyring. Starmap and objective
	/// checks run after this and apply to every item. Callers are expected to have checked the
	/// inventory isn't full.
	/// </summary>
	public void getAndUseADroppedItem(DroppableItem item, crewPlayer player)
	{
		if(item.getItemToGenerate() == "ammo" || item.getItemToGenerate() == "healthpack")
		{
			if(itemsToGenerate != null)
			{
				foreach (KeyValuePair<Vector2, string> kvp in itemsToGenerate) 
				{
					if(kvp.Key == item.oPos && kvp.Value == item.str)
					{
						// The break right after Remove stops the foreach before it would move on
						// over a dictionary that has just changed.
						itemsToGenerate.Remove(kvp.Key);
						break;
					}	
				}
			}

			if(item.getItemToGenerate() == "ammo")
			{
				// The message appears only if the gun was not already full, but the refill happens
				// either way.
				if(player.getGun().currentAmmo < player.getGun().maxAmmo)
				{
					TextAlertManager.newHUDdetailstring("Gun Reloaded");
				}
				player.getGun().currentAmmo = player.getGun().maxAmmo;
			}
			else if(item.getItemToGenerate() == "healthpack")
			{
				if(player.getHealth() < 3)
				{
					TextAlertManager.newHUDdetailstring("Used Health pack");
					player.setHealth(3);
					FXObject effect = new FXObject();
					effect.callHealEffect();
					player.AddChild(effect);
					SpecialFX.runSpecialEffect(effect);
				}
				else
				{
					HudInventory.addItemStringToInventory(item.getItemToGenerate());
				}
			}
		}
		else if(!item.isKey)
		{
			HudInventory.addItemStringToInventory(item.getItemToGenerate());
		}
		else
		{
			TextAlertManager.newHUDdetailstring(item.detailString);
			StatsAndModiferManager.addKeyToKeyring(item.id);
		}
		if(item.isStarmap)
		{
			StatsAndModiferManager.updateMapLevel(item.level);
		}

		// Picking up the current objective marks the area completed, and enemies are then skipped
		// the next time generateGameObjects runs.
		if(item.name == PlanetPhase.objectiveToFind)
		{
			completed = true;
		}
	}

	public List<exit> getExits()
	{
		return exits;
	}


	/// <summary>
	/// Walks the map's objects and builds level content from each object's type. TMX object y is
	/// measured down from the top, so most branches convert it with mapHeight - y; for example, y
	/// 100 on a 480-high map becomes 380. The type checks after "enter" are separate ifs rather
	/// than else-ifs. At the end both spawn flags are set, so NPCs, crates, data pickups and
	/// resources come only from the first call.
	/// </summary>
	public void generateGameObjects()
	{
        if(removedObstacles == null)
        {
            removedObstacles = new List<string>();
        }
		if(map.objects != null && map.objects.Count > 0)
		{
			
			foreach (TMXobject obj in map.objects) 
			{
				if(obj.type == "enemy")
				{
					// The enemy is created before the completed check, so a completed area still
					// constructs one and then drops it.
					Enemy newEnemy = EnemyCreator.createEnemyByString(obj.name);

                    if (completed == true)
                    {
                        continue;
                    }
					float xvalUsed = obj.spot.x;
					float yvalUsed = (obj.spot.y * -1) + map.mapHeight;

					newEnemy.setEnemyAtExactSpot(new Vector2(xvalUsed, yvalUsed));
					enemies.Add(newEnemy);

					map.AddChild(newEnemy);
					newEnemy.sortZ = 4;

					newEnemy.setupOutline();
					newEnemy.setOutlineColor(UnityEngine.Color.red);
                    // A property1 of the form "forsure a b" makes the enemy definitely drop items
                    // a and b; any other first word adds nothing.
                    if (obj.property1 != null)
                    {
                        string[] s = obj.property1.Split(' ');
                        if (s[0] == "forsure")
                        {
                            foreach (string string1 in s)
                            {
                                if (string1 != "forsure")
                                {
                                    newEnemy.addItemToDefinitelyDrop(string1);
                                }
                            }
                        }
                    }
				}
				else if(obj.type == "ladder")
				{
                    // The spot is snapped to the centre of its grid cell before it is flipped, and
                    // the ladder is then snapped again onto a background tile.
                    obj.spot = getGridVectByVector(obj.spot);
						
					ladder thisLadder = new ladder();
					thisLadder.x = obj.spot.x;
					thisLadder.y = (obj.spot.y * -1) + map.mapHeight;
					thisLadder.sortZ = 4;
					map.AddChild(thisLadder);
					specialTiles.Add(thisLadder);
					SnapFContainerToTile(thisLadder);
				}
				else if(obj.type == "door")
				{
					ShipDoor door = new ShipDoor();
                    obj.spot = getGridVectByVector(obj.spot);
					door.x = obj.spot.x;
					door.y = ((obj.spot.y * - 1) + map.mapHeight) - 8;
					door.sortZ = 4;
					map.AddChild(door);
					doors.Add(door);

					// A door id lets an interactable tile of type "door" find and unlock this door
					// later.
					if(obj.property1 != string.Empty)
					{
						door.id = obj.property1;
					}

					// Name "l" gives a plain locked door, and "k" gives a door that needs a key
					// and reads property2 as fields separated by '='.
					if(obj.name == "l")
					{
						door.lockit();
					}
					else if(obj.name == "k")
					{
						door.lockit();
						door.needsKey = true;
						// Field 0 is the key id checked with hasKey in checkPlayerAgainstSpecial,
						// field 1 an optional replacement sprite, field 2 the text shown on
						// bumping, and a field 3 of "exp" makes the door explode when opened.
						string[] explosionExtractor = obj.property2.Split('=');
						door.user = explosionExtractor[0];
						if(explosionExtractor.Length > 1 && explosionExtractor[1] != door.getSpriteString())
						{
							door.swapDoor(explosionExtractor[1]);
						}
						
						if(explosionExtractor.Length > 2)
						{
							door.detailString = explosionExtractor[2];
						}

						//expload checker
						if(explosionExtractor.Length > 3)
						{
							if(explosionExtractor[3] == "exp")
							{
								door.explodes = true;
							}
						}
					}
				}
				else if(obj.type == "NPC")
				{

                    if (okToGenerateNPCS)
                    {
                        // Hire NPCs are skipped entirely once one has been hired in this area.
                        if(obj.property2 == "hire" && didHire)
    					{
    						continue;
    					}

    					if(npcs == null)
    					{
    						npcs = new List<NPC>();
    					}
                        bool canSpawn = true;
                        if(obj.property2 == "hire")
                        {
                            // Values 0..89 block the spawn, so a hire NPC appears 10% of the time.
                            int chanceToShow = UnityEngine.Random.Range(0, 100);
                            if(chanceToShow < 90)
                            {
                                canSpawn = false;
                            }
                        }
                        // Split throws no error on a missing '*', but obj.property1 must not be
                        // null here.
                        string[] label = obj.property1.Split('*');
                        if(label.Length > 2)
                        {
                            // A third field of "r" replaces any earlier decision: 91..99 out of
                            // 0..99, so a 9% chance to spawn.
                            if (label[2] == "r")
                            {
                                int chanceToShow = UnityEngine.Random.Range(0, 100);
                                if (chanceToShow > 90)
                                {
                                    canSpawn = true;
                                }
                                else
                                {
                                    canSpawn = false;
                                }
                            }

                        }
                        if (canSpawn)
                        {
                            NPC newNPC = new NPC();
                            newNPC.setupNPC(obj, map);
                            newNPC.sortZ = 4;
                            map.AddChild(newNPC);
                            npcs.Add(newNPC);
                            
                            SnapFContainerToTile(newNPC);
                            // After snapping to a background tile, the NPC is lowered by a quarter
                            // of its height.
                            newNPC.y -= newNPC.height / 4;
                        }
                    }
				}
				else if(obj.type == "platform")
				{
					if(obj.name == "movingPlatform")
					{
						// float.Parse throws if property1 or property2 is not a number.
						movingPlatform mPlat = new movingPlatform(new Vector2(obj.spot.x, (obj.spot.y * -1) + map.mapHeight), float.Parse(obj.property1), float.Parse(obj.property2));
						mPlat.sortZ = 4;
						map.AddChild(mPlat);
						specialTiles.Add(mPlat);
					}
					else if(obj.name == "crumblePlatform")
					{
                        Vector2 v = new Vector2(obj.spot.x, (obj.spot.y * -1) + map.mapHeight);
                        v = getGridVectByVector(v);
						specialTile tile = new specialTile();
						tile.x = v.x;
						tile.y = v.y;
						tile.setAsCrumblingPlatform(obj.property1);
						tile.sortZ = 4;
						map.AddChild(tile);
						specialTiles.Add(tile);
						// property2 is parsed as the crumble cooldown, so it must be numeric.
						tile.cooldown = float.Parse(obj.property2);
						Debug.Log(tile.cooldown);

					}
					else if(obj.name == "crumbleRoof")
					{
                        Vector2 v = new Vector2(obj.spot.x, (obj.spot.y * -1) + map.mapHeight);
                        v = getGridVectByVector(v);
						specialTile tile = new specialTile();
						tile.x = v.x;
						tile.y = v.y;
						tile.setAsCrumblingRoof(obj.property1);
						tile.sortZ = 4;
						map.AddChild(tile);
						specialTiles.Add(tile);

					}
				}
				else if(obj.type == "exit")
				{
					// The name is "roomIndex=entranceId", for example "3=west" gives nextRoomIndex
					// 3 and idToUse "west"; a name without '=' throws on levelInfo[1].
					string[] levelInfo = obj.name.Split('=');
					int sceneToGoTo = int.Parse(levelInfo[0]);
					exit thisExit = new exit();
					thisExit.nextRoomIndex = sceneToGoTo;
					thisExit.width = obj.width;
					thisExit.height = obj.height;
					// Subtracting the object's height moves the stored point from the flipped top
					// edge down to the lower edge of the trigger area.
					thisExit.position = new Vector2(obj.spot.x, (obj.spot.y * -1) + map.mapHeight- obj.height);
					thisExit.x = thisExit.position.x;
					thisExit.y = thisExit.position.y;
					thisExit.idToUse = levelInfo[1];
					exits.Add(thisExit);

				}
				else if(obj.type == "enter")
				{
					enter thisEnter = new enter ();
					thisEnter.width = obj.width;
					thisEnter.height = obj.height;
					thisEnter.position = new Vector2(obj.spot.x, (obj.spot.y * -1) + map.mapHeight - obj.height);
					thisEnter.x = thisEnter.position.x;
					thisEnter.y = thisEnter.position.y;
					// The object's name becomes the id that getEnterFromId searches for.
					thisEnter.id = obj.name;
					enters.Add(thisEnter);

				}
				if( obj.type == "objective-item")
				{
					// finishedObjective only ever turns on (see initilizeArea), so the objective
					// item stops respawning once it has been found.
					if(!finishedObjective)
					{
						Vector2 itemSpot = new Vector2(obj.spot.x, (obj.spot.y * -1) + map.mapHeight);
						addItemToGenerate(itemSpot, obj.name);

					}
					
					
				}
				if( obj.type == "podSpot")
				{
					// Any podSpot marks the area as dockable; its name chooses which of the two
					// spots it sets.
					docks = true;

					if(obj.name == "exit")
					{
						dropSpot = new Vector2(obj.spot.x, (obj.spot.y * -1) + map.mapHeight);
					}
					else if(obj.name == "entrance")
					{
						dockSpot = new Vector2(obj.spot.x, (obj.spot.y * -1) + map.mapHeight);
					}
					
				}
				if( obj.type == "dropItem")
				{
					if(!gotResources)
					{
						Vector2 cratePot = new Vector2(obj.spot.x, (obj.spot.y * -1) + map.mapHeight);
						if(!itemsToGenerate.ContainsKey(cratePot))
						{
							addItemToGenerate(cratePot, obj.name);
						}
					}   
				}
				if(obj.type == "data")
				{
					//               "detail": "This appears to be a schematic for a machine of some kind.", (for finding something)
					//           "property2": "101=zone=2",   (SaveValue=Planet w/e=level to upgrade too)

					string[] nfo = obj.property2.Split('=');
                    // Spawns only on the first generation and only while the stored zone level is
                    // below the target; nfo needs at least three parts.
                    if (!gotResources && StatsAndModiferManager.getPlanetZoneLevel(nfo[1]) < int.Parse(nfo[2]))
                    {
                        DROPdata thisDataThing = new DROPdata(obj.name);
                        thisDataThing.isPickup = false;
                        Vector2 nup = new Vector2(obj.spot.x, (obj.spot.y * -1) + map.mapHeight);
                        thisDataThing.detailString = obj.property1;
                        thisDataThing.setTotallyAtPosition(nup);
                        thisDataThing.setAsDropZoneData(nfo[1], int.Parse(nfo[2]));
                        // The data pickup goes onto droppedItems without being added to the map
                        // here; initilizeArea adds every dropped item to the map after this method
                        // returns.
                        droppedItems.Add(thisDataThing);
                    }

				}
                if (obj.type == "resource")
                {
                    if (!gotResources)
                    {
                        int chanceToDrop = UnityEngine.Random.Range(0, 100);
                        // Values 71..99 pass, so each resource object has a 29% chance to spawn.
                        if (chanceToDrop > 70)
                        {
                            if (obj.property1 == "-8")
                            {
                                // The spot stays in raw TMX coordinates (y downward) until
                                // initilizeArea flips it, so +16 here moves the node one tile
                                // lower on screen. The change is written back into the map object.
                                obj.spot.y += 16;
                            }
                            addResourceToGenerate(obj.spot, obj.name);
                        }
                    }
                }
                if (obj.type == "interactable")
                {
                    Vector2 resourceSpot = new Vector2(obj.spot.x, (obj.spot.y * -1) + map.mapHeight);
                    resourceSpot = getGridVectByVector(resourceSpot);

                    specialTile tile = new specialTile();
                    tile.x = resourceSpot.x;
                    tile.y = resourceSpot.y;
                    tile.setAsCanInteract(obj.property1);
                    tile.sortZ = 4;
                    map.AddChild(tile);
                    specialTiles.Add(tile);
                    // The name is a list of action tokens separated by '='. The add, addb, cexp
                    // and door tokens all read property2, so a tile that combines them gets the
                    // same value for each.
                    string[] stuffToDo = obj.name.Split('=');
                    foreach(string str in stuffToDo)
                    {
                        if(str == "addb" || str == "add")
                        {
                            bool adds = true;
                            if(str == "addb")
                            {
                                // "add" passes true and "addb" passes false to setAddsSprite.
                                adds = false;
                            }
                            tile.setAddsSprite(obj.property2, adds);
                        }
                        else if(str == "dmg")
                        {
                            tile.switchesDamage = true;
                        }
                        else if(str == "crumbleRoof")
                        {
                            tile.setAsPullDownCrumble(obj);
                        }
                        else if(str == "+8")
                        {
                            tile.y += 8;
                        }
                        else if(str == "exp")
                        {
                            tile.setAsExplode();
                        }
                        else if(str == "cexp")
                        {
                            tile.setAsChargeExplode(float.Parse(obj.property2));
                        }
                        else if(str == "door")
                        {
                            string idToUse = obj.property2;
                            tile.setAsEffectsDoor(idToUse);
                        }
                    }
                    tile.addSelelctor();
                    
                }
			}
		}

        okToGenerateNPCS = false;

        gotResources = true;
	}

    /// <summary>
    /// Snaps a world point to its grid cell and returns that cell's reference point: x is column*16
    /// + 8 and y is mapHeight - row*16 + 16. For example, with mapHeight 320, the point (37, 300)
    /// is column 1, row 2, and returns (24, 304).
    /// </summary>
    public Vector2 getGridVectByVector(Vector2 v)
    {
        int[] array = getGridPositionForVector(v);
        Vector2 used = new Vector2(array[0] * 16 + 8, map.mapHeight - (array[1] * 16) + 16);
        return used;
    }

	/// <summary>
	/// Returns the first entrance whose id matches, or null if none does.
	/// </summary>
	public enter getEnterFromId(string id)
	{
		foreach (enter thisEnter in enters)
		{
			if(thisEnter.id == id)
			{
				return thisEnter;
			}
		}
		return null;
	}

	/// <summary>
	/// Steps every NPC each frame. It removes NPCs flagged "delete" as hires, keeps the drop-pod
	/// block in line with any "hire" NPCs present, and lets at most one NPC react to an E press.
	/// NPCs inside a window of 1.5 half-screens around the player get hover, movement, gravity and
	/// collision unless they are talking. The trade popup is updated first, whether or not any NPCs
	/// exist.
	/// </summary>
	public void updateNPC(crewPlayer p)
	{
        if (PUtrade.active())
        {
            PUtrade.tradeUpdates();
        }
		if(npcs != null && npcs.Count > 0)
		{
			List<NPC>tempForDelete = null;
			bool unblockKey = false;
            bool shouldBlock = false;
			for(int i = 0; i < npcs.Count; i++)
			{
                if(npcs[i].user == "delete")
                {
                    if(tempForDelete == null)
                    {
                       tempForDelete = new List<NPC>(); 
                    }
                    tempForDelete.Add(npcs[i]);
                    didHire = true;
                    // Each entry collected here is relabelled "hiref", which sends it to the
                    // crew-hire branch of the removal loop below.
                    npcs[i].user = "hiref";
                }
                else
                {
                    if (npcs[i].user == "hire")
                    {
                        npcs[i].useDropPod();
                        shouldBlock = true;
                    }
                    // Once one NPC handles the key press, unblockKey is true and the remaining
                    // NPCs ignore it for this frame.
                    if (Input.GetKeyUp(KeyCode.E) && !unblockKey)
                    {
                        unblockKey = handleNPCInteraction(npcs[i], p);
                    }
                    // Near the map's left edge the window is widened on the right: with halfWidth
                    // 240 and player x 100, add is 140 and the right bound becomes 100 + 360 + 140
                    // = 600.
                    float add = Futile.screen.halfWidth - p.x;
                    if(add < 0)
                    {
                        add = 0;
                    }
                    if(npcs[i].x > p.x - Futile.screen.halfWidth - Futile.screen.halfWidth / 2f && npcs[i].x < p.x + Futile.screen.halfWidth + Futile.screen.halfWidth / 2f+ add)
			        {
                        npcs[i].checkForHOverHIghlight();
				        if(npcs[i].boundingBox().Contains(map.GetLocalMousePosition()))
				        {
					        npcs[i].checkForCursorUpdate(true);
                            HoverInfoManager.checkIfHovering(npcs[i]);
					        if(Input.GetMouseButtonUp(1))
					        {
						        TextAlertManager.newHUDdetailstring("This person appears to be friendly");
					        }
				        }
				        if(!npcs[i].isTalking) 
				        {
					        npcs[i].update();
                            npcs[i].Gravity();

					        if(npcs[i].canInteract && !npcs[i].isSelected)
					        {

                                if(npcs[i].boundingBox().Contains(p.GetPosition()))
						        {
							        npcs[i].displaySelectorSprite();
						        }
					        }
					        else if(npcs[i].isSelected)
					        {
						        if(!npcs[i].boundingBox().Contains(p.GetPosition()))
						        {
							        npcs[i].hideSelectorSprite();
						        }
					        }

                            if (!npcs[i].isGiant())
                            {
                                checkAndResolveMapCollision(npcs[i]);
                            }
		
					        npcs[i].SetAtDesiredPosition();
				        }
				        else if(PUtrade.active() || PUDialogue.active())
				        {
					        if(npcs[i].isSelected)
					        {
						        npcs[i].isSelected = false;
						        npcs[i].update();
					        }	
				        }
				        else
				        {
					        // A talking NPC whose popup has been closed is released so it moves
					        // again on the next frame.
					        npcs[i].isTalking = false;
				        }
			        }
                }
			}

			if(tempForDelete != null && tempForDelete.Count > 0)
			{
                foreach(NPC npc in tempForDelete)
                {
                    npcs.Remove(npc);
                    if (npc.user != "hiref")
                    {
                        npc.RemoveAllChildren();
                        npc.RemoveFromContainer();
                        npc.clearDropPod();
                    }
                    else
                    {
                        CrewmenManager.addCrewToHire(npc);
                        npc.RemoveFromContainer();
                        npc.alpha = 1;
                    }
                }
                tempForDelete.Clear();
				
			}
            // Only reached when the NPC list is non-empty, so with no NPCs the static flag keeps
            // its previous value.
            if(shouldBlock)
            {
                blockDropPod = true;
            }
            else if(blockDropPod)
            {
                blockDropPod = false;
            }
		}
	}

	/// <summary>
	/// Returns true when it consumed the E press. If a trade or dialogue popup is open, the popup
	/// is closed and movement unlocked whichever NPC is passed. Otherwise, with the player's
	/// position inside the NPC, a trader opens the trade popup and a talker opens dialogue, and
	/// both freeze the player. It returns false when nothing happened.
	/// </summary>
	private bool handleNPCInteraction(NPC npc, crewPlayer p)
	{
        if (PUtrade.active() || PUDialogue.active())
        {
            if (Input.GetKeyUp(KeyCode.E))
            {
                PUtrade.hide();
                PUDialogue.hide();
                p.movementLocked = false;
                npc.isTalking = false;
            }

            if (PUtrade.active())
            {
                PUtrade.hide();
                p.movementLocked = false;
                npc.isTalking = false;
            }
            else if (PUDialogue.active())
            {
                PUDialogue.hide();
                p.movementLocked = false;
                npc.isTalking = false;
            }

            return true;
        }

        if (npc.boundingBox().Contains(p.GetPosition()))
		{
			if(npc.isTrader)
			{
				p.xspeed = 0;
				p.yspeed = 0;
				p.movementLocked = true;
				
				PUtrade.display(map.container, Vector2.zero, npc.getStock(), npc, 0);
				return true;
			}
			else if(npc.canTalk)
			{
                // Shifts the dialogue so that it fits: with halfWidth 240, dialogue width 200 and
                // player x 50, the right half ends at 150, so additive is 90 + 10 = 100. On an
                // 800-wide map with player x 780 it ends at 880, so additive is -(80 + 10) = -90.
                float additive = 0;
                if(p.x + PUDialogue.getWidth() / 2 < Futile.screen.halfWidth)
                {
                    additive = Mathf.Abs(Futile.screen.halfWidth - (p.x + PUDialogue.getWidth () / 2)) + 10;
                }
                else if(p.x + PUDialogue.getWidth() / 2 > map.mapWidth)
                {
                    additive = Mathf.Abs(map.mapWidth - (p.x + PUDialogue.getWidth () / 2)) + 10;
                    additive *= -1;
                }
                PUDialogue.display(p, npc, additive);
				p.xspeed = 0;
				p.yspeed = 0;
				p.movementLocked = true;	
				npc.isTalking = true;
				return true;	
			}
		}
		return false;
	} 

	/// <summary>
	/// Moves the container onto the centre of the background tile that contains its position. The
	/// scan does not stop early, so the last matching tile wins, and with no match the container
	/// stays where it is.
	/// </summary>
	public void SnapFContainerToTile(FContainer c)
	{
	
		Vector2 v = new Vector2(c.x, c.y);
		for(int i =0;  i < backgroundTiles.tiles.Count; i ++)
		{
			
			if(backgroundTiles.tiles[i].boundingBox().Contains(v))
			{
				c.x = backgroundTiles.tiles[i].x;
				c.y = backgroundTiles.tiles[i].y;

			}
		}
		
	}

	/// <summary>
	/// Deals 1 damage from a hazard tile in the cell one column to the right and one row up-index
	/// from the player's grid cell; it does nothing if the area has no hazards layer or the player
	/// can't be hit.
	/// </summary>
	public void checkHazards(crewPlayer player)
	{
		if(hazards != null && player.canBeHit())
		{
			int[] grid = getActorGridposition(player);
			int checkLocationx = grid[0] + 1;
			int checkLocationy = grid[1] - 1;
			int[] checkLocation = new int[2];
			checkLocation[0] = checkLocationx;
			checkLocation[1] = checkLocationy;

			if(checkLocation[0] > 0 && checkLocation[1] > 0 && checkLocation[0] < obstacles.tempTiles.GetLength (0) && checkLocation[1] < hazards.tempTiles.GetLength(1))
			{
				if(hazards.tempTiles[checkLocation[0], checkLocation[1]] != null)
				{
					player.gotHit(1, hazards.tempTiles[checkLocation[0], checkLocation[1]].GetPosition());
				}
			}
		}
	}

	/// <summary>
	/// Builds the area for display. It loads the map unless an existing random map is kept, and
	/// binds the named layers. It positions the map and adds the background sprite, then
	/// re-attaches NPCs kept from earlier visits and runs generateGameObjects on non-random maps.
	/// Finally it adds every dropped item to the map and turns the pending item and resource queues
	/// into live objects. The item-attach step has to come after generation, because the data
	/// pickups created there are only added to the map in that step.
	/// </summary>
	public void initilizeArea(bool completedObjective, bool diddHire)
	{
		alpha = 0;
        didHire = diddHire;
        // The objective flag only moves from false to true; a false argument never resets it.
        finishedObjective = finishedObjective || completedObjective;
        if (map == null || !map.isRandom)
        {
            map = new TMXMap();
            map.LoadMapFile(filepath, filename);
        }
		AddChild(map);

		if(map.Layers != null)
		{
			foreach (TMXLayer thisLayer in map.Layers) 
			{

				if(thisLayer.name == "obstacles")
				{
					obstacles = thisLayer;
				}
				if(thisLayer.name == "hazards")
				{
					hazards = thisLayer;
				}

				if(thisLayer.name == "background")
				{
					backgroundTiles = thisLayer;
				}
				if(thisLayer.name == "hidden")
				{
					hiddenWalls = thisLayer;
					foreach (TMXTile tile in thisLayer.tiles) 
					{
						tile.isVisible = false;
					}
				}
			}
			// Clears pending items so that generateGameObjects rebuilds them from the map's
			// objects, subject to gotResources and finishedObjective.
			itemsToGenerate.Clear();
		}
       


        map.x = -Futile.screen.halfWidth + map.mapWidth / 2;
		map.y = -map.mapHeight / 2 - 8;

		// Clamps the map so it is never placed higher than 8 units below the bottom of the screen.
		if(map.y > -Futile.screen.halfHeight - 8)
		{
			map.y = -Futile.screen.halfHeight - 8;
		}
               

		if(!map.isRandom)
		{
			parallaxLayers.loadAllNodes(this);
		}

		if(background != null && background != string.Empty)
		{
			bg = new FSprite(background);
			AddChild(bg);
			bg.MoveToBack();
		}

		map.shouldSortByZ = true;
		if(npcs != null && npcs.Count > 0)
		{
			foreach (NPC npc in npcs) 
			{
				map.AddChild(npc);
			}
		}
		if(!map.isRandom)
		{
			generateGameObjects();
		}

		if(droppedItems != null && droppedItems.Count > 0)
		{
			for(int i = 0; i < droppedItems.Count; i++)
			{
				map.AddChild(droppedItems[i]);
				droppedItems[i].sortZ = 3;
			}
		}

		fx = new SpecialFX();
		map.AddChild(fx);
		fx.sortZ = 100;

		//create and add items to the dictionary of items
		if(itemsToGenerate != null && itemsToGenerate.Count > 0)
		{
			foreach(KeyValuePair<Vector2, string> kvp in itemsToGenerate)
			{
				DroppableItem newItem = MasterItemGenerator.generateDropItemByString(kvp.Value);
				if(newItem != null)
				{
					UnityEngine.Debug.Log(newItem.name);
					// Queue entries named "coin" become Coin objects on the coin list instead of
					// dropped items.
					if(newItem.name != "coin")
					{
						newItem.oPos = kvp.Key;
						newItem.str = kvp.Value;
						newItem.x = kvp.Key.x;
						newItem.y = kvp.Key.y;
						newItem.desiredPosition.x =kvp.Key.x;
						newItem.desiredPosition.y =kvp.Key.y;
						map.AddChild(newItem);
						droppedItems.Add(newItem);
						newItem.setYvecTo(0);
						newItem.setXvecTo(0);
					}
					else
					{
						Coin coin = new Coin(); 
						coin.oPos = kvp.Key;
						coin.str = kvp.Value;
						coin.x = kvp.Key.x;
						coin.y = kvp.Key.y;
						coin.desiredPosition.x =kvp.Key.x;
						coin.desiredPosition.y =kvp.Key.y;
						map.AddChild(coin);
						coins.Add(coin);
						coin.setYvecTo(0);
						coin.setXvecTo(0);
					}
				}
			}
		}

		if(resources == null)
		{
			resources = new List<ResourceNode>();
		}
		else
		{
			foreach (ResourceNode thisResource in resources) 
			{
				map.AddChild(thisResource);
			}
		}

		if(resourceToGenerate != null && resourceToGenerate.Count > 0)
		{
			foreach (KeyValuePair<Vector2, string> kvp in resourceToGenerate) 
			{
				ResourceNode r = new ResourceNode(kvp.Value, kvp.Value);
				// Resource keys are raw TMX positions, so y is flipped here.
				Vector2 resourcePot = new Vector2(kvp.Key.x, (kvp.Key.y * -1) + map.mapHeight);
				r.oPos = kvp.Key;
				r.y = resourcePot.y;
				r.x = resourcePot.x;
				r.sortZ = 3;
				map.AddChild(r);
				SnapFContainerToTile(r);

				// Drops the node onto the obstacle tile under its feet; setting i past Count ends
				// the scan at the first tile found.
				Vector2 withFeet = new Vector2(r.x, r.y - r.height / 2);
				for(int i = 0;  i < obstacles.tiles.Count; i++)
				{
					if(obstacles.tiles[i].boundingBox().Contains(withFeet))
					{
						r.y = obstacles.tiles[i].y + obstacles.tiles[i].height / 2 + r.height / 2;
						r.x = obstacles.tiles[i].x;
						i = obstacles.tiles.Count + 1;

					}
				}
				resources.Add(r);
			}
			// Emptying the queue stops these nodes from being created twice; from now on they live
			// on the resources list.
			resourceToGenerate.Clear();
		}
	}

	/// <summary>
	/// Scrolls the map so the given x is in view. The target is v.x plus half the screen width,
	/// clamped between the screen width and the map's right edge less half a tile. For example,
	/// with a 480-wide screen, a 1600-wide map, 16-pixel tiles and area x 0, v.x 500 gives 740 and
	/// map.x = 240 - 740 = -500, while v.x 0 is clamped to 480 and gives -240.
	/// </summary>
	public void ManualsetCameraPos(Vector2 v)
	{
		float gameWidth = Futile.screen.width;
		int xpos = (int)v.x;
		xpos += (int)(gameWidth / 2);
		xpos = Mathf.Clamp(xpos, (int)gameWidth, (int)x + (int)map.mapWidth - (int)(map.tileWidth / 2) - 1);
		int midPoint = (int)gameWidth / 2;
		float pointDif = (float)midPoint - xpos;
		map.x = pointDif;
	}

	/// <summary>
	/// Snaps the map straight to the player, with no easing, using the clamp from
	/// ManualsetCameraPos on each axis. Each axis scrolls only when the map is larger than the
	/// screen on that axis, and the vertical lower bound carries an extra 8. A map narrower than
	/// the screen is instead held at a fixed x of -mapWidth/2 + 8.
	/// </summary>
	public void centerMapTotallyOnPlayer(crewPlayer player)
	{
        if (Futile.screen.height < map.mapHeight)
        {
            float gameHeight = Futile.screen.height;
            int xpos = (int)player.y;
            xpos += (int)(gameHeight / 2);
            xpos = Mathf.Clamp(xpos, (int)gameHeight + 8, (int)y + (int)map.mapHeight - (int)(map.tileHeight / 2) - 1);
            int midPoint = (int)gameHeight / 2;
            float pointDif = (float)midPoint - xpos;
			float roundedDif = Mathf.Floor(pointDif);
            map.y = (roundedDif);
        }

        if (Futile.screen.width < map.mapWidth)
        {
            float gameWidth = Futile.screen.width;
            int xpos = (int)player.x;
            xpos += (int)(gameWidth / 2);
            xpos = Mathf.Clamp(xpos, (int)gameWidth, (int)x + (int)map.mapWidth - (int)(map.tileWidth / 2) - 1);
            int midPoint = (int)gameWidth / 2;
            float pointDif = (float)midPoint - xpos;
            float roundedDif = pointDif;

            map.x = (roundedDif);
        }
        else if (map.x != -map.mapWidth / 2 + 8)
        {
            map.x = -map.mapWidth / 2 + 8;
        }
	}

	/// <summary>
	/// Updates special tiles within one screen width plus the tile's own width of the player.
	/// Door-switch tiles change the cursor on hover, and their text shows on every frame the right
	/// button is held.
	/// </summary>
	public void updateSpecialTiles(crewPlayer player)
	{
		for(int i = 0; i < specialTiles.Count; i ++)
		{
			if(specialTiles[i].x > player.x - Futile.screen.width - specialTiles[i].width &&
				specialTiles[i].x < player.x + Futile.screen.width + specialTiles[i].width)
			{
				specialTiles[i].update();

				if(specialTiles[i].effectsDoor && specialTiles[i].container != null)
				{
					if(specialTiles[i].boundingBox().Contains(specialTiles[i].container.GetLocalMousePosition()))
					{
						MouseManager.attentionCursor();
						if(Input.GetMouseButton(1))
						{
							TextAlertManager.newHUDdetailstring("A button");
						}
					}

				}
			}
		}

	}

	/// <summary>
	/// Resolves the player against doors and then special tiles. Paths that remove a door or tile
	/// return at once, which skips the remaining tiles and the ladder reset at the end for that
	/// frame.
	/// </summary>
	public void checkPlayerAgainstSpecial(crewPlayer player)
	{
		if(doors != null && doors.Count > 0)
		{
			for(int i = 0; i < doors.Count; i++)
			{
				ShipDoor thisDoor = doors[i];
				thisDoor.update();

				// An unlocked door registers contact, which lets it open. A closed door lets the
				// player stand on top when the player is within its width, falling, and has feet
				// at or above its top; otherwise the player is pushed out 1 unit on the side they
				// came from. A closed locked door that needs a key is unlocked, or blown up, once
				// the player holds that key.
				if(RXRectExtensions.CheckIntersect(thisDoor.boundingBox(), player.boundingBox()))
				{
					if(!thisDoor.locked)
					{
						thisDoor.registerCollision();
					}
					
					if(!thisDoor.opened())
					{
						if(thisDoor.x > player.x - thisDoor.width / 2 && thisDoor.x < player.x +  thisDoor.width / 2 && 
							player.yspeed <= 0 && thisDoor.y > player.desiredPosition.y - thisDoor.height / 2 - player.height / 2 - 1)
						{
							continue;
						}

						if(thisDoor.x > player.x + player.width / 2 + thisDoor.width / 2 - 2)
						{
							player.desiredPosition.x = thisDoor.x - thisDoor.width / 2 - player.width / 2 - 1;

							if(thisDoor.needsKey && thisDoor.locked && StatsAndModiferManager.hasKey(thisDoor.user)) 
							{
								if(thisDoor.explodes)
								{
									thisDoor.explode();
									doors.Remove(thisDoor);
									return;
								}
								if(thisDoor.locked)
								{
									thisDoor.unlockit();
								}
							}

							if(player.xspeed != 0 && thisDoor.detailString != string.Empty)
							{
								TextAlertManager.newHUDdetailstring(thisDoor.detailString);
							}
						}
						else if (thisDoor.x < player.x - player.width / 2 - thisDoor.width / 2 + 2)
						{
							player.desiredPosition.x = thisDoor.x + thisDoor.width / 2 + player.width / 2 + 1;

							if(thisDoor.needsKey && thisDoor.locked && StatsAndModiferManager.hasKey(thisDoor.user)) 
							{
								if(thisDoor.explodes)
								{
									thisDoor.explode();
									doors.Remove(thisDoor);
									return;
								}
								if(thisDoor.locked)
								{
									thisDoor.unlockit();
								}
							}
							if(player.xspeed != 0 && thisDoor.detailString != string.Empty)
							{
								TextAlertManager.newHUDdetailstring(thisDoor.detailString);
							}
						}
					}

				}
			}
		}
        // Set when any ladder holds the player this frame; if none does, onLadder is cleared after
        // the loop.
        bool isOnLadder = false;
		for(int i = 0; i < specialTiles.Count; i ++)
		{
			specialTile tile = specialTiles[i];
			
			// An armed charge tile calls charging() each frame until its colour becomes red, and
			// then explodes even if the player is off screen.
			if(tile.chargeExplode && tile.go)
			{
                
				if(tile.currentColor() == Color.red)
				{
                    CRSoundManager.playSoundEffect("explode");
					// The blast radius is half-height times half-width, so a 32 by 32 tile hurts
					// the player within a distance of 256.
					float distanceToHit = (tile.height /2 )*(tile.width / 2);
					float howFar = Vector2.Distance(player.GetPosition(), tile.GetPosition());
					if(howFar < distanceToHit)
					{
						player.gotHit(4, tile.GetPosition());
					}

					FXObject explode = new FXObject();
					explode.callLargeMissleExplodeSPACE();
					explode.x = tile.x;
					explode.y = tile.y;
					map.AddChild(explode);
					SpecialFX.runSpecialEffect(explode);
					SpecialFX.generateExplosions(tile.GetPosition(), map, 5, tile.width);
					tile.RemoveAllChildren();
					tile.RemoveFromContainer();
					specialTiles.Remove(tile);
					return;
				}
				else
				{
					tile.charging();
				}
				
			}

			// The rest of the tile handling covers only tiles within half a screen width of the
			// player.
			if(tile.x > player.x - Futile.screen.halfWidth && tile.x < player.x + Futile.screen.halfWidth)
			{
				if(tile.isCrumbleRoof)
				{
					// An idle crumbling roof turns into a falling boulder once the player is below
					// it and within 24 units horizontally.
					if(!tile.pleaseHurt)
					{
						float distancex = Mathf.Abs(tile.x - player.x);
						if(tile.y > player.y && distancex <= 24)
						{

                            FXObject hit = new FXObject();
                            hit.callWallDust();
                            hit.x = tile.x;
							hit.y = tile.y;
							map.AddChild(hit);
							SpecialFX.runSpecialEffect(hit);
                            CRSoundManager.playSoundEffect("crumble");
							SpecialFX.generateExplosions(new Vector2(hit.x, hit.y), map, 0, 12);
							tile.setAsBoulder();
						}
					}
					else
					{
						// A boulder that is already falling is destroyed as soon as its centre
						// enters an obstacle tile.
						tile.drop();
						foreach (TMXTile newtile in obstacles.tiles) 
						{
							if(newtile.boundingBox().Contains(tile.GetPosition()))
							{
								FXObject exp = new FXObject();
								exp.callMediumExplode();
								exp.y = tile.y;
								exp.x = tile.x;
								map.AddChild(exp);
								SpecialFX.runSpecialEffect(exp);
								tile.RemoveAllChildren();
								tile.RemoveFromContainer();
								specialTiles.Remove(tile);
								return;
							}
						}
					}


				}
				
				if(tile.canInteract)
				{
					if(RXRectExtensions.CheckIntersect(tile.boundingBox(), player.boundingBox()))
					{
						tile.showSelector();

						// One E press runs every action the tile is configured for, in this order;
						// an exploding tile returns before the door action is reached.
						if(Input.GetKeyUp(KeyCode.E))
						{
							if(tile.chargeExplode)
							{
								tile.go = true;
								tile.canInteract = false;
							}

							if(tile.switchesDamage)
							{
								if(!tile.pleaseHurt)
								{
									tile.pleaseHurt = true;
								}
								else
								{
									tile.pleaseHurt = false;
								}
							}
							if(tile.adds)
							{
								FSprite sprite = new FSprite(tile.otherSprite);
								tile.AddChild(sprite);
								if(tile.addsBehind)
								{
									sprite.MoveToBack();
								}

                                FXObject moveDust = new FXObject();
                                moveDust.callWallDust();
                                tile.AddChild(moveDust);
                                SpecialFX.runSpecialEffect(moveDust);
								SpecialFX.generateExplosions(Vector2.zero, tile, 0, 16);
							}
							if(tile.changesToCrumbleRoof)
							{
								tile.RemoveAllChildren();
								// Changes to a crumbling roof one tile higher, with no fall speed,
								// and it can no longer be interacted with.
								tile.y += 16;
								tile.canInteract = false;
								tile.changesToCrumbleRoof = false;
								tile.dropSpeed = 0;
								tile.setAsCrumblingRoof(tile.otherSprite);
							}
							if(tile.explodes)
							{
                                CRSoundManager.playSoundEffect("explode");
                                // This radius uses the full height times width, so a 16 by 16 tile
                                // reaches 256.
                                float distanceToHit = (tile.height)*(tile.width);
                                float howFar = Vector2.Distance (player.GetPosition(), tile.GetPosition());
                                if (howFar < distanceToHit)
                                {
                                    player.gotHit (4, tile.GetPosition ());
                                }

								FXObject explode = new FXObject();
								explode.callLargeMissleExplodeSPACE();
								explode.x = tile.x;
								explode.y = tile.y;
								map.AddChild(explode);
								SpecialFX.runSpecialEffect(explode);
								SpecialFX.generateExplosions(tile.GetPosition(), map, 5, tile.width);
								tile.RemoveAllChildren();
								tile.RemoveFromContainer();
								specialTiles.Remove(tile);
								return;
							}
							if(tile.effectsDoor)
							{
								ShipDoor theDoor = null;
								if(doors != null)
								{
									// The loop does not stop at a match, so the last door with
									// this id is the one unlocked; the tile then stops affecting
									// doors.
									foreach(ShipDoor door in doors)
									{
										if(door.id == tile.itemToUse)
										{
											theDoor = door;
											continue;
										}
									}
								}
								if(theDoor != null && theDoor.locked)
								{
									theDoor.unlockit();
								}
								tile.effectsDoor = false;
							}

						}
					}
					else
					{
						tile.hideSelector();
					}
				}
				if(tile.pleaseHurt)
				{
					bool shouldHurt = true;
					// Tiles needing vector collision hurt only when the player's centre point is
					// inside them, and a player who is already hurt is skipped.
					if(tile.needsVectCollision)
					{
						if(!tile.boundingBox().Contains(player.GetPosition()))
						{
							shouldHurt = false;
						}

					}
                    if(player.hurt)
                    {
                        shouldHurt = false;
                    }
					if(shouldHurt && RXRectExtensions.CheckIntersect(player.boundingBox(), tile.boundingBox()))
					{
						player.gotHit(1, tile.GetPosition());
						if(tile.x > player.x)
						{
							player.pushedRight();
						}
						else
						{
							player.pushedLeft();
						}

						FXObject pushed = new FXObject();
						pushed.callMediumExplode();
						pushed.setColor(Color.red);
						player.AddChild(pushed);
						SpecialFX.runSpecialEffect(pushed);

						// A falling roof that hits the player is used up.
						if(tile.isCrumbleRoof)
						{
							tile.RemoveAllChildren();
							tile.RemoveFromContainer();
							specialTiles.Remove(tile);
							return;

						}
					}
				}
				if(tile.isLadder)
				{
					if(RXRectExtensions.CheckIntersect(player.boundingBox(), tile.boundingBox()))
					{
						if(player.onLadder && player.desiredPosition.y > tile.y - player.height/2 - tile.height/ 2 + 4)
						{
                            isOnLadder = true;
							player.desiredPosition.x = tile.x;
						}
						// Mounting needs the ladder to reach at least near the player's feet plus
						// an up or down key; down also nudges the player 8 units lower so they can
						// climb down.
						if(!player.onLadder  && tile.y > player.y - player.height / 2 - tile.height / 2 -2)
						{
							if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow))
							{
								if(Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
								{
									player.desiredPosition.y -= 8;
								}
								player.onLadder = true;
								player.onGround = true;
								player.yspeed = 0;
                                isOnLadder = true;
								player.desiredPosition.x = tile.x;
							}
						}
					}
				}
				else if(tile.isPlatform)
				{
                    // One-way landing: the player must be within the tile's width, falling or
                    // still, with feet at or above the tile's top.
                    if (tile.x > player.x - tile.width / 2 && tile.x < player.x + tile.width / 2 &&
                        player.yspeed <= 0 && tile.y > player.desiredPosition.y - tile.height / 2 - player.height / 2 - 1)
					{
                        if (tile.y < player.y)
                        {
                            player.onGround = true;
                            player.yspeed = 0;
                            player.desiredPosition.y = tile.y + tile.height / 2 + player.height / 2;
                            if (tile.isCrumble)
                            {
                                // A crumbling platform counts down its cooldown while the player
                                // stands on it, then breaks.
                                tile.updateCooldown();
                                if (tile.cooldownComplete())
                                {
                                    FXObject dust = new FXObject();
                                    dust.callWallDust();
                                    dust.x = tile.x;
                                    dust.y = tile.y;
                                    map.AddChild(dust);
                                    SpecialFX.runSpecialEffect(dust);
                                    CRSoundManager.playSoundEffect("crumble");
                                    SpecialFX.generateExplosions(new Vector2(dust.x, dust.y), map, 0, 16);
                                    tile.RemoveAllChildren();
                                    tile.RemoveFromContainer();
                                    specialTiles.Remove(tile);
                                    return;
                                }

                            }
                            // A moving platform carries its rider by the offset it reports for
                            // this frame.
                            if (specialTiles[i].canMove && specialTiles[i].hasRider)
                            {
                                player.desiredPosition.x += specialTiles[i].getPlayerMoveFloat();
                            }

                            if (specialTiles[i].canMove && player.xspeed == 0 && player.yspeed <= 0 && !specialTiles[i].hasRider)
                            {
                                specialTiles[i].hasRider = true;
                            }
                            else if (specialTiles[i].canMove && player.xspeed != 0 || player.yspeed > 0)
                            {
                                if (specialTiles[i].hasRider)
                                {
                                    specialTiles[i].hasRider = false;
                                }
                            }
                        }
						// These side and underside checks run only inside the landing window
						// above: rising into the tile puts the player 2 units below it, and side
						// contact at mid-body pushes the player out by 2.
						if(tile.x > player.x - tile.width / 2 && tile.x < player.x + tile.width / 2 && player.yspeed > 0 &&
							tile.y + tile.height/2 - 2> player.desiredPosition.y + player.height/2)
						{
							player.desiredPosition.y = tile.y - tile.height / 2 - player.height / 2 - 2;
							player.yspeed = 0;
						}
						else if (tile.x > player.x + player.width / 2 + tile.width / 2 -2)
						{
							if(tile.y > player.y - player.height/2  && tile.y < player.y + player.height/2)
							{
								player.desiredPosition.x = tile.x - tile.width / 2 - player.width / 2 - 2;
							}
						}
						else if (tile.x < player.x - player.width / 2 - tile.width / 2 + 2 && 
							tile.y > player.y - player.height/2  && tile.y < player.y + player.height/2)
						{
							player.desiredPosition.x = tile.x + tile.width / 2 + player.width / 2 + 2;
						}
					}
				}
			}
		}
        // Clears ladder state when the player left every ladder; skipped on frames where an early
        // return happened above.
        if(player.onLadder && !isOnLadder)
        {
            player.onLadder = false;
        }
	}
		
    /// <summary>
    /// Steps all enemies. Dead ones drop coins, a random item and their guaranteed drops, and are
    /// queued for removal; they are still updated this frame. Enemies inside the NPC-style
    /// visibility window run conditions, AI, bullet hits, contact damage and the map collision for
    /// their size, and are blocked by closed doors. Enemies that fall below -(screen height + a
    /// quarter of the screen height), for example -600 for a 480-high screen, are also removed
    /// after the loop.
    /// </summary>
    public void updateAllEnemies (crewPlayer player)
	{
		List<Enemy> enemiesToDelete = null;
		foreach (Enemy thisEnemy in enemies) 
		{

			if(thisEnemy.getHealth() <= 0)
			{
				generateCoinsAtPos(new Vector2(thisEnemy.x, thisEnemy.y), thisEnemy.debrisAmount);
				if(enemiesToDelete == null)
				{
					enemiesToDelete = new List<Enemy>();
				}
				enemiesToDelete.Add(thisEnemy);
				// Explosion count scales with the enemy's original HP, twice that value.
				SpecialFX.generateExplosions(thisEnemy.position(), map, thisEnemy.GetHpOriginal()*2, thisEnemy.width);
				CRSoundManager.playSoundEffect("enemyDeadGeneric");
                foreach(DroppableItem item in thisEnemy.getForSureDrops())
                {
                    map.AddChild(item);
                    item.desiredPosition.x = thisEnemy.x;
                    item.desiredPosition.y = thisEnemy.y;
                    item.x = thisEnemy.x;
                    item.y = thisEnemy.y;
                    item.sortZ = 4;
                    droppedItems.Add(item);
                }
			}
            float add = Futile.screen.halfWidth - player.x;
            if (add < 0)
            {
                add = 0;
            }
			if(thisEnemy.x > player.x - Futile.screen.halfWidth - Futile.screen.halfWidth / 2 && thisEnemy.x < player.x +  Futile.screen.halfWidth + Futile.screen.halfWidth / 2 + add)
			{
				if(thisEnemy.conditions.Count > 0)
				{
					thisEnemy.updateConditions();
				}
				thisEnemy.updater();
				if(thisEnemy.boundingBox().Contains(map.GetLocalMousePosition()))
				{
					thisEnemy.checkForCursorUpdate(true);
					if(Input.GetMouseButtonUp(1))
					{
						TextAlertManager.newHUDdetailstring(thisEnemy.detailString);
					}
				}
				thisEnemy.checkForHOverHIghlight();

                player.checkBulletsForCollision(thisEnemy);
          
				detectEnemyTouchPlayer(thisEnemy, player);

				if(thisEnemy.canMove)
				{
					thisEnemy.run();
				}

                if (!thisEnemy.isGiant())
                {
                    checkAndResolveMapCollision(thisEnemy);
                }

                if (thisEnemy.isGiant())
                {
                    handleHugeEnemyCollision(thisEnemy);
                }

                if (thisEnemy.avoidsLedges && hiddenWalls != null)
				{
					checkAndResolveHIDDENMapCollision(thisEnemy);
				}

				thisEnemy.SetAtDesiredPosition();

				if(doors != null && doors.Count > 0)
				{
					for(int i = 0; i < doors.Count; i++)
					{
						ShipDoor thisDoor = doors[i];
						if(RXRectExtensions.CheckIntersect(thisDoor.boundingBox(), thisEnemy.boundingBox()))
						{
							if(!thisDoor.locked)
							{
								thisDoor.registerCollision();
							}

							if(!thisDoor.opened())
							{
								// Unlike the player case, there is no falling test here, and the
								// vertical gap uses the enemy's height twice.
								if(thisDoor.x > thisEnemy.x - thisDoor.width / 2 && thisDoor.x < thisEnemy.x +  thisDoor.width / 2 && 
									thisDoor.y > thisEnemy.desiredPosition.y - thisEnemy.height / 2 - thisEnemy.height / 2 - 1)
								{
									continue;
								}

								if(thisDoor.x > thisEnemy.x + thisEnemy.width / 2 + thisDoor.width / 2 -2)
								{
									thisEnemy.desiredPosition.x = thisDoor.x - thisDoor.width / 2 - thisEnemy.width / 2 - 1;
								}
								else if (thisDoor.x < thisEnemy.x - thisEnemy.width / 2 - thisDoor.width / 2 + 2)
								{
									thisEnemy.desiredPosition.x = thisDoor.x + thisDoor.width / 2 + thisEnemy.width / 2 + 1;
								}
							}

						}
					}
				}
				if(thisEnemy.y <= -(Futile.screen.height + Futile.screen.halfHeight/2))
				{
					if(enemiesToDelete == null)
					{
						enemiesToDelete = new List<Enemy>();
					}
					enemiesToDelete.Add(thisEnemy);
					UnityEngine.Debug.Log("added to delete");
				}
			}
		}

		// Removal waits until the foreach ends because the enemies list can't change during
		// enumeration.
		if(enemiesToDelete != null && enemiesToDelete.Count > 0)
		{
			foreach (Enemy enemy in enemiesToDelete) 
			{
				enemies.Remove(enemy);
				enemy.RemoveAllChildren();
				enemy.RemoveFromContainer();
			}
			enemiesToDelete.Clear();
		}
	}

	private void detectEnemyTouchPlayer(Enemy enemy, crewPlayer player)
	{

		// Contact deals 1 damage; pushedRight is chosen when the enemy is to the player's right,
		// otherwise pushedLeft.
		if(player.canBeHit() && RXRectExtensions.CheckIntersect(player.hitBox(), enemy.hitBox())) 
		{
			player.gotHit(1, enemy.GetPosition());
			if(enemy.x > player.x)
			{
				player.pushedRight();
			}
			else
			{
				player.pushedLeft();
			}
		}

	}

	/// <summary>
	/// Loads and lays out a map in one step, placing it from the top of the screen. It does not
	/// bind a hazards layer, so checkHazards does nothing for an area set up this way, and the
	/// background sprite is created even when the name is empty.
	/// </summary>
	public void setupArea(string levelFilePath, string levelFileName, string backgroundz)
	{

		map = new TMXMap ();
		map.LoadMapFile (levelFilePath, levelFileName);
		AddChild (map);


		foreach (TMXLayer thisLayer in map.Layers) 
		{
			if(thisLayer.name == "obstacles")
			{
				obstacles = thisLayer;
			}
			if(thisLayer.name == "background")
			{
				backgroundTiles = thisLayer;
			}
			if(thisLayer.name == "hidden")
			{
				hiddenWalls = thisLayer;

				foreach (TMXTile tile in thisLayer.tiles) 
				{
					tile.isVisible = false;
				}
			}
		}

		map.y = Futile.screen.height / 2 - map.tileHeight / 2;
		map.x = -Futile.screen.halfWidth + 16;
		generateGameObjects();

		foreach (Enemy enemy in enemies) 
		{
			map.AddChild(enemy);
			enemy.sortZ = 4;
		}

		bg = new FSprite (backgroundz);
		AddChild (bg);
		bg.MoveToBack ();

		map.shouldSortByZ = true;

		fx = new SpecialFX ();
		map.AddChild (fx);
		fx.sortZ = 100;

	}

	public float endX()
	{
		float last = x + map.mapWidth;
		return last;
	}

	/// <summary>
	/// Resolves an actor's desired position against the obstacle grid using six cells around its
	/// own cell. The own cell and the next column act as floor while the actor is not rising. The
	/// cell one column right and one row up-index acts as a right wall, and the cell one row
	/// up-index as a wall on the left. Two rows up-index, in the same and the next column, act as
	/// ceiling while rising. onGround starts false each call and is set only by a floor hit.
	/// </summary>
	public void checkAndResolveMapCollision(CRactor actor)
	{
		bool pleaseSnap = false;

		int[] grid = getActorGridposition(actor);
		int[] belowTwo = new int[2];
		belowTwo[0] = grid[0];
		belowTwo[1] = grid[1] - 2;

		int[] belowTwoforward = new int[2];
		belowTwoforward[0] = grid[0] + 1;
		belowTwoforward[1] = grid[1] - 2;

		int[] belowGridlocation = new int[2];
		belowGridlocation[0] = grid[0];
		belowGridlocation[1] = grid[1];
			
		int[] forwardGridlocation = new int[2];
		forwardGridlocation[0] = grid[0] + 1;
		forwardGridlocation[1] = grid[1];

		int[] forwardGridlocation2 = new int[2];
		forwardGridlocation2[0] = grid[0] + 1;
		forwardGridlocation2[1] = grid[1] - 1;

		int[] feetStuff = new int[2];
		feetStuff[0] = grid[0];
		feetStuff[1] = grid[1] - 1;

		actor.onGround = false;
        if (actor.yspeed != 0)
        {
            actor.onCeiling = false;
        }
        // Forcing yspeed to 1 for the duration of the checks skips both floor tests, since they
        // need yspeed <= 0, and leaves the ceiling tests active; it is zeroed again at the end.
        if (actor.doesntJump)
        {
            actor.yspeed = 1;
        }

		if(actor.yspeed <= 0 && belowGridlocation[0] >= 0 && belowGridlocation[1] >= 0 && belowGridlocation[0] < obstacles.tempTiles.GetLength(0)&& belowGridlocation[1] < obstacles.tempTiles.GetLength(1))
		{
			if(obstacles.tempTiles[belowGridlocation[0], belowGridlocation[1]] != null)
			{
				TMXTile potentialTile = obstacles.tempTiles[belowGridlocation[0], belowGridlocation[1]];
                // The tile counts as floor only if it lies within about half a tile of the actor
                // horizontally.
                if (potentialTile.x < actor.desiredPosition.x + potentialTile.width / 2 + 1 && potentialTile.x > actor.desiredPosition.x - potentialTile.width / 2 - 1)
				{
					actor.desiredPosition.y = potentialTile.y + potentialTile.height / 2 + actor.height / 2;
					actor.onGround = true;
					pleaseSnap = true;
					// Actors that defy gravity keep their vertical speed and are lifted 2 units
					// clear of the floor instead of being stopped.
					if(!actor.defiesGravity)
					{
						actor.yspeed = 0;
					}
					else
					{
						actor.desiredPosition.y += 2;
					}
				}
			}
		}

		if(actor.yspeed <= 0 && forwardGridlocation[0] >=0 && forwardGridlocation[1] >= 0 && forwardGridlocation[0] < obstacles.tempTiles.GetLength(0)&& forwardGridlocation[1] < obstacles.tempTiles.GetLength(1))
		{
			if(obstacles.tempTiles[forwardGridlocation[0], forwardGridlocation[1]] != null)
			{
				TMXTile potentialTile = obstacles.tempTiles[forwardGridlocation[0], forwardGridlocation[1]];
                if (potentialTile.x < actor.desiredPosition.x + potentialTile.width / 2 + 1 && potentialTile.x > actor.desiredPosition.x - potentialTile.width / 2 - 1)
				{
					actor.desiredPosition.y = potentialTile.y + potentialTile.height / 2 + actor.height / 2;
					actor.onGround = true;
					pleaseSnap = true;
					actor.yspeed = 0;
				}
			}
		}
		
		if(forwardGridlocation2[0] >= 0 && forwardGridlocation2[1] >= 0 && forwardGridlocation2[0] < obstacles.tempTiles.GetLength(0)&& forwardGridlocation2[1] < obstacles.tempTiles.GetLength(1))
		{
			if(obstacles.tempTiles[forwardGridlocation2[0], forwardGridlocation2[1]] != null)
			{
				TMXTile potentialTile = obstacles.tempTiles[forwardGridlocation2[0], forwardGridlocation2[1]];
                if (potentialTile.x > actor.desiredPosition.x - potentialTile.width / 2 - actor.width / 2 - 2)
				{
					actor.desiredPosition.x = potentialTile.x - potentialTile.width / 2 - actor.width / 2 - 1;
					actor.AIencounteredwall = true;
				}
			}
		}

		if(feetStuff[0] >= 0 && feetStuff[1] >= 0 && feetStuff[0] < obstacles.tempTiles.GetLength(0) && feetStuff[1] < obstacles.tempTiles.GetLength(1))
		{
			if(obstacles.tempTiles[feetStuff[0], feetStuff[1]] != null)
			{
				TMXTile potentialTile = obstacles.tempTiles[feetStuff[0], feetStuff[1]];
                if (potentialTile.y > actor.y - actor.height / 2 - 2 && potentialTile.x < actor.x && RXRectExtensions.CheckIntersect(actor.boundingBox(), potentialTile.boundingBox()))
                {
                    actor.desiredPosition.x = potentialTile.x + potentialTile.width / 2 + actor.width / 2;
                    actor.AIencounteredwall = true;
                }
			}
		}

		if(actor.yspeed > 0 && belowTwo[0] >= 0 && belowTwo[1] >= 0 && belowTwo[0] < obstacles.tempTiles.GetLength(0)&& belowTwo[1] < obstacles.tempTiles.GetLength(1))
		{
			if(obstacles.tempTiles[belowTwo[0], belowTwo[1]] != null)
			{
				TMXTile potentialTile = obstacles.tempTiles[belowTwo[0], belowTwo[1]];
                if (potentialTile.x > actor.x - potentialTile.width / 2 && potentialTile.x < actor.x + potentialTile.width / 2)
				{

					actor.desiredPosition.y = potentialTile.y - potentialTile.height / 2 - actor.height / 2;
					actor.yspeed = 0;
					actor.onCeiling = true;
				}
			}
		}
		if(actor.yspeed > 0 && belowTwoforward[0] > 0 && belowTwoforward[1] > 0 && belowTwoforward[0] < obstacles.tempTiles.GetLength(0)&& belowTwoforward[1] < obstacles.tempTiles.GetLength(1))
		{
			if(obstacles.tempTiles[belowTwoforward[0], belowTwoforward[1]] != null)
			{
				TMXTile potentialTile = obstacles.tempTiles[belowTwoforward[0], belowTwoforward[1]];
                if (potentialTile.x > actor.x - potentialTile.width / 2 && potentialTile.x < actor.x + potentialTile.width / 2)
				{
					actor.desiredPosition.y = potentialTile.y - potentialTile.height / 2 - actor.height / 2;
					actor.yspeed = 0;
					actor.onCeiling = true;
				}
			}
		}
					
		if(!pleaseSnap && actor.onGround)
		{
			actor.onGround = false;
		}
        if (actor.doesntJump)
        {
            actor.yspeed = 0;
        }
	}

    /// <summary>
    /// Collision for giant enemies, whose size spans several cells. The floor cell is looked up
    /// half the height down, less one cell; for example, a height of 96 gives floor(48 / 16) - 1 =
    /// 2 rows below the centre cell. The side probes sit 17 units above the feet, at the left edge
    /// and 16 beyond the right edge. Side pushes use a full tile width, plus 4 more on the right.
    /// </summary>
    private void handleHugeEnemyCollision(Enemy enemy)
    {
        int[] grid = getActorGridposition(enemy);

        int height = (int)Mathf.Floor(((enemy.height / 2) / 16)) - 1;
        int[] belowTwo = new int[2];
        belowTwo[0] = grid[0];
        belowTwo[1] = grid[1] + height;
                
        if(belowTwo[0] >= 0 && belowTwo[1] >= 0 && belowTwo[0] < obstacles.tempTiles.GetLength(0) && belowTwo[1] < obstacles.tempTiles.GetLength(1))
        {
            if(obstacles.tempTiles[belowTwo[0], belowTwo[1]] != null)
            {
                TMXTile potentialtile = obstacles.tempTiles[belowTwo[0], belowTwo[1]];
                if (potentialtile.y < enemy.y )
                {
                    enemy.desiredPosition.y = potentialtile.y + potentialtile.height / 2 + enemy.height / 2;
                    enemy.yspeed = 0;
                    enemy.onGround = true;
                }
            }
        }

        Vector2 leftSidesearch = new Vector2(enemy.x - enemy.width / 2, enemy.y - enemy.height / 2 + 16 + 1);

        int[] left = getGridPositionForVector(leftSidesearch);

        if(left[0] >= 0 && left[1] >= 0 && left[0] < obstacles.tempTiles.GetLength(0) && left[1] < obstacles.tempTiles.GetLength(1))
        {
            if(obstacles.tempTiles[left[0], left[1]] != null)
            {
                TMXTile potentialtile = obstacles.tempTiles[left[0], left[1]];
                if (potentialtile.x < enemy.x && potentialtile.y > enemy.y - enemy.height )
                {
                    enemy.desiredPosition.x = potentialtile.x + potentialtile.width  + enemy.width  / 2;
                }
            }
        }
        Vector2 rightSidesearch = new Vector2(enemy.x + enemy.width / 2 + 16 , enemy.y - enemy.height / 2 + 16 + 1);

        int[] right = getGridPositionForVector(rightSidesearch);

      
        if(right[0] >= 0 && right[1] >= 0 && right[0] < obstacles.tempTiles.GetLength(0) && right[1] < obstacles.tempTiles.GetLength(1))
        {
            if(obstacles.tempTiles[right[0], right[1]] != null)
            {
                TMXTile potentialtile = obstacles.tempTiles[right[0], right[1]];
                
                if (potentialtile.x > enemy.x && potentialtile.y > enemy.y - enemy.height)
                {
                    enemy.desiredPosition.x = potentialtile.x - potentialtile.width - enemy.width /2 - 4;
                }
            }
        }


    }

	/// <summary>
	/// Keeps ledge-avoiding enemies on their platforms using the invisible "hidden" layer as
	/// markers. It runs only on the ground, and it checks the diagonal cell on the left first; the
	/// right cell is tried only when the left one is empty or out of range.
	/// </summary>
	public void checkAndResolveHIDDENMapCollision(CRactor actor)
	{
		int[] grid = getActorGridposition(actor);

		int[] belowgridLeft = new int[2];
		belowgridLeft[0] = grid[0] - 1;
		belowgridLeft[1] = grid[1] - 1;

		int[] belowGridRight = new int[2];
		belowGridRight[0] = grid[0] + 1;
		belowGridRight[1] = grid[1] - 1;
			
		if(actor.onGround)
		{
			if(belowgridLeft[0] >= 0 && belowgridLeft[1] >= 0 && belowgridLeft[0] < hiddenWalls.tempTiles.GetLength(0)&& belowgridLeft[1] < hiddenWalls.tempTiles.GetLength(1) && hiddenWalls.tempTiles[belowgridLeft[0], belowgridLeft[1]] != null)
			{
				TMXTile potentialTile = hiddenWalls.tempTiles[belowgridLeft[0], belowgridLeft[1]];
				if(potentialTile.x > actor.x - actor.width / 2 - potentialTile.width / 2 -1)
				{
					actor.desiredPosition.x = potentialTile.x + potentialTile.width / 2 + actor.width / 2 + 1;
					actor.AIencounteredwall = true;
				}
			}
			else if(belowGridRight[0] >= 0 && belowGridRight[1] >= 0 && belowGridRight[0] < hiddenWalls.tempTiles.GetLength(0)&& belowGridRight[1] < hiddenWalls.tempTiles.GetLength(1))
			{
				if(hiddenWalls.tempTiles[belowGridRight[0], belowGridRight[1]] != null)
				{
					TMXTile potentialTile = hiddenWalls.tempTiles[belowGridRight[0], belowGridRight[1]];
					if(potentialTile.x < actor.x + actor.width / 2 + potentialTile.width / 2 + 1)
					{
						actor.desiredPosition.x = potentialTile.x - potentialTile.width / 2 - actor.width / 2 - 1;
						actor.AIencounteredwall = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts an actor's desired position, not its current one, to a grid cell, so the probes
	/// test the move about to be applied. The row counts down from the map top: with mapHeight 320,
	/// y 300 gives floor(44 / 16) = 2 and y 284 gives 3. Results can be negative or past the layer
	/// size, so callers bounds-check them.
	/// </summary>
	public int[] getActorGridposition(CRactor player)
	{
		int[] grid = new int[2];
		int gridx = (int)Mathf.Floor((player.desiredPosition.x  - 8)/ 16);
		int gridy = (int)Mathf.Floor((map.mapHeight - player.desiredPosition.y + 16 + 8) / 16);
		grid [0] = gridx;
		grid [1] = gridy;
		return grid;
	}

	/// <summary>
	/// Same conversion as getActorGridposition for an arbitrary point.
	/// </summary>
	public int[] getGridPositionForVector(Vector2 v)
	{
		int[] grid = new int[2];
		int gridx = (int)Mathf.Floor((v.x  - 8)/ 16);
		int gridy = (int)Mathf.Floor((map.mapHeight - v.y + 16 + 8) / 16);
		grid [0] = gridx;
		grid [1] = gridy;
		return grid;
	}

	/// <summary>
	/// Returns the point a fraction t of the way from p0 to p1, for example (0,0) to (10,0) with t
	/// 0.75 gives (7.5,0); equal points return p0, which avoids dividing by zero.
	/// </summary>
	private Vector2 IntermediatePoint(Vector2 p0, Vector2 p1, float t)
	{
		Vector2 dir = (p1 - p0);
		float magnitude = dir.magnitude;

		if (magnitude == 0)
		{
			return p0;
		}

		Vector2 normalize2d = dir / magnitude;
		return p0 + normalize2d * (magnitude * t);
	}


	/// <summary>
	/// Eases the camera toward the player. The target leads by 32 times xspeed plus a gun offset,
	/// is pulled 75% back toward the previous smoothed position, and is limited to three player
	/// widths plus half a screen. The smoothed position then moves 15% of the way toward it each
	/// call, so from 100 to a target of 200 it reaches 115. The map scrolls only while that
	/// position is inside the horizontal bounds or above half the screen height. It is then clamped
	/// to the map bottom and to x no greater than 0.
	/// </summary>
	public void getCurrentCameraPos(crewPlayer player)
	{
		float gunMove = 0;
		if(player.getGun().isVisible)
		{
			gunMove = (-8 * player.getSX());
		}
		cameraPos = IntermediatePoint(new Vector2(player.x + (player.xspeed * 32) + gunMove, player.y), prevCameraPos, 0.75f);

		if(cameraPos.x > player.x + player.width*3 + Futile.screen.halfWidth)
		{
			cameraPos.x = player.x + player.width*3 +Futile.screen.halfWidth;
		}
		else if(cameraPos.x < player.x - player.width*3 - Futile.screen.halfWidth+8)
		{
			cameraPos.x = player.x - player.width*3- Futile.screen.halfWidth +8;
		}

		// Vector2.zero means the camera has not started yet, so it begins at the player.
		if(prevCameraPos == Vector2.zero)
		{
			prevCameraPos = new Vector2(player.x, player.y);
		}
		prevCameraPos = IntermediatePoint(prevCameraPos, cameraPos, 0.15f);
        

		if(prevCameraPos.x > Futile.screen.halfWidth && prevCameraPos.x < map.mapWidth-Futile.screen.halfWidth - 8)
		{
			map.x =  -Mathf.Floor(prevCameraPos.x);
			map.currentPos.x = -Mathf.Floor(prevCameraPos.x);
		}
		if(prevCameraPos.y > Futile.screen.halfHeight)
		{
			map.y = -Mathf.Floor(prevCameraPos.y) - 8;
			map.currentPos.y = map.y;
		}
		// With mapHeight 960 and halfHeight 240 the difference is 240, so the map is never moved
		// below -480 - 240 = -720.
		float differenceToMid = map.mapHeight / 2 - Futile.screen.halfHeight;
        if(differenceToMid < 0)
        {
            differenceToMid = 0;
        }
        float bottomOfMap = -(map.mapHeight / 2) - differenceToMid;
		if(map.y < bottomOfMap)
		{
			map.y = bottomOfMap;
			map.currentPos.y = bottomOfMap;
			cameraPosCurrent.y = bottomOfMap;
		}

		if(map.x > 0)
		{
			map.x = 0;
		}

	}




}
