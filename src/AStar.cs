/*
 * Computes paths for crewmen over a tile map in 16-unit steps and spreads the work across repeated
 * calls. GeneratePath checks and snaps the requested endpoints. It then does one of three things:
 * it attaches the crewman to a running search with matching endpoints, it replays a cached
 * finished search, or it seeds a new search and registers it in the static currentPaths list.
 * updatePaths is called repeatedly and advances the registered searches through update, and it
 * drops any search that breaks or runs out of tries. A finished search goes through finishPath,
 * which turns the parent chain into waypoints, gives them to each crewman with a drawn line and
 * markers, and caches the search in oldSearches for reuse. Step costs favour ground support,
 * ladders and vertical moves toward the goal.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

public class AStar : FNode
{
	public float maxJump;

	/// <summary>
	/// Finished searches with a non-empty saved path, capped at about 50, reused by GeneratePath
	/// when both endpoints are within 8 units.
	/// </summary>
	private static List<AStar> oldSearches;

	/// <summary>
	/// Candidate nodes; the one with the lowest f is expanded next, and entries within 8 units of
	/// each other count as the same point.
	/// </summary>
	private List<AStarNode> openNodes;

	private List<AStarNode> closedNodes;

	/// <summary>
	/// Route points recorded by finishPath, replayed by TakeOldPath for a later request with
	/// matching endpoints.
	/// </summary>
	private List<Vector2> savedpath;

	/// <summary>
	/// Node being expanded; null after seeding means no open neighbour was found, and update then
	/// flags the search as broken.
	/// </summary>
	private AStarNode currenNode;

	public bool complete;

	/// <summary>
	/// Node the path is read back from; set by update once the goal is reached, or by finishPath if
	/// it is still null.
	/// </summary>
	private AStarNode endNode;

	/// <summary>
	/// Searches still in progress, shared by all instances and advanced by updatePaths.
	/// </summary>
	public static List<AStar> currentPaths;

	/// <summary>
	/// Crewmen who will receive this search's result; crewman[0] leads and decides harvest
	/// cancelling, line colour and abort conditions.
	/// </summary>
	public List<Crewmen> crewman;

	/// <summary>
	/// Ground-snapped goal, 16 units above the ground tile or platform; it is also compared against
	/// the next start in GeneratePath.
	/// </summary>
	private Vector2 end;

	private Vector2 start;

	private TMXLayer obstacles;

	private List<CRobject> sprites;

	private TMXMap map;

	public bool finished;

	public List<ladder> ladders;

	public List<specialTile> specials;

	public bool broken;

	/// <summary>
	/// Work counter incremented by most lookups during the search.
	/// </summary>
	public int calculations;

	/// <summary>
	/// Neighbour evaluations so far; updatePaths abandons the search once this reaches maxTries.
	/// </summary>
	private int currentTries;

	private int maxTries = 5000;

	/// <summary>
	/// Expansion budget per updatePaths call, divided among all active searches.
	/// </summary>
	private int maxCalc = 650;

	/// <summary>
	/// Empties the cache of finished searches so later requests always search afresh.
	/// </summary>
	public static void ClearPaths()
	{
		if (oldSearches != null)
		{
			oldSearches.Clear();
		}
	}

	/// <summary>
	/// The crewman list is replaced before any checks, so an early return still leaves this
	/// instance with only c and with c's old path sprites cleared.
	/// </summary>
	public void GeneratePath(Crewmen c, Vector2 starting, Vector2 ending, TMXMap mapp, TMXLayer obstacle, List<ladder> ladder, List<specialTile> specialTiles)
	{
		crewman = new List<Crewmen>();
		if (c == null)
		{
			return;
		}
		c.clearTempSprites();
		if (c.pathsprite != null)
		{
			c.pathsprite.Clear();
			c.pathsprite.RemoveFromContainer();
		}
		crewman.Add(c);
		List<specialTile> platforms = new List<specialTile>();
		if (specialTiles != null)
		{
			for (int i = 0; i < specialTiles.Count; i++)
			{
				if (specialTiles[i].isPlatform)
				{
					platforms.Add(specialTiles[i]);
				}
			}
		}
		// Both points are shifted 4 units right before snapping; the start gets another 4 later, 8
		// in total.
		starting.x += 4f;
		ending.x += 4f;
		// Compares against the end kept from this instance's previous call (Vector2.zero on a new
		// instance), so a start within 10 units of it aborts.
		float distanceToPreviousEnd = Vector2.Distance(starting, end);
		if (distanceToPreviousEnd < 10f)
		{
			Debug.Log("too close bug");
			return;
		}
		Vector2 requestedEnd = new Vector2(ending.x, ending.y);
		// A target inside an obstacle tile is rejected, and a pending harvest (any item but
		// "ship") is cancelled.
		if (mapp.getATileFromVector2(ending, obstacle) != null && mapp.getATileFromVector2(ending, obstacle).boundingBox().Contains(ending))
		{
			if (crewman[0].goAndHarvest && crewman[0].itemToUse != string.Empty && !(crewman[0].itemToUse == "ship"))
			{
				crewman[0].goAndHarvest = false;
				crewman[0].clearUsing();
			}
			Debug.Log("inside a tile");
		}
		else
		{
			starting.x += 4f;
			ladders = ladder;
			specials = platforms;
			obstacles = obstacle;
			map = mapp;
			if (currentPaths == null)
			{
				currentPaths = new List<AStar>();
			}
			// Mathf.Floor returns a float, so the product is cast to int before the integer
			// halving; a 100 by 60 map gives 3000 tries.
			maxTries = (int)Mathf.Floor(mapp.mapWidth * mapp.mapHeight) / 2;
			List<AStar> emptySearches = null;
			// Detaches c from any search it already belongs to, so a crewman follows at most one
			// pending request.
			foreach (AStar currentPath in currentPaths)
			{
				for (int j = 0; j < currentPath.crewman.Count; j++)
				{
					// Each entry of the search's crewman list is checked in turn.
					Crewmen crewmen = currentPath.crewman[j];
					if (crewmen == c)
					{
						currentPath.crewman.Remove(crewmen);
						if (currentPath.crewman.Count <= 0)
						{
							if (emptySearches == null)
							{
								emptySearches = new List<AStar>();
							}
							emptySearches.Add(currentPath);
						}
						break;
					}
				}
			}
			// Empty searches are removed after the loop because removing them during the foreach
			// would invalidate the enumerator.
			if (emptySearches != null)
			{
				foreach (AStar item in emptySearches)
				{
					currentPaths.Remove(item);
				}
				emptySearches.Clear();
			}
			if (openNodes == null)
			{
				openNodes = new List<AStarNode>();
			}
			if (closedNodes == null)
			{
				closedNodes = new List<AStarNode>();
			}
			// Both endpoints snap to the nearest ground tile and then rise 16 units so they stand
			// on top of it.
			start = map.getClosestGroundTileToClick(starting, obstacles);
			end = map.getClosestGroundTileToClick(ending, obstacles);
			end.y += 16f;
			start.y += 16f;
			// Picks the platform nearest the raw target that lies within 8 units horizontally and
			// below it. The end moves onto that platform only if the platform is closer to the
			// target than the snapped ground point.
			float closestPlatformDistance = 1E+12f;
			specialTile specialTile = null;
			foreach (specialTile special in specials)
			{
				if (special.isPlatform)
				{
					float platformOffsetX = Mathf.Abs(special.x - ending.x);
					float platformDistance = Vector2.Distance(special.GetPosition(), ending);
					if (platformOffsetX < 8f && special.y < ending.y && platformDistance < closestPlatformDistance)
					{
						closestPlatformDistance = platformDistance;
						specialTile = special;
					}
				}
			}
			if (specialTile != null)
			{
				float groundEndDistance = Vector2.Distance(end, ending);
				float platformEndDistance = Vector2.Distance(specialTile.GetPosition(), ending);
				if (platformEndDistance < groundEndDistance)
				{
					end = specialTile.GetPosition();
					end.y += 16f;
				}
			}
			// Each branch of this cascade rejects one kind of unusable goal: the same spot, a zero
			// vector, near the top-right corner, more than 32 units sideways from the request,
			// outside the map width, no support beneath, a tile directly above, or a harvest
			// target more than 72 units vertically from the goal.
			if (start == end)
			{
				crewman[0].clearPath();
				crewman[0].stopAll();
			}
			else if (start == Vector2.zero || end == Vector2.zero)
			{
				Debug.Log("Vector2.zero bug");
				if (crewman[0].goAndHarvest && crewman[0].itemToUse != string.Empty && !(crewman[0].itemToUse == "ship"))
				{
					crewman[0].goAndHarvest = false;
					crewman[0].clearUsing();
				}
			}
			else
			{
				// The corner is taken as (mapWidth − 8, mapHeight − 8); any goal within 16 units
				// of it is rejected.
				Vector2 topRightCorner = new Vector2(mapp.mapWidth - 8f, mapp.mapHeight - 8f);
				float distanceToCorner = Vector2.Distance(end, topRightCorner);
				if (distanceToCorner <= 16f)
				{
					Debug.Log("top corner bug");
					if (crewman[0].goAndHarvest && crewman[0].itemToUse != string.Empty && !(crewman[0].itemToUse == "ship"))
					{
						crewman[0].goAndHarvest = false;
						crewman[0].clearUsing();
					}
				}
				else
				{
					// Measured against the request after the +4 shift, so a snapped end more than
					// 32 units sideways from that point fails.
					float endDriftX = Mathf.Abs(end.x - requestedEnd.x);
					if (endDriftX > 32f)
					{
						Debug.Log("didn't find right end spot");
						if (crewman[0].goAndHarvest && crewman[0].itemToUse != string.Empty && !(crewman[0].itemToUse == "ship"))
						{
							crewman[0].goAndHarvest = false;
							crewman[0].clearUsing();
						}
					}
					else if (end.x > mapp.mapWidth || end.x < 0f)
					{
						Debug.Log("out of bounds");
						if (crewman[0].goAndHarvest && crewman[0].itemToUse != string.Empty && !(crewman[0].itemToUse == "ship"))
						{
							crewman[0].goAndHarvest = false;
							crewman[0].clearUsing();
						}
					}
					else if (!tileUnder(end) && !c.goAndHarvest)
					{
						Debug.Log("couldn't find end ground");
					}
					else if (mapp.getATileFromVector2(new Vector2(end.x, end.y + 16f), obstacle) != null)
					{
						if (crewman[0].goAndHarvest && crewman[0].itemToUse != string.Empty && !(crewman[0].itemToUse == "ship"))
						{
							crewman[0].goAndHarvest = false;
							crewman[0].clearUsing();
						}
					}
					else if (crewman[0].goAndHarvest && crewman[0].itemToUse != string.Empty && !(crewman[0].itemToUse == "ship") && Mathf.Abs(ending.y - end.y) > 72f)
					{
						crewman[0].goAndHarvest = false;
						crewman[0].clearUsing();
					}
					else
					{
						// The start node is added first, so it sits at index 0 when the seeding
						// step later moves openNodes[0] to the closed list.
						AStarNode startNode = new AStarNode(start, start, end, getTileDistanceForVector2(start));
						openNodes.Add(startNode);
						// A running search whose start and end are each within 8 units takes this
						// crewman as an extra recipient, and this instance is never registered.
						if (currentPaths != null)
						{
							for (int k = 0; k < currentPaths.Count; k++)
							{
								if (currentPaths[k].crewman.Count <= 0 || !(Vector2.Distance(currentPaths[k].start, start) <= 8f) || !(Vector2.Distance(currentPaths[k].end, end) <= 8f))
								{
									continue;
								}
								bool canJoin = true;
								for (int l = 0; l < currentPaths[k].crewman.Count; l++)
								{
									if (currentPaths[k].crewman[l] == crewman[0])
									{
										canJoin = false;
										break;
									}
								}
								if (canJoin)
								{
									currentPaths[k].crewman.Add(crewman[0]);
									return;
								}
							}
						}
						// A cached finished search with matching endpoints is replayed at once
						// instead of searching again.
						if (oldSearches != null)
						{
							for (int m = 0; m < oldSearches.Count; m++)
							{
								if (!(Vector2.Distance(oldSearches[m].end, end) <= 8f) || !(Vector2.Distance(oldSearches[m].start, start) <= 8f))
								{
									continue;
								}
								AStar old = oldSearches[m];
								TakeOldPath(old);
								return;
							}
						}
						// Seeds the search by expanding the start node inline; update performs the
						// same expansion on later nodes.
						List<Vector2> openNeighbours = new List<Vector2>();
						List<Vector2> neighbours = new List<Vector2>();
						int openNeighbourCount = 0;
						int[] gridPositionForVector = mapp.getGridPositionForVector(new Vector2(startNode.point.x + 16f, startNode.point.y - 16f));
						int[] cellAbove = new int[2];
						int[] cellBelow = new int[2];
						int[] cellLeft = new int[2];
						int[] cellRight = new int[2];
						cellAbove[1] = gridPositionForVector[1] - 1;
						cellBelow[1] = gridPositionForVector[1] + 1;
						cellLeft[0] = gridPositionForVector[0] - 1;
						cellRight[0] = gridPositionForVector[0] + 1;
						Vector2 startPoint = new Vector2(startNode.point.x, startNode.point.y);
						Vector2 abovePoint = new Vector2(startPoint.x, startPoint.y + 16f);
						Vector2 belowPoint = new Vector2(startPoint.x, startPoint.y - 16f);
						Vector2 leftPoint = new Vector2(startPoint.x - 16f, startPoint.y);
						Vector2 rightPoint = new Vector2(startPoint.x + 16f, startPoint.y);
						neighbours.Add(abovePoint);
						neighbours.Add(belowPoint);
						neighbours.Add(leftPoint);
						neighbours.Add(rightPoint);
						for (int n = 0; n < neighbours.Count; n++)
						{
							// A neighbour is usable when it is non-zero, has no obstacle at (x+8,
							// y+16), differs from the start, and is not inside a platform beneath
							// it.
							if (neighbours[n] != Vector2.zero && !hasTileAtPosition(new Vector2(neighbours[n].x + 8f, neighbours[n].y + 16f)) && neighbours[n] != startNode.point && !hasDoor(neighbours[n]) && !pathBLocked(neighbours[n]))
							{
								openNeighbours.Add(neighbours[n]);
								openNeighbourCount++;
							}
						}
						neighbours.Clear();
						// Seed costs: +20, −4 when the vertical move matches the goal's direction,
						// −12 with ground under, and −8 on a ladder when heading up. A ground step
						// toward a lower goal adds 20−4−12 = 4.
						for (int neighbourIndex = 0; neighbourIndex < openNeighbours.Count; neighbourIndex++)
						{
							AStarNode neighbourNode = new AStarNode(openNeighbours[neighbourIndex], start, end, getTileDistanceForVector2(openNeighbours[neighbourIndex]));
							openNodes.Add(neighbourNode);
							neighbourNode.g += 20;
							if (neighbourNode.point.y <= start.y && end.y < start.y)
							{
								neighbourNode.g -= 4;
							}
							else if (neighbourNode.point.y > start.y && end.y > start.y)
							{
								neighbourNode.g -= 4;
							}
							if (tileUnder(neighbourNode.point))
							{
								neighbourNode.g -= 12;
							}
							if (end.y > start.y && hasLadder(neighbourNode.point))
							{
								neighbourNode.g -= 8;
							}
							// A g of exactly 0 is bumped to 1.
							if (neighbourNode.g == 0)
							{
								neighbourNode.g = 1;
							}
							neighbourNode.addParent(startNode, end);
						}
						// The start node moves to closed, then the lowest-f neighbour becomes
						// currenNode; on ties the earliest one added wins.
						closedNodes.Add(openNodes[0]);
						openNodes.RemoveAt(0);
						int lowestF = 999999999;
						float lowestFDistance = 10000000000f;
						for (int openIndex = 0; openIndex < openNodes.Count; openIndex++)
						{
							float distanceToStart = Vector2.Distance(openNodes[openIndex].point, start);
							if (openNodes[openIndex].f < lowestF)
							{
								lowestF = openNodes[openIndex].f;
								lowestFDistance = distanceToStart;
								currenNode = openNodes[openIndex];
							}
						}
						openNodes.Remove(currenNode);
						closedNodes.Add(currenNode);
						// Registers this search so updatePaths starts advancing it.
						addPathsToList(this);
					}
				}
			}
		}
	}

	/// <summary>
	/// Copies the cached search's waypoints to crewman[0] and draws them like finishPath does, but
	/// with no endpoint jitter.
	/// </summary>
	public void TakeOldPath(AStar old)
	{
		FDrawingSprite fDrawingSprite = new FDrawingSprite();
		fDrawingSprite = new FDrawingSprite("16x16white");
		fDrawingSprite.SetLineThickness(1f);
		// Cyan by default; green when the crewman uses a station, which takes precedence over red
		// for attacking.
		fDrawingSprite.SetLineColor(HexToColor(DBcyan()));
		if (crewman[0].isUsingStation)
		{
			fDrawingSprite.SetLineColor(HexToColor(DBgreen()));
		}
		else if (crewman[0].isAttacking)
		{
			fDrawingSprite.SetLineColor(HexToColor(DBred()));
		}
		fDrawingSprite.SetLineCapStyle(FTDrawingCapStyle.ROUND);
		fDrawingSprite.MoveTo(crewman[0].x, crewman[0].y - 8f);
		for (int i = 0; i < old.savedpath.Count; i++)
		{
			crewman[0].addPathPoint(old.savedpath[i]);
			CRobject cRobject = new CRobject();
			if (i != old.savedpath.Count - 1)
			{
				cRobject.width = 10f;
				cRobject.height = 10f;
			}
			else
			{
				cRobject.setSprite("endmarker");
			}
			cRobject.x = old.savedpath[i].x;
			cRobject.y = old.savedpath[i].y;
			if (crewman[0].container != null)
			{
				crewman[0].container.AddChild(cRobject);
			}
			cRobject.sortZ = 3f;
			if (!crewman[0].isSelected)
			{
				cRobject.isVisible = false;
			}
			if (i > 0 && old.savedpath[i] != Vector2.zero)
			{
				fDrawingSprite.LineTo(old.savedpath[i].x, old.savedpath[i].y - 8f);
				fDrawingSprite.Flush();
			}
			crewman[0].addTempSprite(cRobject);
		}
		if (crewman[0].container != null)
		{
			fDrawingSprite.MoveToBack();
			fDrawingSprite.sortZ = 4f;
			crewman[0].container.AddChild(fDrawingSprite);
		}
		crewman[0].pathsprite = fDrawingSprite;
	}

	public bool hasDoor(Vector2 v)
	{
		return false;
	}

	/// <summary>
	/// True when any of the given tiles' bounding boxes contains v.
	/// </summary>
	public bool isSpecialTiles(Vector2 v, List<specialTile> st)
	{
		for (int i = 0; i < st.Count; i++)
		{
			if (st[i].boundingBox().Contains(v))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Reports whether c is a recipient of any search still in progress.
	/// </summary>
	public static bool isPlayerInList(Crewmen c)
	{
		if (currentPaths != null)
		{
			for (int i = 0; i < currentPaths.Count; i++)
			{
				for (int j = 0; j < currentPaths[i].crewman.Count; j++)
				{
					if (currentPaths[i].crewman[j] == c)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Replaces a registered search whose crewman list is the same list object as star's, then
	/// appends star. The match is by reference, not by the crewmen inside.
	/// </summary>
	public static void addPathsToList(AStar star)
	{
		for (int i = 0; i < currentPaths.Count; i++)
		{
			if (currentPaths[i].crewman == star.crewman)
			{
				currentPaths.Remove(currentPaths[i]);
				i = currentPaths.Count + 100;
				break;
			}
		}
		currentPaths.Add(star);
	}

	/// <summary>
	/// A point counts as on a ladder within 8 units of the ladder's position.
	/// </summary>
	public bool hasLadder(Vector2 v)
	{
		for (int i = 0; i < ladders.Count; i++)
		{
			float ladderDistance = Vector2.Distance(v, ladders[i].GetPosition());
			calculations++;
			if (ladderDistance < 8f)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Runs one time slice of the search, expanding up to maxCalc / (active searches) nodes. It
	/// sets finished when it reaches the goal and broken when it can go no further.
	/// </summary>
	public void update()
	{
		int calculationsAtStart = calculations;
		List<Vector2> openNeighbours = new List<Vector2>();
		float lowestF = 1E+12f;
		// Integer division: 650 split over 3 searches gives 216 steps, and over 700 searches it
		// gives 0, raised to 1. updatePaths only calls this when currentPaths is non-empty.
		int stepsThisCall = maxCalc / currentPaths.Count;
		if (stepsThisCall <= 0)
		{
			stepsThisCall = 1;
		}
		if (currenNode == null)
		{
			broken = true;
		}
		else
		{
			for (int i = 0; i < stepsThisCall; i++)
			{
				calculations++;
				float distanceToEnd = Vector2.Distance(currenNode.point, end);
				// The goal counts as reached within 8 units, so snapped positions need not match
				// exactly.
				if (distanceToEnd <= 8f)
				{
					finished = true;
					i = 100000;
					break;
				}
				openNeighbours.Clear();
				List<Vector2> neighbours = new List<Vector2>();
				Vector2 currentPoint = new Vector2(currenNode.point.x, currenNode.point.y);
				Vector2 abovePoint = new Vector2(currentPoint.x, currentPoint.y + 16f);
				Vector2 belowPoint = new Vector2(currentPoint.x, currentPoint.y - 16f);
				Vector2 leftPoint = new Vector2(currentPoint.x - 16f, currentPoint.y);
				Vector2 rightPoint = new Vector2(currentPoint.x + 16f, currentPoint.y);
				neighbours.Add(abovePoint);
				neighbours.Add(belowPoint);
				neighbours.Add(leftPoint);
				neighbours.Add(rightPoint);
				for (int j = 0; j < neighbours.Count; j++)
				{
					if (neighbours[j] != Vector2.zero && !hasTileAtPosition(new Vector2(neighbours[j].x + 8f, neighbours[j].y + 16f)) && neighbours[j] != currenNode.point && !hasDoor(neighbours[j]) && !pathBLocked(neighbours[j]))
					{
						openNeighbours.Add(neighbours[j]);
					}
				}
				neighbours.Clear();
				for (int k = 0; k < openNeighbours.Count; k++)
				{
					calculations++;
					currentTries++;
					float stepDistance = Vector2.Distance(openNeighbours[k], currenNode.point);
					if (!(stepDistance <= 16f))
					{
						continue;
					}
					AStarNode neighbourNode = new AStarNode(openNeighbours[k], start, end, getTileDistanceForVector2(openNeighbours[k]));
					// When heading to a lower goal, any point below the start counts as grounded,
					// so falling is not penalised.
					if (end.y < start.y && neighbourNode.point.y < start.y && neighbourNode.distanceFromGround > 0)
					{
						neighbourNode.distanceFromGround = 0;
					}
					// Limits climbing through air toward a higher goal. A neighbour 1 tile up from
					// a node already 2 up sums to 3 and is discarded.
					if (neighbourNode.distanceFromGround + currenNode.distanceFromGround >= 3 && neighbourNode.distanceFromGround > 0 && end.y > currenNode.y)
					{
						continue;
					}
					// A point within 8 units of a closed node is skipped; one within 8 of an open
					// node goes to the re-costing branch instead.
					if (!isAlreadyInClosedList(neighbourNode))
					{
						if (!isAlreadyInOpenList(neighbourNode))
						{
							// Step cost is 48, minus 16 for moving vertically toward the goal,
							// minus 36 with support underneath, minus 30 on a ladder away from
							// goal height, floored at 0. A supported flat step costs 12, and a
							// step in open air costs 48.
							int stepCost = 48;
							if (neighbourNode.point.y < currenNode.point.y && end.y < start.y && currenNode.point.y > end.y)
							{
								stepCost -= 16;
							}
							else if (neighbourNode.point.y > currenNode.point.y && end.y > start.y && currenNode.point.y < end.y)
							{
								stepCost -= 16;
							}
							if (tileUnder(neighbourNode.point))
							{
								stepCost -= 36;
							}
							if (Mathf.Abs(neighbourNode.point.y - end.y) > 8f && hasLadder(neighbourNode.point))
							{
								stepCost -= 30;
							}
							if (stepCost < 0)
							{
								stepCost = 0;
							}
							neighbourNode.g += stepCost;
							neighbourNode.addParent(currenNode, end);
							openNodes.Add(neighbourNode);
						}
						else
						{
							// The temporary recostedNode prices the path through currenNode. If
							// its f beats the open node's, the open node is moved to this
							// neighbour's point and re-parented with freshly computed costs.
							foreach (AStarNode openNode in openNodes)
							{
								float openNodeDistance = Vector2.Distance(openNode.point, neighbourNode.point);
								if (!(openNodeDistance <= 8f))
								{
									continue;
								}
								AStarNode recostedNode = new AStarNode(openNode.point, start, end, getTileDistanceForVector2(openNode.point));
								if (end.y < start.y && recostedNode.point.y < start.y && recostedNode.distanceFromGround > 0)
								{
									recostedNode.distanceFromGround = 0;
								}
								int recostedStepCost = 48;
								if (recostedNode.point.y < currenNode.point.y && end.y < start.y && currenNode.point.y > end.y)
								{
									recostedStepCost -= 16;
								}
								else if (recostedNode.point.y > currenNode.point.y && end.y > start.y && currenNode.point.y < end.y)
								{
									// This branch changes g directly instead of recostedStepCost, so it
									// does not follow the same cost rule as the other branches.
									recostedNode.g -= 16;
								}
								if (tileUnder(recostedNode.point))
								{
									recostedStepCost -= 36;
								}
								if (Mathf.Abs(recostedNode.point.y - end.y) > 8f && hasLadder(recostedNode.point))
								{
									recostedStepCost -= 30;
								}
								if (recostedStepCost < 0)
								{
									recostedStepCost = 0;
								}
								recostedNode.g += recostedStepCost;
								recostedNode.addParent(currenNode, end);
								if (recostedNode.f < openNode.f)
								{
									openNode.reAssignNode(openNeighbours[k], end);
									if (end.y < start.y && openNode.point.y < start.y && openNode.distanceFromGround > 0)
									{
										openNode.distanceFromGround = 0;
									}
									int reassignedStepCost = 48;
									if (openNode.point.y < currenNode.point.y && end.y < start.y && currenNode.point.y > end.y)
									{
										reassignedStepCost -= 16;
									}
									else if (openNode.point.y > currenNode.point.y && end.y > start.y && currenNode.point.y < end.y)
									{
										reassignedStepCost -= 16;
									}
									if (tileUnder(openNode.point))
									{
										reassignedStepCost -= 36;
									}
									if (Mathf.Abs(openNode.point.y - end.y) > 8f && hasLadder(openNode.point))
									{
										reassignedStepCost -= 30;
									}
									if (reassignedStepCost < 0)
									{
										reassignedStepCost = 0;
									}
									openNode.g += reassignedStepCost;
									openNode.addParent(currenNode, end);
								}
							}
						}
					}
				}
				AStarNode expandedNode = currenNode;
				// Nodes with an f of 1e9 or more can never be selected.
				lowestF = 1E+09f;
				AStarNode lowestFNode = null;
				for (int l = 0; l < openNodes.Count; l++)
				{
					calculations++;
					if (openNodes[l].f < lowestF)
					{
						lowestF = openNodes[l].f;
						lowestFNode = openNodes[l];
					}
				}
				// No candidate, or the same node again, means the search is stuck.
				if (lowestFNode == null || lowestFNode == currenNode)
				{
					broken = true;
					break;
				}
				currenNode = lowestFNode;
				// Past 400 open nodes, the first 300 (the oldest) are dropped; 450 open nodes
				// leave 150.
				if (openNodes.Count > 400)
				{
					List<AStarNode> keptOpenNodes = new List<AStarNode>();
					for (int m = 300; m < openNodes.Count; m++)
					{
						keptOpenNodes.Add(openNodes[m]);
					}
					openNodes.Clear();
					openNodes = keptOpenNodes;
				}
				openNodes.Remove(currenNode);
				closedNodes.Add(currenNode);
				// If the chosen node's parent lies more than 24 units from the node just expanded,
				// the search has jumped to another branch. Both lists are then reset, and the
				// closed list is refilled with only the chosen node's ancestor chain.
				if (!(Vector2.Distance(expandedNode.GetPosition(), currenNode.parentNode.GetPosition()) > 24f))
				{
					continue;
				}
				openNodes.Clear();
				closedNodes.Clear();
				bool reachedStart = false;
				AStarNode chainNode = currenNode;
				while (!reachedStart)
				{
					closedNodes.Add(chainNode);
					if (chainNode.parentNode != null)
					{
						chainNode = chainNode.parentNode;
						continue;
					}
					reachedStart = true;
					break;
				}
			}
		}
		if (finished)
		{
			endNode = currenNode;
		}
	}

	/// <summary>
	/// True when ground lies within 8 units of v, or when no ground is found, which comes back as
	/// Vector2.zero.
	/// </summary>
	public bool hasOPenPointAtPosition(Vector2 v)
	{
		Vector2 closestGroundTileToClick = map.getClosestGroundTileToClick(v, obstacles);
		float groundDistance = Vector2.Distance(v, closestGroundTileToClick);
		if (groundDistance <= 8f || closestGroundTileToClick == Vector2.zero)
		{
			return true;
		}
		return false;
	}

	public bool hasTileAtPosition(Vector2 v)
	{
		if (map.getATileFromVector2(v, obstacles) != null)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the height above support in tiles: 0 inside a ladder, within 16 above a platform, or
	/// within 16 of ground on both axes. Otherwise floor(distance / 16) − 2, clamped at 0; 80 units
	/// gives 5 − 2 = 3, and 40 units gives 0.
	/// </summary>
	public int getTileDistanceForVector2(Vector2 v)
	{
		for (int i = 0; i < ladders.Count; i++)
		{
			ladder ladder = ladders[i];
			calculations++;
			if (ladder.boundingBox().Contains(v))
			{
				return 0;
			}
		}
		for (int j = 0; j < specials.Count; j++)
		{
			specialTile specialTile = specials[j];
			calculations++;
			if (specialTile.isPlatform)
			{
				float platformDistance = Vector2.Distance(specialTile.GetPosition(), v);
				if (specialTile.y < v.y && platformDistance <= 16f)
				{
					return 0;
				}
			}
		}
		Vector2 closestGroundTileToClick = map.getClosestGroundTileToClick(v, obstacles);
		if (Mathf.Abs(closestGroundTileToClick.y - v.y) <= 16f && Mathf.Abs(closestGroundTileToClick.x - v.x) <= 16f)
		{
			return 0;
		}
		float groundDistance = Vector2.Distance(v, closestGroundTileToClick);
		groundDistance /= 16f;
		int heightInTiles = (int)Mathf.Floor(groundDistance);
		heightInTiles -= 2;
		if (heightInTiles < 0)
		{
			heightInTiles = 0;
		}
		return heightInTiles;
	}

	/// <summary>
	/// A point inside a platform's bounding box, with the platform's y below it, is impassable.
	/// </summary>
	public bool pathBLocked(Vector2 v)
	{
		for (int i = 0; i < specials.Count; i++)
		{
			specialTile specialTile = specials[i];
			if (specialTile.isPlatform && specialTile.y < v.y && specialTile.boundingBox().Contains(v))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Advances each active search once per call. Removal returns immediately, so the remaining
	/// searches wait for the next call and the index loop never skips an entry.
	/// </summary>
	public static void updatePaths()
	{
		if (currentPaths == null || currentPaths.Count <= 0)
		{
			return;
		}
		for (int i = 0; i < currentPaths.Count; i++)
		{
			// An attacking or busy leader pushes tries past the limit, so the search is abandoned
			// further down in this same pass.
			if (currentPaths[i].crewman[0].isAttacking || currentPaths[i].crewman[0].inUse)
			{
				currentPaths[i].currentTries = currentPaths[i].maxTries + 10;
			}
			if (currentPaths[i].finished)
			{
				// A finished search is held while the communications screen is active and
				// delivered on a later call.
				if (!CommunicationsScreen.active())
				{
					currentPaths[i].finishPath();
					currentPaths.Remove(currentPaths[i]);
					return;
				}
			}
			else
			{
				currentPaths[i].update();
			}
			if (currentPaths[i].finished)
			{
				continue;
			}
			// Running out of tries, or having no current node, marks the target resource
			// unreachable and cancels a pending harvest.
			if (currentPaths[i].currentTries >= currentPaths[i].maxTries || currentPaths[i].currenNode == null)
			{
				ResourceNode resourceById = PlanetManager.getLevel().getResourceById(currentPaths[i].crewman[0].itemToUse);
				if (resourceById != null)
				{
					resourceById.unreachable = true;
				}
				if (currentPaths[i].crewman[0].goAndHarvest && currentPaths[i].crewman[0].itemToUse != string.Empty && !(currentPaths[i].crewman[0].itemToUse == "ship"))
				{
					currentPaths[i].crewman[0].goAndHarvest = false;
					currentPaths[i].crewman[0].clearUsing();
				}
				currentPaths.Remove(currentPaths[i]);
				return;
			}
			else if (currentPaths[i].currenNode.point == Vector2.zero)
			{
				if (currentPaths[i].crewman[0].goAndHarvest && currentPaths[i].crewman[0].itemToUse != string.Empty && !(currentPaths[i].crewman[0].itemToUse == "ship"))
				{
					currentPaths[i].crewman[0].goAndHarvest = false;
					currentPaths[i].crewman[0].clearUsing();
				}
				currentPaths.Remove(currentPaths[i]);
				return;
			}
			else if (currentPaths[i].broken)
			{
				ResourceNode resourceById2 = PlanetManager.getLevel().getResourceById(currentPaths[i].crewman[0].itemToUse);
				if (resourceById2 != null)
				{
					resourceById2.unreachable = true;
				}
				if (currentPaths[i].crewman[0].goAndHarvest && currentPaths[i].crewman[0].itemToUse != string.Empty && !(currentPaths[i].crewman[0].itemToUse == "ship"))
				{
					currentPaths[i].crewman[0].goAndHarvest = false;
					currentPaths[i].crewman[0].clearUsing();
				}
				currentPaths.Remove(currentPaths[i]);
				return;
			}
		}
	}

	/// <summary>
	/// True when a platform lies below v within 16 units, or when the nearest ground is within 16
	/// units.
	/// </summary>
	private bool tileUnder(Vector2 v)
	{
		float closestPlatformDistance = 1E+12f;
		foreach (specialTile special in specials)
		{
			calculations++;
			if (special.isPlatform)
			{
				float platformDistance = Vector2.Distance(special.GetPosition(), v);
				if (platformDistance <= 16f && special.y < v.y)
				{
					closestPlatformDistance = platformDistance;
					return true;
				}
			}
		}
		Vector2 closestGroundTileToClick = map.getClosestGroundTileToClick(v, obstacles);
		float groundDistance = Vector2.Distance(v, closestGroundTileToClick);
		if (groundDistance <= 16f)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Exact-match lookup, unlike isAlreadyInOpenList, which tolerates 8 units.
	/// </summary>
	private bool isVectorAlreadyInOpenList(Vector2 node)
	{
		for (int i = 0; i < openNodes.Count; i++)
		{
			AStarNode aStarNode = openNodes[i];
			calculations++;
			if (aStarNode.point == node)
			{
				return true;
			}
		}
		return false;
	}

	private bool isVectoAlreadyInClosedList(Vector2 node)
	{
		for (int i = 0; i < closedNodes.Count; i++)
		{
			AStarNode aStarNode = closedNodes[i];
			if (aStarNode.point == node)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Proximity test: any open node within 8 units counts as the same point.
	/// </summary>
	private bool isAlreadyInOpenList(AStarNode node)
	{
		for (int i = 0; i < openNodes.Count; i++)
		{
			AStarNode aStarNode = openNodes[i];
			calculations++;
			float distance = Vector2.Distance(node.point, aStarNode.point);
			if (distance <= 8f)
			{
				return true;
			}
		}
		return false;
	}

	private bool isAlreadyInClosedList(AStarNode node)
	{
		for (int i = 0; i < closedNodes.Count; i++)
		{
			AStarNode aStarNode = closedNodes[i];
			calculations++;
			float distance = Vector2.Distance(node.point, aStarNode.point);
			if (distance <= 8f)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Removes the first cached entry that is this exact instance.
	/// </summary>
	public static void RemovePath(AStar oldPath)
	{
		if (oldSearches != null && oldSearches.Count > 0)
		{
			for (int i = 0; i < oldSearches.Count; i++)
			{
				if (oldSearches[i] == oldPath)
				{
					oldSearches.RemoveAt(i);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Turns the node chain into waypoints for every recipient, then caches this search for reuse
	/// by later requests.
	/// </summary>
	public void finishPath()
	{
		List<Vector2> route = new List<Vector2>();
		if (endNode == null)
		{
			endNode = currenNode;
		}
		bool reachedStart = false;
		List<Vector2> pointsFromEnd = new List<Vector2>();
		// Parent links run from the goal back to the start, so points are collected in reverse
		// order and read backwards below.
		while (!reachedStart)
		{
			pointsFromEnd.Add(endNode.point);
			if (endNode.parentNode != null)
			{
				endNode = endNode.parentNode;
				continue;
			}
			reachedStart = true;
			break;
		}
		// Points that are unsupported, with a next point at the same height or higher, are raised
		// 16 units. A run of such points gets another 16 for each one after the first, so the
		// second airborne point rises by 32.
		bool inAir = false;
		for (int pointIndex = pointsFromEnd.Count - 1; pointIndex > -1; pointIndex--)
		{
			Vector2 point = pointsFromEnd[pointIndex];
			Vector2 nextPoint = pointsFromEnd[pointIndex];
			float raise = 0f;
			if (pointIndex > 0)
			{
				nextPoint = pointsFromEnd[pointIndex - 1];
			}
			if (inAir)
			{
				raise += 16f;
			}
			if (nextPoint.y >= point.y && !tileUnder(point))
			{
				inAir = true;
				raise += 16f;
			}
			else if (inAir)
			{
				inAir = false;
			}
			// A supported take-off point whose next two points are airborne keeps its ground
			// height.
			if (pointIndex >= 2 && raise > 0f && !tileUnder(pointsFromEnd[pointIndex - 2]) && !tileUnder(pointsFromEnd[pointIndex - 1]) && tileUnder(point))
			{
				raise = 0f;
			}
			point.y += raise;
			// If the raised point has a tile 16 units above it, it is pulled down to 16 below that
			// tile.
			if (map.getATileFromVector2(new Vector2(point.x, point.y + 16f), obstacles) != null)
			{
				point.y = map.getATileFromVector2(new Vector2(point.x, point.y + 16f), obstacles).GetPosition().y - 16f;
			}
			route.Add(point);
		}
		savedpath = new List<Vector2>();
		for (int i = 0; i < crewman.Count; i++)
		{
			if (crewman[i].pathsprite != null)
			{
				crewman[i].pathsprite.RemoveFromContainer();
				crewman[i].pathsprite.Clear();
				crewman[i].pathsprite = null;
			}
			FDrawingSprite fDrawingSprite = new FDrawingSprite();
			fDrawingSprite = new FDrawingSprite("16x16white");
			fDrawingSprite.SetLineThickness(1f);
			fDrawingSprite.SetLineColor(HexToColor(DBcyan()));
			if (crewman[i].isUsingStation)
			{
				fDrawingSprite.SetLineColor(HexToColor(DBgreen()));
			}
			else if (crewman[i].isAttacking)
			{
				fDrawingSprite.SetLineColor(HexToColor(DBred()));
			}
			fDrawingSprite.SetLineCapStyle(FTDrawingCapStyle.ROUND);
			fDrawingSprite.MoveTo(crewman[i].x, crewman[i].y - 8f);
			if (route != null && route.Count > 0)
			{
				for (int j = 0; j < route.Count; j++)
				{
					Vector2 pathPoint = route[j];
					// Followers with no item spread their final point randomly by up to ±4 units
					// per recipient, capped at 32. Three recipients give ±12. The spread is undone
					// if there is no tile at y+6 or there is a tile at (x+2, y+16).
					if (crewman[i].itemToUse == string.Empty && i != 0 && j == route.Count - 1)
					{
						float spread = 4 * crewman.Count;
						if (spread > 32f)
						{
							spread = 32f;
						}
						pathPoint.x += UnityEngine.Random.Range(0f - spread, spread);
						if (map.getATileFromVector2(new Vector2(pathPoint.x, pathPoint.y + 6f), obstacles) == null)
						{
							pathPoint = route[j];
						}
						if (map.getATileFromVector2(new Vector2(pathPoint.x + 2f, pathPoint.y + 16f), obstacles) != null)
						{
							pathPoint = route[j];
						}
					}
					crewman[i].addPathPoint(pathPoint);
					// When the final point is within 8 units of the one before it and less than 2
					// units off in height, the earlier point is dropped from the crewman's path.
					if (j == route.Count - 1 && route.Count > 1 && Mathf.Abs(route[route.Count - 2].y - pathPoint.y) < 2f && Vector2.Distance(route[route.Count - 2], pathPoint) < 8f && crewman[i].getPath().Count >= route.Count - 1)
					{
						crewman[i].getPath().RemoveAt(route.Count - 2);
					}
					// The unjittered point is saved, so a replay reaches the shared goal itself.
					savedpath.Add(route[j]);
					CRobject cRobject = new CRobject();
					if (j != route.Count - 1)
					{
						cRobject.width = 10f;
						cRobject.height = 10f;
					}
					else
					{
						cRobject.setSprite("endmarker");
					}
					cRobject.x = pathPoint.x;
					cRobject.y = pathPoint.y;
					if (crewman[i].container != null)
					{
						crewman[i].container.AddChild(cRobject);
					}
					cRobject.sortZ = 3f;
					if (!crewman[i].isSelected)
					{
						cRobject.isVisible = false;
					}
					if (j > 0 && route[j] != Vector2.zero)
					{
						fDrawingSprite.LineTo(pathPoint.x, pathPoint.y - 8f);
						fDrawingSprite.Flush();
					}
					crewman[i].addTempSprite(cRobject);
				}
				if (crewman[i].container != null)
				{
					fDrawingSprite.MoveToBack();
					fDrawingSprite.sortZ = 4f;
					crewman[i].container.AddChild(fDrawingSprite);
				}
				crewman[i].pathsprite = fDrawingSprite;
				crewman[i].lastPath = this;
				crewman[i].UpdatePathSPrite();
			}
			else
			{
				Debug.Log("couldn't form path");
			}
		}
		if (oldSearches == null)
		{
			oldSearches = new List<AStar>();
		}
		// When the cache already holds more than 50 searches, the oldest is dropped before adding
		// this one.
		if (oldSearches.Count > 50)
		{
			oldSearches.RemoveAt(0);
		}
		// Clearing the recipients stops other requests from joining a search that is already
		// delivered.
		crewman.Clear();
		if (savedpath != null && savedpath.Count > 0)
		{
			oldSearches.Add(this);
		}
	}
}
