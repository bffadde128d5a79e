/*
 * Builds a random tile map from a grid of rooms, each room eight strings of ten characters.
 * generateAllRooms makes a solid room for every cell. createSolutionPath walks a random route
 * through the grid and swaps in layouts from PlanetData. generateTopLayer prepends an extra row
 * with an open room above the route's first room. mergeStrings flattens all rooms into one string,
 * bottom tile row first, generateBoarder walls it, and generateGraphics turns each '0' into a
 * 16-pixel obstacle tile. The steps must run in this order, since each reads what the one before
 * left in rooms or on the map.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LevelGenerator : FNode
{
	#region Premade Map Stuff
	/// <summary>
	/// width and height count rooms, not tiles: a room is 10 tiles wide and 8 tall, and a tile is
	/// 16 pixels. Both are rounded up to even numbers before any rooms exist, so 5 by 3 becomes 6
	/// by 4.
	/// </summary>
	public static TMXMap generateLevel(int width, int height, PlanetData data)
	{
	#region Basic map generation
		TMXMap mapp = new TMXMap();
		mapp.isRandom = true;

		mapp.tileWidth = 16;
		mapp.tileHeight = 16;
		mapp.mapWidth = width;
		mapp.mapHeight = height;

		// Loaded before generateGraphics gives each tile its sprite.
		Futile.atlasManager.LoadAtlas("Atlases/tileset_human");

		// mapWidth and mapHeight above hold the unrounded values only until the pixel sizes
		// overwrite them below.
		if(width % 2 > 0)
			width++;
		if(height % 2 > 0)
			height++;

		List<LGobject> rooms = new List<LGobject>();
		generateAllRooms(rooms, width, height); //fills rooms with basic rooms so they can be filled later

		createSolutionPath(rooms, width, height, mapp, data); //do we need the map here

		// Must follow createSolutionPath, which sets mapp.enterSpot to the route's starting
		// column.
		generateTopLayer(rooms, width, mapp.enterSpot, data);

		// Counts the row of rooms generateTopLayer just inserted, so mergeStrings reads width *
		// (height + 1) rooms.
		height++;
		mapp.mapHeight = height;

		string s = mergeStrings(rooms, width, height); //puts everything into a string

		s = generateBoarder(s, width, height); //instantiates the boarder on the edges

	#endregion

		generateGraphics(mapp, s, width, height);

		// Pixel sizes: width 4 and height 5, counting the extra row, give 640 by 640.
		mapp.mapHeight = height * 8 * 16;
		mapp.mapWidth = width * 10 * 16;

		// These restate the tile counts generateGraphics wrote.
		mapp.rowLength = width * 10;//x or width
		mapp.columnLength = height * 8;

		return mapp;
	}

	/// <summary>
	/// Each new room is inserted at index 0, so the first one made ends up last. That is why the
	/// open room is made at i = width-1-enter: with width 4 and enter 1 it is made at i = 2 and
	/// lands at index 1, above column 1 of the route's start row. Every other column gets a random
	/// top room from PlanetData.
	/// </summary>
	static void generateTopLayer(List<LGobject> rooms, int width, int enter, PlanetData datas)
	{
		for(int i = 0; i < width; i++)
		{
			LGobject r = new LGobject();
			List<string> temp = new List<string>();
			if(i != (width - 1) - enter)
			{
				r = datas.getRandomTop();
			}
			else
			{
				// All 'x', so generateGraphics draws nothing solid in this room.
				for(int n = 0; n < 8; n++)
				{
					temp.Add("xxxxxxxxxx");
				}
				r.room = temp;
			}
			rooms.Insert(0, r);
		}
	}

	/// <summary>
	/// Visits each empty cell of the obstacle grid, and the eight cells around each special tile,
	/// turning grid cells into pixel positions.
	/// </summary>
	public static void generateOpenPointsForPremadeMap(TMXMap map, TMXLayer obstacles, List<ladder> ladders, List<specialTile> specials) //you need to consider where the tiles have been placed since the first generation
	{
		for(int x = 0; x < obstacles.tempTiles.GetLength(0); x++)
		{
			for(int y = 0; y < obstacles.tempTiles.GetLength(1); y++)
			{
				if(obstacles.tempTiles[x, y] != null)
				{
					continue; //dont check that block
				}
				// A cell's pixel center is x*16+8 across and columnLength*16 - y*16 measured from
				// the bottom, so gridY 0 is the top row.
				if(map.getTileDistanceForVector2(new Vector2(x * 16 + 8, (map.columnLength * 16) - y * 16), obstacles, ladders, specials) < 8)
				{
					if(obstacles.tempTiles[x,y] == null)
					{
						int xx = x * 16 + 8;
						int yy = (int)map.mapHeight - y * 16;
						Vector2 v = new Vector2(xx, yy);
					}
				}
			}
		}

		if(specials != null)
		{
			foreach(specialTile t in specials)
			{
				// Adds 8 to the tile position to reach its center before taking its grid cell,
				// then moves one row in gridY.
				int[] gridPosition = map.getGridPositionForVector(new Vector2(t.GetPosition().x + 8, t.GetPosition().y + 8));
				gridPosition[1] = gridPosition[1] - 1;

				List<int[]> spotsToCheck = new List<int[]>();
				spotsToCheck.Add(new int[]{gridPosition[0] - 1, gridPosition[1] + 1});
				spotsToCheck.Add(new int[]{gridPosition[0], gridPosition[1] + 1});
				spotsToCheck.Add(new int[]{gridPosition[0] + 1, gridPosition[1] + 1});

				spotsToCheck.Add(new int[]{gridPosition[0] - 1, gridPosition[1] - 1});
				spotsToCheck.Add(new int[]{gridPosition[0], gridPosition[1] - 1});
				spotsToCheck.Add(new int[]{gridPosition[0] + 1, gridPosition[1] - 1});

				spotsToCheck.Add(new int[]{gridPosition[0] + 1, gridPosition[1]});
				spotsToCheck.Add(new int[]{gridPosition[0] - 1, gridPosition[1]});

				foreach(int[] n in spotsToCheck)
				{
					if(n[0] <= 0 || n[1] <= 0 || n[0] >= map.rowLength || n[1] >= map.columnLength)
					{
						//spots dont exist
					}
					else
					{
						if(obstacles.tempTiles[n[0], n[1]] == null)
						{
							int xx = n[0] * 16 + 8;
							int yy = (int)map.mapHeight - n[1] * 16;
							Vector2 v = new Vector2(xx, yy);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The rooms list is laid into grid[x, y] in reading order. The walk then starts from a random
	/// column of row height-1 and moves toward row 0, one room per step, giving each room on the
	/// route a type and a layout from data.
	/// </summary>
	static void createSolutionPath(List<LGobject> rooms, int width, int height, TMXMap mapp, PlanetData data) //creates a path from the bottom to the finish, the dumbest way ever, while the rest of the map is generated somewhat randomly
	{
		LGobject[,] grid = new LGobject[width, height];
		int currentY = height - 1;
		int currentX = 0;
		// rooms[i] goes to x = i % width and y = height-1 - i / width. With width 4, rooms[5]
		// lands in grid[1, height-2].
		for(int i = 0; i < rooms.Count; i++)
		{
			grid[currentX, currentY] = rooms[i];
			currentX ++;
			if(currentX >= width)
			{
				currentX = 0;
				currentY --;
			}
		}

		#region Totally real and functional path generation
			int startMapNumber = UnityEngine.Random.Range(0, width);
			int currentLocation = height - 1;
			mapp.enterSpot = startMapNumber;
			bool endReached = false;
		
			// Clear and Add refill the start room's existing list in place. The loop below refills
			// it from data once it settles the room's type.
			grid[startMapNumber, currentLocation].room.Clear();
			List<string> temppp = getClearedPrefab();
			for(int i = 0; i < temppp.Count; i++)
			{
				grid[startMapNumber, currentLocation].room.Add(temppp[i]);
			}
			// Route room types: 1 horizontal, 2 vertical, 3 or 4 a vertical room the route leaves
			// to the right or left, 5 or 6 a horizontal room entered moving right or left and then
			// left upward.
			grid[startMapNumber, currentLocation].roomType = 2;
		
			
		// The direction of the last move that did not end the walk; it is used to block reversing.
		int lastRoomFrom = 2;
		LGobject lastRoom = grid[startMapNumber, currentLocation];
		lastRoom.directionGeneratedFrom = 2; //sets first room as being generated vertically

		bool addedHAffirst = true;

		List<LGobject> verticalRooms = new List<LGobject>();

		while(!endReached)
		{
			int moveDirection = UnityEngine.Random.Range(0, 3); //go left (0) go right(1) go up(2)
			
			
			if(addedHAffirst) //we add the first horizontal sections
			{

				addedHAffirst = false;
				// The first move is forced sideways. In an inner column it is a coin toss (51 to
				// 99 goes right, so right wins 49 times in 100); column 0 always goes right and
				// the last column always goes left.
				if(startMapNumber > 0 && (startMapNumber + 1) < width)
				{
					int randNum2 = UnityEngine.Random.Range(0, 100);
					if(randNum2 > 50)
					{
						moveDirection = 1; //go right
					}
					else
					{
						moveDirection = 0; //go left
					}
				}
				else if(startMapNumber <= 0)
				{
					moveDirection = 1; 
				}
				else if((startMapNumber + 1) >= width)
				{
					moveDirection = 0; //go left
				}
			}
			
			// An up draw is rerolled once, so up comes 1 time in 9 and each side 4 in 9, before
			// the checks below turn some side moves into up.
			if(moveDirection == 2) //be less likely to go up
			{
				moveDirection = UnityEngine.Random.Range(0, 3); //we dont add weight to letting the map go left or right
			}
			
			// A sideways move opposite to the last one becomes up, so the route never doubles back
			// over a room.
			if(lastRoomFrom == 1 && moveDirection == 0) //we cant allow the player to go backwards, so change the moveDirection
			{
				moveDirection = 2; //go up
			}
			else if(lastRoomFrom == 0 && moveDirection == 1)
			{
				moveDirection = 2; //go up
			}
			
			
			
			if(moveDirection == 3) //we can never be 3 though
			{
				moveDirection = 2;
			}
			
			// A sideways move off the grid edge becomes up too; with width 1 every move is up.
			if(moveDirection == 1 && ((startMapNumber + 1) >= width)) //edge case
			{
				moveDirection = 2;
			}
			
			if(moveDirection == 0 && (startMapNumber - 1) < 0)
			{
				moveDirection = 2;
			}
			
			
			// Going up lowers currentLocation toward row 0. The move alone types the new room 2 or
			// 1; its final type is set when the route leaves it.
			if(moveDirection == 2) //go up
			{
				currentLocation--;
				grid[startMapNumber, currentLocation].roomType = 2;
				verticalRooms.Add(grid[startMapNumber, currentLocation]);
			}
			else if(moveDirection == 1) //go right
			{
				startMapNumber++;
				grid[startMapNumber, currentLocation].roomType = 1;	
			}
			else if(moveDirection == 0) //go left
			{
				startMapNumber--;
				grid[startMapNumber, currentLocation].roomType = 1;
			}
				
			// The walk only ends with an up move into row 0, so it needs height of at least 2,
			// which the even rounding gives for any positive height.
			if(moveDirection == 2 && currentLocation <= 0) //we can exit now
			{
				endReached = true;
				grid[startMapNumber, currentLocation].directionGeneratedFrom = moveDirection;
				

				// The room just entered always has type 2 here, so only the second branch can
				// retype lastRoom. Both rooms then get layouts from data.
				if(lastRoom.roomType == 2 && grid[startMapNumber, currentLocation].roomType == 1)
				{
						if(moveDirection == 1)
						{
						lastRoom.roomType = 3;
						}
						else if(moveDirection == 0)
						{
						lastRoom.roomType = 4;
						}
				}
				else if(lastRoom.roomType == 1 && grid[startMapNumber, currentLocation].roomType == 2)
				{
						if(lastRoom.directionGeneratedFrom == 1) //right
						{
						lastRoom.roomType = 5;
						}
						else if(lastRoom.directionGeneratedFrom == 0) //left
						{
						lastRoom.roomType = 6;
						}
				}

				setRoomByPrefabNumber(lastRoom, data);
				setRoomByPrefabNumber(grid[startMapNumber, currentLocation], data);
			}
			else
			{
				grid[startMapNumber, currentLocation].directionGeneratedFrom = moveDirection;
				// The room being left is retyped by the turn it makes: vertical then right is 3,
				// vertical then left is 4. A horizontal room followed by up is 5 or 6, depending
				// on the side it was entered from.
				if(lastRoom.roomType == 2 && grid[startMapNumber, currentLocation].roomType == 1)
				{
						if(moveDirection == 1)
						{
							lastRoom.roomType = 3;
						}
						else if(moveDirection == 0)
						{
							lastRoom.roomType = 4;
						}
				}
				else if(lastRoom.roomType == 1 && grid[startMapNumber, currentLocation].roomType == 2)
				{
						if(lastRoom.directionGeneratedFrom == 1) //right
						{
							lastRoom.roomType = 5;
						}
						else if(lastRoom.directionGeneratedFrom == 0) //left
						{
							lastRoom.roomType = 6;
						}
				}
				// The room being left gets its layout now; the new room waits until the route
				// leaves it or ends.
				setRoomByPrefabNumber(lastRoom, data);
				lastRoom = grid[startMapNumber, currentLocation];
				lastRoomFrom = moveDirection;
			}
			
		}
			
		#endregion

		// Post-generation relfections
		// Add some fun extras to the rooms
		for(int q = 0; q < rooms.Count / 2; q++) //we pick half as many random spots as there are rooms
		{
			// rooms still holds width*height rooms here, so a 4 by 4 grid gets 8 tries. The same
			// cell can be drawn more than once.
			int randomX = UnityEngine.Random.Range(0, width);
			int randomY = UnityEngine.Random.Range(0, height);
			
			LGobject temp = grid[randomX, randomY];
			
			if(temp.roomType == 99) //empty room, no path through it
			{
				List<LGobject> spotsToCheck = new List<LGobject>();
				
				if(randomX+1 < width && grid[randomX+1, randomY].roomType != 99)
				{
					// Every neighbor not of type 99 gets its directionGeneratedFrom overwritten,
					// picked or not. The value gives its side relative to this cell: 1 on the
					// right, 0 on the left, 3 for y+1 (the row drawn above) and 2 for y-1 (the row
					// drawn below).
					spotsToCheck.Add(grid[randomX+1, randomY]);
					grid[randomX+1, randomY].directionGeneratedFrom = 1;
				}
				
				if(randomX-1 > 0 && grid[randomX-1, randomY].roomType != 99)
				{
					spotsToCheck.Add(grid[randomX-1, randomY]);
					grid[randomX-1, randomY].directionGeneratedFrom = 0;
				}
				
				if(randomY+1 < height && grid[randomX, randomY+1].roomType != 99)
				{
					spotsToCheck.Add(grid[randomX, randomY+1]);
					grid[randomX, randomY+1].directionGeneratedFrom = 3;
				}
				
				if(randomY - 1 > 0 && grid[randomX, randomY-1].roomType != 99)
				{
					spotsToCheck.Add(grid[randomX, randomY-1]);
					grid[randomX, randomY-1].directionGeneratedFrom = 2;
				}

				
				if(spotsToCheck.Count > 0)
				{
					int randomPicker = UnityEngine.Random.Range(0, spotsToCheck.Count);
					LGobject pick = spotsToCheck[randomPicker];
					// Always true, since only neighbors not of type 99 were listed.
					if(pick.roomType != 99)
					{
						int pickRoomType = pick.roomType;
						int pickDirectionCameFrom = pick.directionGeneratedFrom;
					
						// The neighbor is swapped for a layout that opens toward the empty cell,
						// judged by the same-numbered prefabs in this class. Type 7 takes room 8,
						// open at the top, with the empty cell above; 8 takes room 7, open at the
						// bottom; 9 takes room 9, open on the left; 10 takes room 10, open on the
						// right. Turn rooms and earlier extras become 11, fully open, while other
						// pairs and type 11 stay unchanged.
						if(pickRoomType == 1 && pickDirectionCameFrom == 2)
						{
							pick.room = data.getRandomRoom8().room;
							pick.roomType = 7;
						}
						else if(pickRoomType == 1 && pickDirectionCameFrom == 3)
						{
							pick.room = data.getRandomRoom7().room;
							pick.roomType = 8;
						}
						else if(pickRoomType == 2 && pickDirectionCameFrom == 1)
						{
							pick.room = data.getRandomRoom9().room;
							pick.roomType = 9;
						}
						else if(pickRoomType == 2 && pickDirectionCameFrom == 0)
						{
							pick.room = data.getRandomRoom10().room;
							pick.roomType = 10;
						}
						else if(pickRoomType == 3 || pickRoomType == 4 || pickRoomType == 5 || pickRoomType == 6 || pickRoomType == 7 || pickRoomType == 8 || pickRoomType == 9 || pickRoomType == 10)
						{
							pick.room = data.getRandomRoom11().room;
							pick.roomType = 11;
						}
						
						
						temp.room = data.getRandomRoom11().room; //we have to do this, since we're assigning the array grid, not the original pointer. GRRR
						// Once any neighbor was listed, the empty cell itself becomes type 11,
						// even if the neighbor kept its layout.
						temp.roomType = 11;
					}
				}
			}
		}
		//end
	}
	
	/// <summary>
	/// Replaces the room's lines with a random layout from data for its type. Only types 1 to 6
	/// have a source; any other type leaves temp null and the copy loop throws after the log line.
	/// Copying 8 lines in, rather than assigning temp, keeps data's list out of the next Clear on
	/// this room.
	/// </summary>
	public static void setRoomByPrefabNumber(LGobject room, PlanetData data)
	{
		room.room.Clear();
		List<string> temp = null;
		if(room.roomType == 1)
		{
			temp = data.getRandomRoom1().room;
		}
		else if(room.roomType == 2)
		{
			temp = data.getRandomRoom2().room;
		}
		else if(room.roomType == 3)
		{
			temp = data.getRandomRoom3().room;
		}
		else if(room.roomType == 4)
		{
			temp = data.getRandomRoom4().room;
		}
		else if(room.roomType == 5)
		{
			temp = data.getRandomRoom5().room;
		}
		else if(room.roomType == 6)
		{
			temp = data.getRandomRoom6().room;
		}
		
		if(room.roomType < 0 || room.roomType > 6)
		{
			Debug.Log("wtf? " + room.roomType);
		}
		
		for(int i = 0; i < 8; i++)
		{
			room.room.Add(temp[i]);
		}
	}
	
	
	
	static List<string> ONEprefab()
	{
		List<string> rr = new List<string>();
		rr.Add("0000000000");
		rr.Add("0000000000");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("0000000000");
		rr.Add("0000000000");
		return rr;
	}
	/// <summary>
	/// A shaft through columns 2 to 7, top to bottom.
	/// </summary>
	static List<string> TWOprefab()
	{
		List<string> rr = new List<string>();
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		return rr;
	}
	/// <summary>
	/// Open at the top and on the right.
	/// </summary>
	static List<string> THREEprefab()
	{
		List<string> rr = new List<string>();
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxxxx");
		rr.Add("00xxxxxxxx");
		rr.Add("00xxxxxxxx");
		rr.Add("00xxxxxxxx");
		rr.Add("0000000000");
		rr.Add("0000000000");
		return rr;
	}
	/// <summary>
	/// Open at the top and on the left.
	/// </summary>
	static List<string> FOURprefab()
	{
		List<string> rr = new List<string>();
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("xxxxxxxx00");
		rr.Add("xxxxxxxx00");
		rr.Add("xxxxxxxx00");
		rr.Add("xxxxxxxx00");
		rr.Add("0000000000");
		rr.Add("0000000000");
		return rr;
	}
	/// <summary>
	/// Open on the left and at the bottom.
	/// </summary>
	static List<string> FIVEprefab()
	{
		List<string> rr = new List<string>();
		rr.Add("0000000000");
		rr.Add("0000000000");
		rr.Add("xxxxxxxx00");
		rr.Add("xxxxxxxx00");
		rr.Add("xxxxxxxx00");
		rr.Add("xxxxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		return rr;
	}
	/// <summary>
	/// Open on the right and at the bottom.
	/// </summary>
	static List<string> SIXprefab()
	{
		List<string> rr = new List<string>();
		rr.Add("0000000000");
		rr.Add("0000000000");
		rr.Add("00xxxxxxxx");
		rr.Add("00xxxxxxxx");
		rr.Add("00xxxxxxxx");
		rr.Add("00xxxxxxxx");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		return rr;
	}
	/// <summary>
	/// Corridor across, plus an opening at the bottom.
	/// </summary>
	static List<string> SEVENprefab()
	{
		List<string> rr = new List<string>();
		rr.Add("0000000000");
		rr.Add("0000000000");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		return rr;
	}
	/// <summary>
	/// Corridor across, plus an opening at the top.
	/// </summary>
	static List<string> EIGHTprefab()
	{
		List<string> rr = new List<string>();
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("0000000000");
		rr.Add("0000000000");
		return rr;
	}
	/// <summary>
	/// Shaft, plus an opening on the left.
	/// </summary>
	static List<string> NINEprefab()
	{
		List<string> rr = new List<string>();
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("xxxxxxxx00");
		rr.Add("xxxxxxxx00");
		rr.Add("xxxxxxxx00");
		rr.Add("xxxxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		return rr;
	}
	/// <summary>
	/// Shaft, plus an opening on the right.
	/// </summary>
	static List<string> TENprefab()
	{
		List<string> rr = new List<string>();
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxxxx");
		rr.Add("00xxxxxxxx");
		rr.Add("00xxxxxxxx");
		rr.Add("00xxxxxxxx");
		rr.Add("00xxxxxx00");
		rr.Add("00xxxxxx00");
		return rr;
	}
	static List<string> ELEVENprefab()
	{
		List<string> rr = new List<string>();
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		return rr;
	}

	
	/// <summary>
	/// A new all-'x' list on each call, so the caller can refill or keep it.
	/// </summary>
	static List<string> getClearedPrefab() //top level /exit
	{
		List<string> rr = new List<string>();
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		rr.Add("xxxxxxxxxx");
		return rr;
	}

	/// <summary>
	/// The first width*10 characters, the bottom tile row, all become '0', and in each later row
	/// the first and last characters do too. With width 2 the rows are 20 characters long:
	/// characters 0 to 19 become wall, then positions 1 and 20 of each row. The last row, the top,
	/// gets only side walls.
	/// </summary>
	static string generateBoarder(string mapString, int width, int height)
	{
		//IMPORTANT: we need to do math from the bottom of the screen, not the top
		int stringLength = (width * 10) * (height * 8);
		int oneRoomLength = width * 10;
		int countingCurrentRoomOn = 0;



		string s = String.Empty;

		for(int i = 0; i < mapString.Length; i++)
		{
			// Counts from 1 to width*10 within the current row, then resets to 0 at the row's end.
			countingCurrentRoomOn ++;

			if(i < oneRoomLength)
			{
				s += '0';
				if(countingCurrentRoomOn == oneRoomLength)
				{
					countingCurrentRoomOn = 0;
				}
			}
			else
			{
				if(countingCurrentRoomOn == 1)
				{
					s += '0';
				}
				else if(countingCurrentRoomOn == oneRoomLength) //if this is the last one
				{
					s += '0';
					countingCurrentRoomOn = 0;
				}
				else
				{
					s += mapString[i];
				}
			}
		}

		return s;
	}

	/// <summary>
	/// Reads the string bottom row first. x starts at 8, a tile center, and gridY starts at the
	/// highest row. After width*10 characters x passes width*160 and wraps to the next row up; with
	/// width 2 that happens when x reaches 328.
	/// </summary>
	static void generateGraphics(TMXMap map, string str, int widht, int height)
	{
		//what is our map width and height? widht * 16 (by 10) is the width, height will be the same, but the rowLength needs to be set to widht * 10
		map.rowLength = widht * 10;
		map.columnLength = height * 8;

		TMXTile[,] tiles = new TMXTile[widht * 10, height * 8];

		int stringLength = (widht * 10) * (height * 8);

		TMXLayer obstacles = new TMXLayer("obstacles");
		obstacles.tiles = new List<TMXTile>();

		float x = 8;
		float y = 8;

		int gridX = 0;
		int gridY = (height * 8) - 1;

		for(int i = 0; i < str.Length; i++)
		{
			// Only '0' makes a tile; any other character leaves that cell null in tempTiles.
			if(str[i] == '0')
			{
				TMXTile tile = new TMXTile();
				tile.gridx = gridX;
				tile.gridy = gridY;
				tile.setSprite("testTile");
				tile.x = x;
				tile.y = y;
				obstacles.AddChild(tile);
				tile.sortZ = 0;

				// tempTiles is indexed [gridX, gridY] with gridY 0 as the top row, the way
				// generateOpenPointsForPremadeMap reads it.
				tiles[gridX, gridY] = tile;
				obstacles.tiles.Add(tile);
			}


			x += 16;
			gridX ++;

			if(x > widht * 16 * 10)
			{
				x = 8;
				y += 16;
				gridX = 0;
				gridY --;
			}
		}

		obstacles.tempTiles = tiles;

		obstacles.sortZ = 1;
		// Replaces any layers the map held, leaving obstacles as its only layer.
		map.Layers = new List<TMXLayer>();
		map.Layers.Add(obstacles);
		map.AddChild(obstacles);
	}

	/// <summary>
	/// Starts with the last width rooms, the bottom row of rooms. For each tile line from 7 down to
	/// 0 it joins that line across those rooms, then moves up one row of rooms. With width 2 and
	/// height 3 the order is rooms 4-5, then 2-3, then 0-1, giving 480 characters, which is
	/// (2*10)*(3*8).
	/// </summary>
	static string mergeStrings(List<LGobject> rooms, int width, int height)
	{
		int minBoundry = width * height - width;
		int maxBoundry = width * height;
		string s = String.Empty;

		bool done = false;

		while(!done)
		{
			for(int i = 7; i > -1; i--)
			{
				for(int n = minBoundry; n < maxBoundry; n++)
				{
					s += rooms[n].room[i];
				}
			}

			minBoundry -= width;
			maxBoundry -= width;
			// Stops after rooms 0 to width-1, the top layer.
			if(minBoundry < 0)
			{
				done = true;
			}
		}

		return s;
	}

	/// <summary>
	/// Adds width*height rooms of eight all-'0' lines, fully solid. Each room gets its own list, so
	/// a later Clear or Add on one room leaves the others alone.
	/// </summary>
	static void generateAllRooms(List<LGobject> rooms, int width, int height)
	{
		int test = width * height;
		for(int numQ = 0; numQ < test; numQ++) //default rooms
		{
			List<string> prefabU = new List<string>();
			for(int i = 0; i < 8; i++)
			{
				prefabU.Add("0000000000");
			}
			LGobject room = new LGobject();
			room.room = prefabU;
			rooms.Add(room);
		}
	}

		#endregion
}
