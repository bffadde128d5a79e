/*
 * Loads a TMX XML map and turns it into display layers of 16-pixel tile sprites, grid arrays and a
 * list of map objects, then answers spatial queries over those grids. LoadMapFile runs
 * setBasicData, generateTiles and getObjects in that order, because tile placement needs the map
 * size and tileset name read first and object offsets need the tile width. Tiles are placed row by
 * row from the top of the map, with tile y counting down from mapHeight, and
 * getGridPositionForVector converts world positions back to column and row indices. The ground and
 * distance queries read an obstacle layer's tempTiles grid, and clearAndCleanup takes the layers
 * down.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;
public class TMXMap : FContainer
{

    public float mapWidth;
    public float mapHeight;
    public float tileWidth;
    public float tileHeight;
    public List<TMXLayer> Layers;
    public List<TMXobject> objects;
    public bool isRandom;
    /// <summary>
    /// Tiles per row, read from the map's width attribute; this is the first index of every layer
    /// grid.
    /// </summary>
    public int rowLength;
    /// <summary>
    /// Number of rows, read from the map's height attribute; this is the second index of every
    /// layer grid.
    /// </summary>
    public int columnLength;
    private XmlDocument mapfile;
    private string imageLocation;
    private string imageName;
    public int enterSpot;
    public Vector2 currentPos = Vector2.zero;
    public TMXMap()
    {
        shouldSortByZ = true;
    }

    public void clearAndCleanup()
    {
        // Only the layers are removed; objects and the loaded document keep their data.
        foreach (TMXLayer layer in Layers)
        {
            layer.RemoveAllChildren();
            RemoveChild(layer);
        }
        Layers.Clear();
    }

    public void LoadMapFile(string location, string fileName)
    {
        // Does nothing when location is null or empty or when fileName is empty.
        if (location != null && location != string.Empty && fileName != string.Empty)
        {
            mapfile = new XmlDocument();
            // With no resolver, external references such as a DTD are not fetched during Load.
            mapfile.XmlResolver = null;
            // location is joined directly to fileName, so it must end with its own separator.
            mapfile.Load("Assets/Resources/" + location + fileName);
            setBasicData(mapfile, location);
            generateTiles();
            getObjects();
        }
    }

    /// <summary>
    /// Returns 0 when v is inside a ladder, within 16 of a platform tile below it, or within 16 on
    /// both axes of the nearest ground tile. Otherwise it returns the floored distance in tiles
    /// minus 2, never below 0: a ground tile 80 away gives 5-2 = 3, and one 40 away gives 2-2 = 0.
    /// </summary>
    public int getTileDistanceForVector2(Vector2 v, TMXLayer obstacles, List<ladder> ladders = null, List<specialTile> specials = null)
    {
        if (ladders != null)
        {
            foreach (ladder l in ladders)
            {
                Rect r = l.boundingBox();
                if (r.Contains(v)) return 0;
            }
        }
        if (specials != null)
        {
            foreach (specialTile s in specials)
            {
                if (s.isPlatform)
                {

                    float tempDist = Vector2.Distance(s.GetPosition(), v);
                    if (s.y < v.y && tempDist <= 16)
                    {
                        return 0;
                    }
                }
            }
        }
        // If no ground tile is found, this measures to the origin, which is the fallback
        // getClosestGroundTileToClick returns.
        Vector2 temp = getClosestGroundTileToClick(v, obstacles);
        if (Mathf.Abs(temp.y - v.y) <= 16 && Mathf.Abs(temp.x - v.x) <= 16) return 0;
        float dist = Vector2.Distance(v, temp);
        dist = dist / 16;
        int tileDist = (int)(Mathf.Floor(dist));
        tileDist = tileDist - 2;

        if (tileDist < 0) tileDist = 0;
        return tileDist;
    }

    private void setBasicData(XmlDocument mapfile, string location)
    {
        XmlNode container = mapfile.GetElementsByTagName("map")[0];
        this.tileWidth = 16;
        this.tileHeight = 16;
        // width and height are tile counts, and the tile size is fixed at 16 without reading the
        // file's tile size.
        this.rowLength = int.Parse(container.Attributes["width"].Value);
        this.columnLength = int.Parse(container.Attributes["height"].Value);
        this.mapWidth = this.rowLength * this.tileWidth;
        this.mapHeight = this.columnLength * this.tileHeight;

        XmlNodeList temp = mapfile.GetElementsByTagName("tileset");
        // Only the first tileset is used, and its name prefixes every tile sprite name.
        XmlNode tilesetNode = temp.Item(0);
        imageName = tilesetNode.Attributes["name"].Value;
        imageLocation = location + imageName;
    }

    /// <summary>
    /// Searches the obstacle grid starting from the cell at v raised by 8. It scans first down that
    /// column toward higher row indices, which lie lower on screen, then rightward along the
    /// clamped row, then leftward, and returns the position of the first tile found. It returns
    /// Vector2.zero when all three scans find nothing.
    /// </summary>
    public Vector2 getClosestGroundTileToClick(Vector2 v, TMXLayer obstacles)
    {
        v.y += 8;
        int[] tempSpot = getGridPositionForVector(v);
        // Clamping into the grid lets each scan start inside tempTiles even for points off the
        // map.
        if (tempSpot[1] < 0)
        {
            tempSpot[1] = 0;
        }
        else if (tempSpot[1] >= columnLength)
        {
            tempSpot[1] = columnLength - 1;
        }
        if (tempSpot[0] < 0)
            tempSpot[0] = 0;
        if (tempSpot[0] >= obstacles.tempTiles.GetLength(0))
            tempSpot[0] = obstacles.tempTiles.GetLength(0) - 1;
        if (tempSpot[1] >= obstacles.tempTiles.GetLength(1))
            tempSpot[1] = obstacles.tempTiles.GetLength(1) - 1;
        for (int i = 0; i < columnLength; i++)
        {
            if (tempSpot[1] >= 0 && tempSpot[1] < columnLength && obstacles.tempTiles[tempSpot[0], tempSpot[1]] != null)
            {
                return obstacles.tempTiles[tempSpot[0], tempSpot[1]].GetPosition();
            }
            else
            {
                tempSpot[1]++;
                if (tempSpot[1] >= columnLength)
                    break;
            }
        }
        // Each scan restarts from the clicked cell, not from where the previous scan stopped.
        tempSpot = getGridPositionForVector(v);
        if (tempSpot[1] < 0)
        {
            tempSpot[1] = 0;
        }
        else if (tempSpot[1] >= columnLength)
        {
            tempSpot[1] = columnLength - 1;
        }
        if (tempSpot[0] < 0)
            tempSpot[0] = 0;
        if (tempSpot[0] >= obstacles.tempTiles.GetLength(0))
            tempSpot[0] = obstacles.tempTiles.GetLength(0) - 1;
        if (tempSpot[1] >= obstacles.tempTiles.GetLength(1))
            tempSpot[1] = obstacles.tempTiles.GetLength(1) - 1;
        for (int i = 0; i < rowLength; i++)
        {
            if (tempSpot[0] >= 0 && tempSpot[0] < rowLength && obstacles.tempTiles[tempSpot[0], tempSpot[1]] != null)
            {
                return obstacles.tempTiles[tempSpot[0], tempSpot[1]].GetPosition();
            }
            else
            {
                tempSpot[0]++;
                if (tempSpot[0] >= rowLength)
                    break;
            }

        }
        tempSpot = getGridPositionForVector(v);
        if (tempSpot[1] < 0)
        {
            tempSpot[1] = 0;
        }
        else if (tempSpot[1] >= columnLength)
        {
            tempSpot[1] = columnLength - 1;
        }
        if (tempSpot[0] < 0)
            tempSpot[0] = 0;
        if (tempSpot[0] >= obstacles.tempTiles.GetLength(0))
            tempSpot[0] = obstacles.tempTiles.GetLength(0) - 1;
        if (tempSpot[1] >= obstacles.tempTiles.GetLength(1))
            tempSpot[1] = obstacles.tempTiles.GetLength(1) - 1;
        for (int i = 0; i < rowLength; i++)
        {
            if (tempSpot[0] >= 0 && tempSpot[0] < rowLength && obstacles.tempTiles[tempSpot[0], tempSpot[1]] != null)
            {
                return obstacles.tempTiles[tempSpot[0], tempSpot[1]].GetPosition();
            }
            else
            {
                tempSpot[0]--;
                if (tempSpot[0] < 0)
                    break;
            }
        }
        Debug.Log("error position");
        return Vector2.zero;
    }

    /// <summary>
    /// Same conversion as getGridPositionForVector, applied to the actor's desiredPosition.
    /// </summary>
    public int[] getActorGridposition(CRactor player)
    {
        int[] temp = new int[2];
        int xx = (int)Mathf.Floor((player.desiredPosition.x - 8) / 16);
        int yy = (int)(Mathf.Floor((mapHeight - player.desiredPosition.y + 16 + 8) / 16));
        temp[0] = xx;
        temp[1] = yy;
        return temp;
    }
    /// <summary>
    /// Column is floor((x-8)/16) and row is floor((mapHeight-y+24)/16), with rows counted from the
    /// top. With mapHeight 320, the point (40, 300) gives column 2 and row floor(44/16) = 2.
    /// Results can be negative or past the grid, so callers clamp or bounds-check them.
    /// </summary>
    public int[] getGridPositionForVector(Vector2 v)
    {
        int[] temp = new int[2];
        int xx = (int)Mathf.Floor((v.x - 8) / 16);
        int yy = (int)(Mathf.Floor((mapHeight - v.y + 16 + 8) / 16));
        temp[0] = xx;
        temp[1] = yy;
        return temp;
    }

    /// <summary>
    /// Returns null for positions outside the grid, for empty cells and for tiles whose sprite
    /// string is empty.
    /// </summary>
    public TMXTile getATileFromVector2(Vector2 v, TMXLayer obstacles)
    {
        int[] tempInt = getGridPositionForVector(v);
        int maxwidth = (int)mapWidth / 16;
        int maxheight = (int)mapHeight / 16;
        if (tempInt[0] >= 0 && tempInt[0] < obstacles.tempTiles.GetLength(0) && tempInt[1] >= 0 && tempInt[1] < obstacles.tempTiles.GetLength(1))
        {
            if (obstacles.tempTiles[tempInt[0], tempInt[1]] == null || obstacles.tempTiles[tempInt[0], tempInt[1]].getSpriteString() == string.Empty)
            {
                return null;
            }
            else
            {
                return obstacles.tempTiles[tempInt[0], tempInt[1]];
            }

        }
        else
        {
            return null;
        }


    }

    /// <summary>
    /// Every child of every objectgroup becomes a TMXobject. name and type are optional, while x,
    /// y, width and height are parsed with the invariant culture so decimal points read the same
    /// under any locale.
    /// </summary>
    private void getObjects()
    {
        XmlNodeList objectGroup = mapfile.GetElementsByTagName("objectgroup");
        objects = new List<TMXobject>();
        foreach (XmlNode tempNode in objectGroup)
        {

            foreach (XmlNode tN in tempNode.ChildNodes)
            {
                TMXobject tob = new TMXobject();
                if (tN.Attributes["name"] != null && tN.Attributes["name"].Value != string.Empty)
                {
                    tob.name = tN.Attributes["name"].Value;
                }
                float y = float.Parse(tN.Attributes["y"].Value, CultureInfo.InvariantCulture);
                // x is shifted right by half a tile, matching the +8 used for tile centres; y is
                // kept as the file gives it.
                float x = float.Parse(tN.Attributes["x"].Value, CultureInfo.InvariantCulture) + tileWidth / 2;
                tob.spot = new Vector2(x, y);
                tob.type = tN.Attributes["type"] != null ? tN.Attributes["type"].Value : string.Empty;
                tob.width = float.Parse(tN.Attributes["width"].Value, CultureInfo.InvariantCulture);
                tob.height = float.Parse(tN.Attributes["height"].Value, CultureInfo.InvariantCulture);

                for (int i = 0; i < tN.ChildNodes.Count; i++)
                {

                    if (tN.ChildNodes[i].Name == "properties")
                    {
                        XmlNode pro = tN.ChildNodes[i];

                        foreach (XmlNode tN2 in pro.ChildNodes)
                        {
                            for (int j = 0; j < tN2.Attributes.Count; j++)
                            {
                                XmlAttribute thisAttri = tN2.Attributes[j];
                                // Attribute values other than the literal p1 and p2 fill property1
                                // first and property2 after. For a property with name p1 and value
                                // door, the name is skipped and property1 becomes door; any
                                // further value overwrites property2.
                                if (thisAttri.Value != "p1" && thisAttri.Value != "p2" && thisAttri.Value != string.Empty)
                                {
                                    if (tob.property1 == null || tob.property1 == string.Empty)
                                    {
                                        tob.property1 = thisAttri.Value;
                                    }
                                    else
                                    {
                                        tob.property2 = thisAttri.Value;
                                    }

                                }

                            }
                        }


                    }
                }


                objects.Add(tob);
            }
        }

    }

    /// <summary>
    /// Each layer's data children must hold one tile element per cell with a gid attribute, listed
    /// row by row from the top; a gid of 0 marks an empty cell.
    /// </summary>
    private void generateTiles()
    {
        Layers = new List<TMXLayer>();
        XmlNodeList layerNodes = mapfile.GetElementsByTagName("layer");
        foreach (XmlNode node in layerNodes)
        {
            //go through all the layer nodes

            TMXLayer layer = new TMXLayer(node.Attributes["name"].Value);
            layer.tempTiles = new TMXTile[rowLength, columnLength];

            layer.openPoints = new Vector2[rowLength, columnLength];

            foreach (XmlNode tempNode in node.ChildNodes)
            {
                // xx is the row's height multiplier, starting at the row count, and yy is the
                // column; tempX and tempY track the same cell as grid indices.
                int xx = columnLength;
                int yy = 0;
                int tempX = 0;
                int tempY = 0;

                foreach (XmlNode dataNode in tempNode.ChildNodes)
                {
                    int gid = int.Parse(dataNode.Attributes["gid"].Value);

                    TMXTile addedTile = null;
                    if (gid > 0)
                    {

                        TMXTile newTile = new TMXTile();

                        // The sprite name is the tileset name with the gid appended unpadded, so a
                        // tileset named tiles and gid 7 give tiles7.
                        newTile.setSprite(imageName + gid); //imagename should be tile_01
                        //setting the spot to the bottom coord for every tile. 
                        newTile.y = Mathf.Floor(xx * tileHeight);
                        // In a 3x2 map the first tile sits at (8, 32), the third at (40, 32), and
                        // the fourth, which starts the second row, at (8, 16).
                        newTile.x = Mathf.Floor(yy * tileWidth + 8);

                        layer.tiles.Add(newTile);
                        
                        layer.AddChild(newTile);
                        addedTile = newTile;
                    }
                    if (addedTile == null)
                    {
                        layer.tempTiles[tempX, tempY] = null;
                        // Empty cells record where a tile there would sit, while filled cells
                        // record Vector2.zero.
                        layer.openPoints[tempX, tempY] = new Vector2(yy * tileWidth + 8, xx * tileHeight);
                    }
                    else
                    {
                        layer.tempTiles[tempX, tempY] = addedTile;
                        layer.openPoints[tempX, tempY] = Vector2.zero;
                    }
                    // After the last column the row wraps: the column returns to 0 and y drops by
                    // one tile.
                    if (yy < rowLength - 1)
                    {
                        yy++;
                        tempX++;
                    }

                    else
                    {
                        yy = 0;
                        xx--;
                        tempY++;
                        tempX = 0;
                    }

                }

            }

            AddChild(layer);
            Layers.Add(layer);
        }
        // Puts a second reference to the layer named exactly obstacles at index 0, so Layers[0] is
        // that layer and it also stays at its original index. The return is needed because
        // inserting while the foreach runs would break its enumerator.
        foreach (TMXLayer tempL in Layers)
        {
            if (tempL.name == "obstacles")
            {
                Layers.Insert(0, tempL);
                return;
            }
        }
    }

    public bool hasWallBetweenPoints(Vector2 start, Vector2 end, TMXLayer layer)
    {
        // A tile that touches the segment has its centre within the segment's length plus a tile
        // of one end.
        float maxDistance = Vector2.Distance(start, end) + tileWidth;
        // Only filled tiles are tested, and the distance check skips the exact intersection test
        // for tiles far from both ends.
        for (int i = 0; i < layer.tiles.Count; i++)
        {
            float starttoObs = Vector2.Distance(start, layer.tiles[i].GetPosition());
            float endtoObs = Vector2.Distance(end, layer.tiles[i].GetPosition());
            if ((starttoObs <= maxDistance) || (endtoObs <= maxDistance))
            {
                if (layer.tiles[i].gotLineIntersection(start, end))
                    return true;
            }
        }
        return false;
    }

}
