/*
 * Builds a hidden 41-column grid of 984 tiles, some carrying a random small star, then reveals it
 * in chunks and keeps tiles wrapped inside its bounds. The constructor lays out every tile at
 * alpha 0. Loadup is called repeatedly to raise tile alphas up to twenty at a time, and sets
 * loaded once the index passes the end. After that, update either flickers all tiles while
 * STUIstarmap.scrambleCooldown is positive or pins them at full alpha. On every call it also wraps
 * any tile that has crossed the grid's edge to the opposite side and floors its position.
 */
using UnityEngine;
using System.Collections.Generic;

public class STUIGrid : CRobject
{
    List<CRobject> tiles;
    /// <summary>
    /// Next tile for Loadup to reveal; it starts at 0 and only grows, so the reveal never restarts.
    /// </summary>
    private int currentINdex;

    /// <summary>
    /// Set only by Loadup once every tile has been stepped; update leaves tile alphas alone until
    /// then.
    /// </summary>
    public bool loaded;

    public STUIGrid()
        : base()
    {
        setSprite("starmap_grid");
        tiles = new List<CRobject>();
        setIsVisible(false);
        // setupTiles reads width and height, so the sprite must be set before it runs.
        setupTiles();

        shouldSortByZ = true;
    }

    public void Loadup()
    {
        // Each call handles up to twenty tiles: the first gets one alpha step and advances once
        // its alpha reaches 1, and the next nineteen advance unconditionally. From alpha 0 one
        // step reaches 1, so with 984 tiles the index goes 20, 40 … 980, reaches 984 on the
        // fiftieth call, and the fifty-first call lands in the else and sets loaded.
        if (currentINdex < tiles.Count)
        {
            tiles[currentINdex].alpha += 1;
            if (tiles[currentINdex].alpha >= 1)
            {
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
            if (currentINdex < tiles.Count)
            {
                tiles[currentINdex].alpha += 1;
                currentINdex++;
            }
        }
        else
        {
            loaded = true;
        }
    }

    public void update()
    {
        for (int i = 0; i < tiles.Count; i++)
        {
            if (loaded)
            {
                if (STUIstarmap.scrambleCooldown > 0)
                {
                    // A fresh random alpha each frame gives the scrambled flicker; once the
                    // cooldown ends, the next branch restores full alpha.
                    tiles[i].alpha = UnityEngine.Random.Range(0f, 1f);
                }
                else if (tiles[i].alpha < 1)
                {
                    tiles[i].alpha = 1;
                }
            }

            //border control
            float xpos = x + tiles[i].x;
            // A tile past the right edge less half its width jumps left by the grid width minus
            // its own width minus 4. That lands it just inside the left test's bound, which
            // carries the same 4, so the other branch does not fire on the next call.
            if (xpos > width / 2 - tiles[i].width / 2)
            {
                tiles[i].x -= width - tiles[i].width - 4;
            }
            else if (xpos < -width / 2 + tiles[i].width / 2+ 4)
            {
                tiles[i].x += width - tiles[i].width - 4;
            }
            // Same wrap vertically, using height.
            float ypos = y + tiles[i].y;
            if (ypos > height / 2 - tiles[i].height / 2)
            {
                tiles[i].y -= height - tiles[i].height - 4;
            }
            else if (ypos < -height / 2 + tiles[i].height / 2+4)
            {
                tiles[i].y += height - tiles[i].height - 4;
            }

            // Flooring keeps tiles on whole units after a wrap or any fractional movement.
            tiles[i].x = Mathf.Floor(tiles[i].x);
            tiles[i].y = Mathf.Floor(tiles[i].y);
        }
    }
    private void setupTiles()
    {
        //magic numbers ahead!!
        float xpos = -(width / 2) + 9;
        float ypos = -(height / 2) + 9;
        xpos = Mathf.Floor(xpos);
        ypos = Mathf.Floor(ypos);
        int colnum = 0;

        // 984 tiles at 41 per row make exactly 24 rows.
        for (int q = 0; q < 984; q++)
        {
            CRobject mapTile = new CRobject();
            mapTile.setSprite("mapTile");

            // Range(0, 100) yields 0 to 99, so num > 95 gives about a 4% chance of a star;
            // Range(1, 8) then picks a sprite suffix from 1 to 7.
            int num = UnityEngine.Random.Range(0, 100);
            if (num > 95)
            {
                num = UnityEngine.Random.Range(1, 8);
                FSprite smallStar = new FSprite("smstar" + num);
                // The star is placed anywhere within the tile's own bounds, relative to the tile
                // centre.
                smallStar.x = UnityEngine.Random.Range(-mapTile.width / 2, mapTile.width / 2);
                smallStar.y = UnityEngine.Random.Range(-mapTile.height / 2, mapTile.height / 2);
                mapTile.AddChild(smallStar);
            }

            mapTile.x = xpos;
            mapTile.y = ypos;
            AddChild(mapTile);
            tiles.Add(mapTile);
            mapTile.alpha = 0;

            colnum++;

            xpos += mapTile.width;
            // After the 41st tile in a row, return to the left start and move down one tile
            // height.
            if (colnum == 41)
            {
                colnum = 0;
                xpos = -(width / 2) + 9;
                ypos += mapTile.height;
            }
        }
    }


}
