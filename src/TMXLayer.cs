/*
 * Holds one named map layer: its list of placed tiles plus grids indexed [column, row] that TMXMap
 * fills.
 */
using System.Collections.Generic;
using UnityEngine;


public class TMXLayer : FContainer
{
	public string name;
	public List<TMXTile> tiles;
	public TMXTile[,] tempTiles;
	public Vector2[,] openPoints;
	public TMXLayer(string str)
	{
		name = str;
		tiles = new List<TMXTile>();
	}

	public TMXTile getTile(int xx, int yy)
	{
		// There is no bounds check, so indices outside tempTiles throw.
		return tempTiles[xx, yy];
	}
}
