/*
 * Loads a tile map, builds a fog-of-war grid over it, and turns every object placed in the map
 * into game entities such as resources, enemies, doors, ladders, NPCs, platforms, pickups, coins
 * and sprites. loadMap must run before generateGameObjects, and the obstacles and background
 * layers must already be assigned, because object creation reads them for collision checks,
 * platform tiles and snapping. Fog cells live in fogOfWar: UpdateTilesForDistance and loadMap
 * reveal cells by moving them to revealedTiles and nulling their slot, while
 * ShowFogOfWarForTilePos attaches only the remaining cells near a tile position. Tiles are 16
 * pixels, and the grid helpers flip y against map.mapHeight, so grid row 0 is at the top of the
 * map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using STB;
using UnityEngine;
using Random = UnityEngine.Random;

public class PlanetMap : FNode
{
	public string saveString = string.Empty;
	public string planetString = string.Empty;
	public string stationString = string.Empty;
	public string backgroundstring = string.Empty;
	public string atmostring = string.Empty;

	public string mapToGenerate = string.Empty;
	public string musicString = string.Empty;

	public string level = string.Empty;
	public TMXMap map;
	public TMXLayer obstacles;
	public TMXLayer hazards;
	public TMXLayer hidden;
	public TMXLayer background;
	public ParallaxManager parallaxLayers;

	public bool usesFoW = true;
	public bool objectiveIsInteractable = false;
	public bool noRandomMusic = false;

	public List<CRevent> events;

	public List<string> lootList = new List<string>();




	/// <summary>
	/// Indexed [column, row] with sizes map.rowLength by map.columnLength; a null entry means that
	/// cell is revealed, and every loop over the grid skips nulls.
	/// </summary>
	public FoW[,] fogOfWar;
	/// <summary>
	/// Tile position the fog layout was last built around; it stays null until the first
	/// ShowFogOfWarForTilePos call that does work.
	/// </summary>
	public int[] fogPos;
	/// <summary>
	/// Fog sprites removed from fogOfWar when their cell is revealed; revealing a cell never puts
	/// it back in the grid.
	/// </summary>
	public List<FoW> revealedTiles;

	public List<ResourceNode> resources;
	public List<ShipDoor> doors;



	List<specialTile> specialTiles;
	List<ladder> ladders;


	public List<NPC> npcs;
	public List<Coin> coins;
	/// <summary>
	/// Keyed by atlas file name with the path as value, so the same file name can only be
	/// registered once.
	/// </summary>
	public Dictionary<string, string> atlasesToLoad;
	public List<string> AtlasesLoaded;

	/// <summary>
	/// Set when a "droppoint" object is named "req".
	/// </summary>
	public bool requirsLandingCollide = false;
	public bool noCrash = false;


	/// <summary>
	/// Taken from the last "droppoint" object processed; it stays at zero if the map has none.
	/// </summary>
	public Vector2 dropPoint = Vector2.zero;
	public List<DroppableItem> dropItems;

	public bool hasObjective = false;
	public int maxObjective = 0;
	public bool objectiveIsPL = false;
	/// <summary>
	/// A non-empty value makes objectiveIsToKill true, and generateGameObjects then also drops
	/// enemies whose id is already recorded as complete.
	/// </summary>
	public string objectiveIsKill = string.Empty;

	public bool objectiveIsGeneric = false;
    public bool objectiveisdata = false;

	public int reward = 0;
	public string completedString = string.Empty;
	public string objectivePlanet = string.Empty;
	public string landingEffect = string.Empty;
	public string swapLand = string.Empty;

	public PlanetMap()
		: base()
	{
		revealedTiles = new List<FoW>();
		parallaxLayers = new ParallaxManager();
	}
	/// <summary>
	/// Both collections are created on first use. Dictionary.Add throws on a file name that is
	/// already a key, and because that call comes first, AtlasesLoaded is not extended in that
	/// case.
	/// </summary>
	public void setAtlasesToUse(string pathSTR,string filenameSTR)
	{
		if(atlasesToLoad == null)
		{
			atlasesToLoad = new Dictionary<string, string>();
		}
		if(AtlasesLoaded == null)
		{
			AtlasesLoaded = new List<string>();
		}
		atlasesToLoad.Add(filenameSTR,pathSTR);
		AtlasesLoaded.Add(filenameSTR);
	}
	public bool objectiveIsToKill()
	{
		if(objectiveIsKill.Length > 0)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Re-lays the visible fog only on the first call or when pos has moved more than one tile on
	/// either axis from fogPos, which avoids a full grid scan on every small step.
	/// </summary>
	public void ShowFogOfWarForTilePos(int[] pos)
	{
		bool update = false;
		if(pos != null && fogPos == null)
		{
			update = true;
		}
		if(!update)
		{
			if( Mathf.Abs(pos[0]-fogPos[0])>1 || Mathf.Abs(pos[1]-fogPos[1]) >1)
			{
				update = true;
			}
		}
		if(fogOfWar != null && update)
		{
			// This keeps the caller's array itself, not a copy, so later writes to that array also
			// move the reference point used by the distance check above.
			fogPos = pos;
			// Left and top of the window are around the screen centre. Example: halfWidth 240
			// gives floor(256/16) = 16, so pos (30, 10) yields xx = 30 - 3 - 16 + 2 = 13 and yy =
			// 7; negative results are clamped to 0.
			int xx = pos[0] -3 - (int)Mathf.Floor((Futile.screen.halfWidth+16)/16)+2;
			int yy = pos[1] -3 ;
			if(xx<0)
			{
				xx = 0;
			}
			if(yy <0)
			{
				yy = 0;
			}

			for(int x = 0; x < fogOfWar.GetLength(0);x ++)
			{
				for(int y =0 ; y < fogOfWar.GetLength(1);y++)
				{
					if(fogOfWar[x,y] != null)
					{
						// A cell inside the window spans about a screen plus a margin. With width
						// 480 the right edge is xx + floor(496/16) + 3 = xx + 34, and with height
						// 320 the bottom edge is yy + floor(336/16) + 6 = yy + 27. Cells outside
						// are detached and cells inside are attached to map, and both are checked
						// first so a sprite is never added or removed twice.
						if(x < xx || y <yy || x > xx + (int)Mathf.Floor((Futile.screen.width+16)/16)+3 || y > yy + (int)Mathf.Floor((Futile.screen.height+16)/16)+6)
						{
							if(fogOfWar[x,y].container != null)
							{
								fogOfWar[x,y].RemoveFromContainer();
							}
						}
						else
						{
							if(fogOfWar[x,y].container == null)
							{
								map.AddChild(fogOfWar[x,y]);
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Reveals a block of cells around pos. The left edge is pos[0] - w/2 - 1 and the top is pos[1]
	/// - h/4 - 1, using integer division. After w and h are each increased by one, the block spans
	/// w/2 columns and h/2 rows past that corner. Example: pos (20, 10), w 6, h 8 gives xx 16 and
	/// yy 7, so columns 16 to 19 and rows 7 to 11 are revealed. fogOfWar must exist, so loadMap has
	/// to run first.
	/// </summary>
	public void UpdateTilesForDistance(int[] pos,int w,int h)
	{
		int xx = pos[0]-(w/2)-1;
		int yy = pos[1]-(h/4 )-1;

		h++;w++;

		for(int x = 0; x < fogOfWar.GetLength(0); x ++)
		{
			for(int y =0 ; y < fogOfWar.GetLength(1); y++)
			{
				if(fogOfWar[x,y] != null)
				{
					if(x >= 0 && y >= 0)
					{
						if((x >= xx && y >= yy) && (x <= xx+(w/2) && y <= yy + (h/2)))
						{
							// A revealed cell is recorded and its slot is nulled, so a later call
							// finds nothing there and never adds the same sprite twice.
							revealedTiles.Add(fogOfWar[x,y]);
							fogOfWar[x,y] = null;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Loads the map file named by mapToGenerate from the "Levels/" folder. The fog array is
	/// allocated even when usesFoW is false; in that case every slot stays null and no fog is
	/// shown.
	/// </summary>
	public void loadMap ()
	{
		map = new TMXMap();
		map.LoadMapFile("Levels/",mapToGenerate);
		fogOfWar = new FoW[map.rowLength,map.columnLength];
		if(usesFoW)
		{
			int index = 0;

			for(int x=0; x < map.rowLength; x++)
			{
				// Rows run from the bottom index up to 0 inside each column, and index counts
				// cells in exactly that order. A saved clearFog mask therefore has to use the same
				// ordering: one character per cell, with '0' meaning revealed.
				for(int y= map.columnLength-1; y >= 0; y--)
				{

					FoW toMake = new FoW();
					toMake.x = (x*16)+8;
					toMake.y = 16+(y*16);
					toMake.sortZ = 10;

					fogOfWar[x,y] = toMake;
					if(PlanetManager.getInstance().clearFog != string.Empty)
					{
						// A mask shorter than the grid leaves the remaining cells fogged, and any
						// character other than '0' keeps fog.
						if(index >= 0 && index < PlanetManager.getInstance().clearFog.Length)
						{
							if(PlanetManager.getInstance().clearFog[index] == '0')
							{
								revealedTiles.Add(fogOfWar[x,y]);
								fogOfWar[x,y] = null;
							}
						}
					}
					index ++;
				}

			}
			// The saved mask is consumed, so it applies to one load only. When usesFoW is false
			// this line is not reached and the mask is left in place.
			PlanetManager.getInstance().clearFog = string.Empty;
		}
	}
	public void loadAtlases()
	{
		if(atlasesToLoad != null)
		{
			foreach( KeyValuePair<string,string> kvp in atlasesToLoad)
			{
				// The stored value is the path and the key is the file name. Dictionary
				// enumeration order is not defined, so atlases should not depend on each other's
				// load order.
				AtlasLoader.LoadAnAtlas(kvp.Value,kvp.Key);
			}
		}
	}

	public List<ladder> getLadders()
	{
		return ladders;
	}
	public List<specialTile> getSpecialTiles()
	{
		return specialTiles;
	}

	/// <summary>
	/// Removes the tile from the special-tile list, then strips its children and detaches it from
	/// whatever container holds it.
	/// </summary>
	public void removeSpecialTile(specialTile tile)
	{
		specialTiles.Remove(tile);
		tile.RemoveAllChildren();
		tile.RemoveFromContainer();
	}


	/// <summary>
	/// Rebuilds every entity list except npcs on each call. Existing NPCs are kept and re-attached
	/// to the current map. Each map object is handled by its type, and most branches do their own
	/// position snapping and property parsing; unknown types are ignored.
	/// </summary>
	public void generateGameObjects()
	{
		bool loaded = false;
		// With a manual load the map's objects are replaced by saved ones, whose spot values
		// already hold world coordinates. The loaded flag then skips the y flip and, in most
		// branches, the grid snapping and pixel offsets that a fresh build applies.
		if(PlanetManager.getInstance().manualLoad)
		{
			map.objects = PlanetManager.getInstance().loadedObjects;
			loaded = true;
		}
		// Enemy bookkeeping is reset before any enemy from this map is registered.
		PlanetEnemyManager.clear();
		PlanetEnemyManager.newPlanet();

		dropItems = new List<DroppableItem>();

		resources = new List<ResourceNode>();
		doors = new List<ShipDoor>();
		specialTiles = new List<specialTile>();
		ladders = new List<ladder>();
		coins = new List<Coin>();
		if(npcs == null)
		{
			npcs = new List<NPC>();
		}
		else
		{
			foreach( NPC anNPC in npcs)
			{
				map.AddChild(anNPC);
				anNPC.sortZ = 4;
			}
		}

		if(map.objects != null && map.objects.Count >0)
		{
			foreach(TMXobject obj in map.objects)
			{
				// Tiled y runs downward, so world y is mapHeight - spot.y. Example: mapHeight 640
				// and spot.y 100 give 540. originalPos keeps this flipped but unsnapped point for
				// the "ignorePos" option further down.
				Vector2 posForObj = new Vector2(obj.spot.x,(obj.spot.y*-1)+map.mapHeight);
				Vector2 originalPos = posForObj;
				if(loaded)
				{
					posForObj = new Vector2(obj.spot.x,obj.spot.y);
				}
				if(obj.type == "resource")
				{
					bool objective = false;
					// Random.Range with ints excludes the maximum and gives 0 to 99, so a plain
					// resource appears when the value is 31 or more, 69 times in 100. An
					// "objective" first '*' segment in property1 forces 100 so the node always
					// spawns.
					int val = Random.Range(0,100);
					if(obj.property1 != null && obj.property1 != string.Empty)
					{
						string[] propSegs1 = obj.property1.Split('*');
						if(propSegs1[0] == "objective")
						{
							objective = true;
							val = 100;
						}
					}
					if(val > 30)
					{
						ResourceNode res = new ResourceNode(obj.name,obj.name);
						res.tmxobject = obj;
						res.isObjective = objective;
						if(!loaded)
						{
							posForObj = getGridVectByVector(posForObj);
						}
						res.y = posForObj.y;
						res.x = posForObj.x;
						res.sortZ = 3;
						map.AddChild(res);
						if(obj.property1 == "-8" && !loaded)
						{
							res.y -= 8;
						}
						// property2 of the form "id*name" sets the node id to the second '*'
						// segment.
						if(obj.property2 != null && obj.property2 != string.Empty && obj.property2.Length>1 && obj.property2[0] == 'i' && obj.property2[1] == 'd')
						{
							string[] props2 = obj.property2.Split('*');
							res.id = props2[1];
						}
						// shouldAdd turns true when the node sits inside an obstacle tile. Only
						// nodes outside every obstacle tile go into resources, and so only those
						// can be found by getResourceNodeById, but the node is drawn in both
						// cases.
						bool shouldAdd = false;
						foreach(TMXTile tile in obstacles.tiles)
						{
							if(tile.boundingBox().Contains(posForObj))
							{
								shouldAdd = true;
								break;
							}
						}
						if(!shouldAdd)
						{
							resources.Add(res);
						}
					}
				}
				else if(obj.type == "droppoint")
				{
					// The drop-point tile is listed as special but never added to the map, so it
					// has no visual. Each later drop point overwrites dropPoint.
					specialTile toMake = new specialTile();
					toMake.tmxobject = obj;
					toMake.x = posForObj.x;
					toMake.y = posForObj.y;
					specialTiles.Add(toMake);

					dropPoint = posForObj;
					if(!loaded)
					{
						dropPoint = getGridVectByVector(dropPoint);
					}
                    if (obj.name == "req")
                    {
                        requirsLandingCollide = true;
                    }
                    if (obj.property1 != null && obj.property1 != string.Empty)
                    {
                        if (obj.property1 == "nocrash")
                        {
                            noCrash = true;
                        }
                    }

				}
				else if(obj.type == "enemy")
				{
					// 999 marks "no override"; a real override of exactly 999 would therefore be
					// ignored.
					float overridedHealth = 999;
					bool skipEnemy = false;



					if(obj.property2 != null && obj.property2 != string.Empty)
					{

						// property2 holds '*'-separated flags. "cmplt" skips the enemy once the
						// level or the objective planet is complete, and a segment starting with
						// "hp" is read after '=', so "hp=40" sets health to 40.
						string[] props = obj.property2.Split('*');
						foreach(string prop in props)
						{
							if(prop == "cmplt")
							{
								if(StatsAndModiferManager.isPlanetComplete(level) || StatsAndModiferManager.isPlanetComplete(objectivePlanet))
								{
									skipEnemy = true;
									break;
								}
							}
							else if(prop != string.Empty)
							{
								if(prop[0] == 'h' && prop[1] == 'p')
								{
									string[] strs = prop.Split('=');
									overridedHealth = float.Parse(strs[1]);
								}
							}
						}
					}
					if(skipEnemy)
					{
						continue;
					}

					Enemy en = EnemyCreator.createEnemyByString(obj.name);
					en.tmxobject = obj;
					if(obj.property1 != null && obj.property1 != string.Empty)
					{
						if(obj.property1 == "isObjective")
						{
							en.isObjective = true;
							Debug.Log ("Objective!");
						}
					}
					// The enemy id is the whole property2 text, "hp=..." segments included, unless
					// it is exactly "*cmplt".
					if(obj.property2 != null && obj.property2 != string.Empty && obj.property2 != "*cmplt")
					{
						en.id = obj.property2;
					}
					// With a kill objective, an enemy whose id is already marked complete is not
					// registered or drawn.
					if(objectiveIsKill != string.Empty)
					{
						if(StatsAndModiferManager.isPlanetComplete(en.id))
						{
							Debug.Log ("it continued");
							continue;
						}
					}

						float newX = posForObj.x;
						float newY = posForObj.y;
						en.setEnemyAtExactSpot(new Vector2(newX,newY));


						// Enemies that dash toward the player remember where they were placed,
						// after the exact-spot placement above.
						if(en.dashesToPlayer)
						{
							en.spawnPoint = en.GetPosition();
						}
						PlanetEnemyManager.addEnemyToTheList(en);
						map.AddChild(en);
						// The health override is applied after the enemy is registered and added
						// to the map.
						if(overridedHealth != 999)
						{
							en.setHealth(overridedHealth);
						}

						en.sortZ = 4;

						en.setupOutline();
						en.setOutlineColor(Color.red);


						if(obj.property1 != null)
						{
							// Space-separated here, unlike the '*' used elsewhere: "forsure a b"
							// makes items a and b guaranteed drops.
							string[] propSegs1 = obj.property1.Split(' ');
							if(propSegs1[0] == "forsure")
							{
								foreach(string str in propSegs1)
								{
									if(str != "forsure")
									{
										en.addItemToDefinitelyDrop(str);
									}
								}
							}
						}


				}
				else if(obj.type == "ladder")
				{
					// Ladders are shifted 4 pixels right and snapped even on a manual load, then
					// aligned to a background tile. They are kept both as special tiles and in the
					// ladder list.
					posForObj.x += 4;
					posForObj = getGridVectByVector(posForObj);
					ladder toMake = new ladder();
					toMake.tmxobject = obj;

					toMake.x = posForObj.x;
					toMake.y = posForObj.y;
					toMake.sortZ = 1.5f;

					map.AddChild(toMake);
					specialTiles.Add(toMake);
					ladders.Add(toMake);
					SnapFContainerToTile(toMake);
					if(obj.property1 != null && obj.property1 != string.Empty && obj.property1 != " ")
					{
						toMake.setSprite(obj.property1);
					}
				}
				else if(obj.type == "door")
				{
					ShipDoor door = new ShipDoor();
					// A fresh build snaps the door to the grid and lowers it 8 pixels; loaded
					// doors keep their saved spot.
					if(!loaded)
					{
						posForObj = getGridVectByVector(posForObj);
						posForObj.y -= 8;
					}

					door.tmxobject = obj;

					door.x = posForObj.x;
					door.y = posForObj.y;
					door.sortZ = 4;
					map.AddChild(door);
					doors.Add(door);
					if(obj.property1 != string.Empty)
					{
						door.id = obj.property1;
					}
					// Name "l" is a locked door. property2 "pl=N=planet" unlocks it when that
					// planet reaches level N, and its three '='-parts are read by position.
					if(obj.name == "l")
					{
						door.lockit();
						if(obj.property2 != null && obj.property2 != string.Empty)
						{
							string[] splits = obj.property2.Split('=');
							if(splits[0] == "pl")
							{
								door.unlocksOnPL = true;
								door.plUnlock = int.Parse(splits[1]);
								door.planet = splits[2];
							}
						}
					}
					else if(obj.name == "k")
					{
						door.lockit();
						door.needsKey = true;
						string[] splits = obj.property2.Split('=');
						door.user = splits[0];
						if(splits.Length >1 && splits[1] != door.getSpriteString())
						{
							door.swapDoor(splits[1]);
						}
						if(splits.Length >2)
						{
							door.detailString = splits[2];
						}
						if(splits.Length >3)
						{
							if(splits[3] == "exp")
							{
								door.explodes = true;
							}
						}
					}
				}
				else if(obj.type == "interactable")
				{
					// posForInte is the snapped position used by most interactables; the jetstream
					// below uses the unsnapped posForObj instead.
					Vector2 posForInte = posForObj;
					if(!loaded)
					{
						posForInte = getGridVectByVector(posForInte);
					}
					if(obj.name == "jetstream")
					{
						specialTile toMake = new specialTile();
						toMake.tmxobject = obj;
						toMake.amount = 10;
						toMake.cooldownog = float.Parse(obj.property1);
						toMake.isAirEmitter = true;
						toMake.x = posForObj.x;
						toMake.y = posForObj.y;
						map.AddChild(toMake);
						specialTiles.Add(toMake);
						toMake.descriptor = "Gas seems to be venting here";
					}
					else if(obj.name == "chest")
					{
						// A chest appears only when the roll is 91 to 99, 9 times in 100.
						int val = Random.Range(0,100);
						if(val > 90)
						{
							TreasureChest toMake = new TreasureChest();
							toMake.tmxobject = obj;

							toMake.x = posForInte.x;
							toMake.y = posForInte.y;
							toMake.sortZ = 4;

							map.AddChild(toMake);
							specialTiles.Add(toMake);

							toMake.addSelelctor();
						}
					}
					else
					{
						specialTile toMake = new specialTile();
						toMake.tmxobject = obj;

						toMake.x = posForInte.x;
						toMake.y = posForInte.y;
						if(obj.name == "pachinko")
						{
							toMake.canInteract = true;
							toMake.setSprite("pachinko");
							if(!loaded)
							{
								toMake.y -= 8;
							}
							toMake.callsPanchinko = true;
						}
                        else
                        {
                            toMake.setAsCanInteract(obj.property1);
                        }
						toMake.sortZ = 4;
						bool hideSelect = false;
						// A "clear" object is an invisible touch trigger that clears fog, sized to
						// the map object. On a fresh build it starts 8 pixels left of the object
						// point and is then offset by half sizes. Its own width and height are set
						// only afterwards, so the offset uses the tile's height from before
						// resizing.
						if(obj.name == "clear")
						{
							float yy = posForObj.y;
							Vector2 pos3 = new Vector2(posForObj.x-8,yy);
							if(loaded)
							{
								pos3 = posForObj;
							}
							toMake.setIsVisible(false);
							toMake.touchToActivate = true;
							toMake.clearsFog = true;
							toMake.cooldown = 5;
							toMake.y = pos3.y;
							toMake.x = pos3.x;
							if(!loaded)
							{
								toMake.y += toMake.height/2;
								toMake.y -= obj.height/2;
								toMake.x += obj.width/2;
							}


							toMake.tmxobject = obj;

							toMake.width = obj.width;
							toMake.height = obj.height;

							map.AddChild(toMake);
							specialTiles.Add(toMake);

						}
						else
						{
							// The object name is a list of '='-separated flags applied in order.
							// Several flags, such as add, addb, cexp, door, activated, activator
							// and event, all read property2, so combining two of them makes both
							// share the same value.
							string[] strSplitter = obj.name.Split('=');
							foreach(string str in strSplitter)
							{
								if(str == "addb" || str=="add")
								{
									bool adds = true;
									if(str == "addb")
									{
										adds = false;
									}
									if(obj.property2 != null && obj.property2 == "aliendisplay")
									{
                                        toMake.noINfo = true;
									}
									toMake.setAddsSprite(obj.property2,adds);

								}
                                else if(str=="dmg")
                                {
                                    toMake.switchesDamage = true;
                                }
								else if(str[0] == 'p' && str[1] =='l')
								{
									// A flag like "pl*X*3" requires planet X at level 3: the
									// second '*' part is the planet and the third is the amount.
									string[] mstr = str.Split('*');

									toMake.needsPL = true;
									toMake.planet = mstr[1];
									toMake.amount = int.Parse(mstr[2]);
								}
									else if(str == "crumbleRoof")
									{
									toMake.setAsPullDownCrumble(obj);
								}
								else if(str == "+8")
								{
									if(!loaded)
									{
										toMake.y += 8;
									}
								}
								else if(str == "exp")
								{
									toMake.setAsExplode();
								}
								else if(str == "cexp")
								{
									toMake.setAsChargeExplode(float.Parse(obj.property2));
								}
								else if(str == "door")
								{
									string dd = obj.property2;
									toMake.setAsEffectsDoor(dd);
								}
								else if(str == "t")
								{
									toMake.touchToActivate = true;
								}
								else if(str == "activated")
								{
                                    toMake.id = obj.property2;
								}
								else if(str == "activator")
								{
									toMake.setAsActivateSomething(obj.property2);
								}
								else if(str == "shoots")
								{
									toMake.setAsShoots();
								}
								else if(str == "objective")
								{
									toMake.isObjective = true;
								}
								else if(str == "event")
								{
									toMake.createEvent = true;
									toMake.id = obj.property2;
								}
								else if(str == "hs")
								{
									hideSelect = true;
								}
							}
							map.AddChild(toMake);


							// This replaces the sortZ of 4 set earlier, so flagged interactables
							// draw at 1.5.
							toMake.sortZ = 1.5f;
							specialTiles.Add(toMake);
							toMake.addSelelctor();
							if(hideSelect)
							{
								toMake.hideSelector();
							}
						}
					}
				}
				else if(obj.type == "NPC")
				{
					// In the "finale" save, every NPC is skipped once the game is complete. In
					// "homebase", only NPCs whose first property1 '*' segment is "talker" are
					// skipped.
					if(saveString == "finale")
					{
						if(StatsAndModiferManager.isPlanetComplete("game"))
						{
							continue;
						}
					}
					if(saveString == "homebase")
					{
						if(StatsAndModiferManager.isPlanetComplete("game"))
						{
							string[] strSplt = obj.property1.Split('*');
							if(strSplt[0] == "talker")
							{
								continue;
							}
						}
					}
					bool skip = false;
					if(obj.property2 != null && obj.property2 != string.Empty)
					{

						string[] props = obj.property2.Split('*');
						foreach(string prop in props)
						{

							if(prop == "cmplt")
							{
								if(StatsAndModiferManager.isPlanetComplete(level) || StatsAndModiferManager.isPlanetComplete(objectivePlanet))
								{
									skip = true;
									break;
								}
							}
						}

					}
					if(skip)
					{
						continue;
					}
					if(npcs == null)
					{
						npcs = new List<NPC>();
					}
					bool theycanTalk = true;

					// "hire" NPCs appear only on rolls of 90 to 99, 10 times in 100.
					if(obj.property2 == "hire")
					{
						int val = Random.Range(0,100);
						if(val < 90)
						{
							theycanTalk = false;
						}
					}
					else if(obj.property2 != null && obj.property2 != string.Empty)
					{
						// property2 "req*A=B[*C=D]" gates the NPC. "sml=N" needs map level N,
						// "dy=N" needs getDY equal to N, and "pl=N&zone" needs that zone at level
						// N, with a mismatch skipping the NPC at once. Here the number comes
						// before '&', while the platform branch below puts the zone first.
						string[] reqProps = obj.property2.Split('*');
						if(reqProps[0] == "req")
						{
							string[] reqs = reqProps[1].Split('=');
							if(reqs[0] == "sml")
							{
								int nr = int.Parse(reqs[1]);
								if(nr == StatsAndModiferManager.getMapLevel())
								{
									theycanTalk = true;
								}
								else
								{
									theycanTalk = false;
								}
							}
							else if(reqs[0] == "dy")
							{
								int nr = int.Parse(reqs[1]);
								if(StatsAndModiferManager.getDY() == nr)
								{
									theycanTalk = true;
								}
								else
								{
									theycanTalk = false;
								}
							}
							else if(reqs[0] == "pl")
							{
								string[] plsplt = reqs[1].Split('&');
								int nr = int.Parse(plsplt[0]);
								if(StatsAndModiferManager.getPlanetZoneLevel(plsplt[1])  == nr)
								{
									theycanTalk = true;
								}
								else
								{
									theycanTalk = false;
									continue;
								}
							}
							// An optional third segment adds a second test. "pnc=planet" hides the
							// NPC once that planet is complete, "pc=planet" hides it until then,
							// and "pl=N&zone" hides it unless the zone is at level N.
							if(reqProps.Length > 2)
							{
								string[] req2 = reqProps[2].Split('=');
								if(req2[0] == "pnc")
								{
									if(StatsAndModiferManager.isPlanetComplete(req2[1]))
									{
										theycanTalk = false;
									}
								}
								else if(req2[0] == "pc")
								{
									if(!StatsAndModiferManager.isPlanetComplete(req2[1]))
									{
										theycanTalk = false;
									}
								}
								else if(req2[0] == "pl")
								{
									string[] plsplt = req2[1].Split('&');
									if(plsplt.Length >= 2)
									{
										if(StatsAndModiferManager.getPlanetZoneLevel(plsplt[1]) != int.Parse(plsplt[0]))
										{
											theycanTalk = false;
										}
									}
								}
							}
						}
					}

					bool isHostile = false;
					if(obj.property1 != null && obj.property1 != string.Empty)
					{
						// A third property1 segment of "r" replaces every earlier result with a
						// 10-in-100 roll (values 91 to 99). Otherwise a second segment of
						// "hostile" marks the NPC with the id "hostile".
						string[] reqProps = obj.property1.Split('*');
						if(reqProps.Length > 2 && reqProps[2] == "r")
						{
							int val = Random.Range(0,100);
							if(val > 90)
							{
								theycanTalk = true;
							}
							else
							{
								theycanTalk = false;
							}
						}
						else if (reqProps.Length>1 && reqProps[1] =="hostile")
						{
							isHostile = true;
						}
					}





					// When theycanTalk is false the NPC is not created at all, so the name covers
					// whether it exists, not only whether it can speak.
					if(theycanTalk)
					{
						NPC toMake = new NPC();
						toMake.sortZ = 0;
						toMake.tmxobject = obj;
						toMake.setupNPC(obj,map);
						if(loaded)
						{
							toMake.setTotallyAtPosition(posForObj);
						}
						if(toMake.sortZ == 0)
							toMake.sortZ = 4;
						// Whatever sortZ setupNPC left, the final value is 2 for traders and 3 for
						// everyone else.
						if(toMake.isTrader)
						{
							toMake.sortZ = 2;
						}
						else
						{
							toMake.sortZ = 3;
						}
						// On a fresh build the NPC is aligned to a background tile, and that point
						// becomes its desired position before the one-pixel lift below.
						if(!loaded)
						{
							SnapFContainerToTile(toMake);
							toMake.desiredPosition = toMake.GetPosition();
						}
						if(isHostile)
						{
							toMake.id = "hostile";
						}
						map.AddChild(toMake);
						toMake.y ++;
						toMake.desiredPosition.y ++;
						toMake.SetAtDesiredPosition();
						toMake.onGround = true;

						npcs.Add(toMake);
						// After being listed, a fresh NPC is snapped again and lowered by a
						// quarter of its height. This runs after SetAtDesiredPosition, so y ends
						// up there while desiredPosition keeps the lifted value.
						if(!loaded)
						{
							SnapFContainerToTile(toMake);
							toMake.y -= toMake.height/4;
						}
					}
				}
				else if(obj.type == "platform")
				{
					if(obj.name == "movingPlatform")
					{
						// property1 and property2 must both parse as floats and are passed to the
						// moving platform's constructor.
						movingPlatform toMake = new movingPlatform(posForObj,float.Parse(obj.property1), float.Parse(obj.property2));
						toMake.tmxobject = obj;
						toMake.sortZ = 4;
						map.AddChild(toMake);
						specialTiles.Add(toMake);
					}
					else if(obj.name == "crumblePlatform")
					{
						Vector2 getGridVECT = posForObj;
						getGridVECT = getGridVectByVector(getGridVECT);

						specialTile toMake = new specialTile();
						toMake.x = getGridVECT.x;
						toMake.tmxobject = obj;
						toMake.y = getGridVECT.y;
						toMake.setAsCrumblingPlatform(obj.property1);
						toMake.sortZ = 4;
						map.AddChild(toMake);
						toMake.descriptor = "this doesn't seem safe";
						specialTiles.Add(toMake);
						// The crumble delay comes from property2 and is set after the platform is
						// configured and added.
						toMake.cooldown = float.Parse(obj.property2);
					}
					else if(obj.name == "crumbleRoof")
					{
						Vector2 getGridVECT = posForObj;
						getGridVECT = getGridVectByVector(getGridVECT);

						specialTile toMake = new specialTile();
						toMake.x = getGridVECT.x;
						toMake.y = getGridVECT.y;
						toMake.setAsCrumblingRoof(obj.property1);
						toMake.sortZ = 4;
						map.AddChild(toMake);
						toMake.tmxobject = obj;
						specialTiles.Add(toMake);
						toMake.descriptor = "This looks like it can collapse";
					}

					else if(obj.name == "dripper")
					{
						Vector2 getGridVECT = posForObj;
						getGridVECT = getGridVectByVector(getGridVECT);

						specialTile toMake = new specialTile();
						toMake.tmxobject = obj;
						toMake.x = getGridVECT.x;
						toMake.y = getGridVECT.y;

						toMake.setAsDripper(obj.property1);
						// This adds a random stagger between 0 and whatever cooldownog holds after
						// setAsDripper. Example: property2 "2" with a prior cooldownog of 1 gives
						// a start between 2 and 3, which spreads the drippers out.
						toMake.cooldownog = float.Parse(obj.property2)+Random.Range(0,toMake.cooldownog);
						toMake.cooldown = toMake.cooldownog;
						toMake.sortZ = 4;
						map.AddChild(toMake);
						toMake.descriptor = "The substance falling from this point might be hazardous";
						specialTiles.Add(toMake);
					}
					else if(obj.name == "platform")
					{

						if(obj.property2 != null && obj.property2 != string.Empty)
						{

							// property2 "pl=zone&N" keeps the platform only while that zone is at
							// exactly level N.
							string[] reqProps = obj.property2.Split('=');
							if(reqProps[0] == "pl")
							{
								string[] plsplt = reqProps[1].Split('&');
								int nr = int.Parse(plsplt[1]);
								if(StatsAndModiferManager.getPlanetZoneLevel(plsplt[0]) != nr)
								{
									continue;
								}
							}
						}

						Vector2 platPositions = posForObj;
						Vector2 gridPoints = getGridVectByVector(platPositions);

						// The platform fills the grid cell one row above the snapped point,
						// clamped into the obstacle layer's temporary tile array. A new TMXTile
						// replaces whatever was in that cell, takes its sprite from property1, and
						// is drawn at the snapped point.
						int[] positions = map.getGridPositionForVector(gridPoints);
						positions[1] -= 1;
						if(positions[0] < 0)
						{
							positions[0] = 0;
						}
						if(positions[1]<0)
						{
							positions[1] = 0;
						}
						// Each axis is clamped on its own, so both can be pulled back into
						// bounds.
						if(positions[0] >=obstacles.tempTiles.GetLength(0))
						{
							positions[0] = obstacles.tempTiles.GetLength(0) -1;
						}
						if(positions[1] >=obstacles.tempTiles.GetLength(1))
						{
							positions[1] = obstacles.tempTiles.GetLength(1) -1;
						}

						obstacles.tempTiles[positions[0],positions[1]] = new TMXTile();
						obstacles.tempTiles[positions[0],positions[1]].setSprite(obj.property1);

						map.AddChild(obstacles.tempTiles[positions[0],positions[1]]);

						obstacles.tempTiles[positions[0],positions[1]].x = gridPoints.x;
						obstacles.tempTiles[positions[0],positions[1]].y = gridPoints.y;




						specialTile toMake = new specialTile();

						toMake.tmxobject = obj;
						toMake.x = gridPoints.x;
						toMake.y = gridPoints.y;

						// These write the tile's position back into the object.
						obj.spot.y = toMake.y;
						obj.spot.x= toMake.x;

						// Only the temporary tile is added to the map; the special tile here is
						// listed without a visual. Writing the snapped position into spot lets a
						// manual load use it directly.
						specialTiles.Add(toMake);
					}
				}
				else if(obj.type == "data")
				{
					// property2 split on '='. With three or more parts, such as "x=zone=3", a
					// drop-zone item appears while that zone is below level 3. A single
					// "objective" part shows an objective item until the level is complete and
					// otherwise skips the object. In every other case the code falls through to
					// the plain data item below.
					if(obj.property2 != null && obj.property2 != string.Empty)
					{
						string[] dat = obj.property2.Split('=');
						if(dat.Length >2)
						{
							if(StatsAndModiferManager.getPlanetZoneLevel(dat[1]) < int.Parse(dat[2]))
							{
								DROPdata toMake = new DROPdata(obj.name);
								toMake.tmxobject = obj;
								toMake.setupOutline();
								toMake.setOutlineColor(Color.yellow);
								toMake.isPickup = false;
								toMake.detailString = obj.property1;
								toMake.setTotallyAtPosition(posForObj);
								toMake.setAsDropZoneData(dat[1],int.Parse(dat[2]));
								dropItems.Add(toMake);
								map.AddChild(toMake);
								toMake.sortZ = 4;
								if(obj.property1 != null && obj.property1 != string.Empty)
								{
									// property1 "qi=N" turns the item into one that gives quest
									// item N and replaces its detail text.
									string[] prsp = obj.property1.Split('=');
									if(prsp[0] == "qi")
									{
										toMake.detailString = "New Item added to log";
										toMake.givesQuestItem = true;
										toMake.questItem = int.Parse(prsp[1]);
									}
								}
								continue;
							}
						}
						else if (dat.Length == 1)
						{
							if(dat[0] == "objective" && !StatsAndModiferManager.isPlanetComplete(level))
							{
								DROPdata toMake = new DROPdata(obj.name);
								toMake.tmxobject = obj;
								toMake.isPickup = false;
								toMake.setupOutline();
								toMake.setOutlineColor(Color.yellow);
								toMake.detailString = obj.property1;
								toMake.setTotallyAtPosition(posForObj);
								toMake.setAsObjective(obj.property1);
								toMake.adjustPLanetLevel = false;
								dropItems.Add(toMake);
								map.AddChild(toMake);
								toMake.sortZ = 4;
								if(obj.property1 != null && obj.property1 != string.Empty)
								{
									string[] prsp = obj.property1.Split('=');
									if(prsp[0] == "qi")
									{
										toMake.detailString = "New Item added to log";
										toMake.givesQuestItem = true;
										toMake.questItem = int.Parse(prsp[1]);
									}
								}
								continue;
							}
							else if (dat[0] == "objective")
							{
								continue;
							}
						}
					}
					// Reached both by plain data objects and by drop-zone objects whose zone level
					// already meets the target, so a non-empty property1 still yields a data item
					// then.
					if(obj.property1 != null && obj.property1 != string.Empty)
					{
						DROPdata toMake = new DROPdata(obj.name);
						toMake.tmxobject = obj;
						toMake.isPickup = false;
						toMake.detailString = obj.property1;
							toMake.setupOutline();
						toMake.setOutlineColor(Color.yellow);
						toMake.setTotallyAtPosition(posForObj);
						toMake.setAsJustData(obj.property1);
						toMake.justData = true;
						toMake.adjustPLanetLevel = false;
						dropItems.Add(toMake);
						map.AddChild(toMake);
						toMake.sortZ = 4;

						if(obj.property1 != null && obj.property1 != string.Empty)
						{
							string[] prsp = obj.property1.Split('=');
							if(prsp[0] == "qi")
							{
								toMake.detailString = "New Item added to log";
								toMake.givesQuestItem = true;
								toMake.questItem = int.Parse(prsp[1]);
							}
						}
					}
				}
				else if(obj.type == "dropItem")
				{
					string pleaseID = string.Empty;
					// property1 is a unique item id; if it is already recorded the item is not
					// placed again, and otherwise the id marks the item as unique.
					if(obj.property1 != null && obj.property1 != string.Empty)
					{
						if(StatsAndModiferManager.hasID(obj.property1))
						{
							continue;
						}
						pleaseID = obj.property1;
					}


					if(obj.name != "coin" && obj.name != "gcoin" && obj.name != "ccoin" && obj.name != "scoin")
					{
						DroppableItem toMake = MasterItemGenerator.generateDropItemByString(obj.name);
						// Names the item generator does not know produce no object and are
						// skipped.
						if(toMake == null)
						{
							continue;
						}
						toMake.tmxobject = obj;
						toMake.x = posForObj.x;
						toMake.y = posForObj.y;
						toMake.desiredPosition.x = posForObj.x;
						toMake.desiredPosition.y = posForObj.y;
						map.AddChild(toMake);
						dropItems.Add(toMake);
						toMake.sortZ = 3;

						toMake.setYvecTo(0);
						toMake.setXvecTo(0);

						if(pleaseID != string.Empty)
						{
							toMake.id = pleaseID;
							toMake.isUnique = true;
						}
					}
					else
					{
						Coin toMake = new Coin();

						toMake.tmxobject = obj;
						toMake.setTotallyAtPosition(posForObj);
						toMake.setYvecTo(0);
						toMake.setXvecTo(0);
						// "gcoin" is gold and "scoin" silver; both "ccoin" and plain "coin" become
						// copper.
						if(obj.name == "gcoin")
						{
							toMake.SetAsGold();
						}
						else if(obj.name =="ccoin")
						{

							toMake.SetAsCopper();
						}
						else if(obj.name =="scoin")
						{
							toMake.SetAsSilver();
						}
						else
						{
							toMake.SetAsCopper();
						}
						coins.Add(toMake);
						map.AddChild(toMake);
						toMake.sortZ = 3;
					}
				}
				else if(obj.type == "sprite")
				{
					bool skipSprite = false;
					if(obj.property2 != null && obj.property2 != string.Empty)
					{

						string[] props = obj.property2.Split('*');
						foreach(string prop in props)
						{

							if(prop == "cmplt")
							{

								if(StatsAndModiferManager.isPlanetComplete(level)|| StatsAndModiferManager.isPlanetComplete(objectivePlanet))
								{
									skipSprite = true;
									break;
								}
							}
						}

					}
					if(skipSprite)
					{
						continue;
					}
					// The special tile is listed but not drawn; the visible part is a separate
					// FSprite.
					specialTile toMake = new specialTile();
					toMake.tmxobject = obj;
					specialTiles.Add(toMake);

					if(!loaded)
					{
						posForObj = getGridVectByVector(posForObj);
					}
					FSprite toMake2 = new FSprite(obj.name);
					toMake2.x = posForObj.x;
					toMake2.y = posForObj.y;

					toMake.x = posForObj.x;
					toMake.y = posForObj.y;
					map.AddChild(toMake2);
					toMake2.sortZ = 2;

					if(obj.property1 != null && obj.property1 != string.Empty)
					{
						// "moveback" draws the sprite behind its siblings in the map.
						if(obj.property1 == "moveback")
						{
							toMake2.sortZ = 0;
							toMake2.MoveToBack();
						}
					}
					if(!loaded)
					{
						if(obj.property2 != null && obj.property2 != string.Empty)
						{
							// "ignorePos" places the sprite at the flipped but unsnapped object
							// point, which matters only on a fresh build.
							if(obj.property2 == "ignorePos")
							{
								toMake2.x = originalPos.x;
								toMake2.y = originalPos.y;
							}
						}
					}
				}
				else if(obj.type == "smoke")
				{
					// Smoke emitters are always snapped, loaded or not, and property1 must parse
					// as a float.
					Vector2 posForInte = getGridVectByVector(posForObj);
					specialTile toMake = new specialTile();
					toMake.tmxobject = obj;
					toMake.x = posForInte.x;
					toMake.y = posForInte.y;
					toMake.setAsSmoker();
					toMake.cooldownog = float.Parse(obj.property1);
					map.AddChild(toMake);
					specialTiles.Add(toMake);
				}
				else if(obj.type == "reveal")
				{
					specialTile toMake = new specialTile();
					toMake.tmxobject = obj;
					toMake.revealsMap = true;

					toMake.touchToActivate = true;
					toMake.width = obj.width;
					toMake.height = obj.height;
					toMake.canInteract = true;
					toMake.x = posForObj.x;
					toMake.y = posForObj.y;

					map.AddChild(toMake);
					toMake.cooldown = 1.2f;

					specialTiles.Add(toMake);
					// The id gets a random suffix from 0 to 99999, so two reveal tiles can end up
					// with the same id.
					toMake.id = "reveal"+Random.Range(0,100000);
					Debug.Log ("added reveal");
				}
				else if(obj.type == "bug")
				{
					continue;
				}
				else if(obj.type == "usable")
				{
					specialTile toMake = new specialTile();
					toMake.setSprite(obj.name);
					toMake.SetAsUsable(obj.property1);
					toMake.tmxobject = obj;
					specialTiles.Add(toMake);
					if(!loaded)
					{
						posForObj = getGridVectByVector(posForObj);
					}
					toMake.x = posForObj.x;
					toMake.y = posForObj.y;
					map.AddChild(toMake);
					toMake.sortZ = 2;
					if(!loaded)
					{
						if(obj.property2 != null && obj.property2 != string.Empty)
						{
							if(obj.property2 == "ignorePos")
							{
								toMake.x = originalPos.x;
								toMake.y = originalPos.y;
							}
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Linear search that returns the first node with the given id, or null when none matches or
	/// before generateGameObjects has created the list.
	/// </summary>
	public ResourceNode getResourceNodeById(string str)
	{
		if(resources != null)
		{
			for(int i = 0; i < resources.Count;i++)
			{
				if(resources[i].id == str)
				{
					return resources[i];
				}
			}
		}
		return null;
	}
	/// <summary>
	/// Rounds a world point to its tile's reference point. Example: mapHeight 640 and v (37, 500)
	/// give grid (1, 10), and back x = 1*16 + 8 = 24 and y = 640 - 160 + 16 = 496.
	/// </summary>
	public Vector2 getGridVectByVector(Vector2 v)
	{
		int[] thePointInGrid = getGridPositionForVector(v);

		Vector2 gridVector = new Vector2(thePointInGrid[0]*16 +8,(map.mapHeight)  -(thePointInGrid[1]*16)+16) ;
		return gridVector;
	}
	/// <summary>
	/// Returns the point a fraction t of the way from p0 to p1; t above 1 goes past p1 and negative
	/// t goes behind p0.
	/// </summary>
	Vector2 IntermediatePoint (Vector2 p0, Vector2 p1, float t)
	{
	var dir = p1 - p0;
	
	var distance = dir.magnitude;
	if (distance == 0f) return p0; // Avoid division by zero.
	
	var ndir = dir / distance; // Normalized direction
	
	return p0 + (ndir * (distance*t));
	}

	/// <summary>
	/// Uses the same formula as getGridPositionForVector, applied to the actor's desired position
	/// rather than its current one.
	/// </summary>
	public int[] getActorGridposition(CRactor player)
	{
		int[] toR = new int[2];
		int xx = (int)Mathf.Floor((player.desiredPosition.x-8)/16);
		int yy = (int)Mathf.Floor((map.mapHeight - player.desiredPosition.y + 16+8)/16);
		toR[0] = xx;
		toR[1]=yy;
		return toR;
	}
	public int[] getGridPositionForVector(Vector2 v)
	{
		int[] toR = new int[2];

		// Floor keeps points left of x = 8 or below the grid at negative indices; for example x 5
		// gives floor(-3/16) = -1. Callers that index arrays must clamp, as the platform branch
		// does.
		int xx = (int)Mathf.Floor((v.x-8)/16);
		int yy = (int)Mathf.Floor((map.mapHeight - v.y + 16+8)/16);

		toR[0] = xx;
		toR[1]=yy;
		return toR;
	}
	/// <summary>
	/// Moves c onto a background tile whose bounding box contains its current position. Every tile
	/// is tested against the original point, so if several match, the last one wins, and if none
	/// match c is left unchanged.
	/// </summary>
	public void SnapFContainerToTile(FContainer c)
	{
		Vector2 pp = new Vector2(c.x,c.y);
		for(int i = 0; i< background.tiles.Count;i++)
		{
			if(background.tiles[i].boundingBox().Contains(pp))
			{
				c.x = background.tiles[i].x;
				c.y= background.tiles[i].y;
			}
		}
	}
}
