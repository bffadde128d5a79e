/*
 * Runs one planet level as a z-sorted display container. It loads a tiled map, drops the ship in
 * above it, and then drives each frame through separate update and check methods: camera, screen
 * shake, tile collision, special tiles, doors, ladders, resource harvesting, NPCs, loose coins and
 * items, and a last-level sequence. All of these share the PlanetMap held in area, whose layers,
 * object lists and fog grid generateLevel fills, so generateLevel has to run first. World
 * positions become tile cells through getGridPositionForVector, which uses 16-pixel cells with
 * rows counted downward from the map top. Many loops return right after removing an element, which
 * leaves the rest of the list for the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PlanetLevel:FContainer{
	
	/// <summary>
	/// The level's map data. The constructor gives an empty PlanetMap, and generateLevel replaces
	/// it with the map it is passed. Every other method reads its layers and lists from here.
	/// </summary>
	public PlanetMap area;
    private Vector2 originalPosition = new Vector2(0, 0);
    /// <summary>
    /// The intermediate camera target that each camera method computes before easing prevCameraPos
    /// toward it. MoveCamera overwrites it at the end with the negated, clamped map offset.
    /// </summary>
    private Vector2 cameraPos;
    /// <summary>
    /// The eased camera centre in map coordinates, which the map offset follows. Vector2.zero is
    /// treated as "no previous position", so the first camera call starts from its target instead
    /// of sweeping in from the origin.
    /// </summary>
    public Vector2 prevCameraPos;
    public bool isLastLevel;

    /// <summary>
    /// Starts at -999, which LastLevelUpdates treats as idle. Other values drive that method's
    /// countdown and its one-time reinforcement spawn.
    /// </summary>
    public float lastLevelCounter = -999;
    /// <summary>
    /// Save string of the last loot drawn by generateRandomItemsAtPos. It is compared with the next
    /// draw so the same item does not drop twice in a row.
    /// </summary>
    public string lastItem = string.Empty;
    public Vector2 cameraPosCurrent;
    public bool isIntroCamera = false;
    /// <summary>
    /// Number of camera-follow calls that skip the mouse-at-edge check. Each skipped call counts it
    /// down by one.
    /// </summary>
    public int avoidDefollow = 0;

    /// <summary>
    /// Shake steps left. Zero together with isBeingRattled false means no shake is running.
    /// </summary>
    private int rattleAmount;
    public bool isBeingRattled = false;
    /// <summary>
    /// Stored as 2.5 times the power passed to setAndRattleLevel. rattleLevel uses it for both the
    /// step count and the size of each jolt.
    /// </summary>
    private float rattlePower;
    public List<ResourceNode> hiddenNodes;
    /// <summary>
    /// Objectives gathered so far. Objective special tiles, objective resources and objective data
    /// items increment it, and justData pickups compare it with objectiveMax.
    /// </summary>
    public int objectiveCurrent;
    public int objectiveMax;
    public bool finishedOffObjective = true;
    public bool movedTheCamera;
    /// <summary>
    /// Created in generateLevel and shifted by MoveBackground. Every camera method calls
    /// MoveBackground, so camera calls made before generateLevel would find this unset.
    /// </summary>
    private FSprite backgroundsprite;
	
	/// <summary>
	/// Gives area a PlanetMap from the start, so area is set even before generateLevel runs.
	/// </summary>
	public PlanetLevel () {
		area = new PlanetMap();
	}
	
	/// <summary>
	/// Builds the scene in a fixed order: load the map, enable z-sorting, place the map and
	/// background, re-parent the ship into the map, pick layers by name, create the level objects,
	/// and finally move the ship to the drop point. ship.x is read from area.dropPoint only after
	/// initilizeLevelObjects has run. The layer fields picked here must be set before any collision
	/// or hazard method runs.
	/// </summary>
	public void generateLevel(PlanetMap mapp, Ship ship){
		mapp.loadMap();
        this.hiddenNodes = new List<ResourceNode>();
        this.sortZ = 1;
        this.shouldSortByZ = true;
		area = mapp;
        ship.sortZ = 0;
		// Centres the map horizontally from its width. The camera methods later clamp map.x to at
		// most 0, so a positive start value only lasts until the first camera update.
		area.map.x = -Futile.screen.halfWidth + area.map.mapWidth/2;
		area.map.y = -(area.map.mapHeight/2) - 8;

		// Caps the map's y at -halfHeight - 8. For example, mapHeight 320 and halfHeight 240 give
		// -160 - 8 = -168, which is above the cap and becomes -248. A taller map, such as 960
		// giving -488, keeps its own value.
		if(area.map.y >-Futile.screen.halfHeight-8){
			area.map.y = -Futile.screen.halfHeight-8;
		}

        // The background goes in first and the parallax nodes after it. MoveToBack then puts the
        // background behind them, and the map added next draws in front of both.
        this.backgroundsprite = new FSprite(mapp.backgroundstring);
        this.AddChild(this.backgroundsprite);
        mapp.parallaxLayers.loadAllNodes(this);

        this.backgroundsprite.MoveToBack();

        AddChild(area.map);
        // Detaches the ship from whatever held it, so the coordinates set next are map coordinates
        // once it joins area.map.
        ship.RemoveFromContainer();
		
		ship.x = area.map.mapWidth/2;
        // Starting height is the map top plus a full screen height plus half the ship, which
        // places the whole ship above the visible top of the map.
        ship.y = area.map.mapHeight + Futile.screen.height + (ship.height / 2);
        area.map.AddChild(ship);

		// Layers are matched by exact name. A layer with none of these names is ignored, and if
		// two layers share a name the later one wins. The collision and hazard methods read
		// area.obstacles and area.obstacles.tempTiles directly, so a playable map is expected to
		// have an "obstacles" layer.
		foreach(TMXLayer lay in area.map.Layers){
			if(lay.name == "obstacles"){
				area.obstacles = lay;
			}
            if(lay.name == "hazards") {
                area.hazards = lay;
            }
            if(lay.name == "background") {
                area.background = lay;
            }
            if(lay.name == "hidden") {
                area.hidden = lay;
                // Hidden-layer tiles start invisible, but checkAndResolveHIDDENMapCollision still
                // collides against their tempTiles grid.
                foreach(TMXTile tile in lay.tiles) {
                    tile.isVisible = false;
                }
            }
        }

        this.initilizeLevelObjects();

        // Centres the ship on the drop point by subtracting half its bounding-box width. The high
        // y set earlier is kept, so the ship still starts above the screen.
        ship.x = area.dropPoint.x - (ship.boundingBox().width / 2);
        ship.MoveToBack();

    }

    /// <summary>
    /// Answers whether a straight segment crosses any obstacle tile. It returns true at the first
    /// crossing tile and false when none crosses, which includes an obstacles layer with no tiles.
    /// The scan covers every obstacle tile, so its cost grows with the tile count even though the
    /// distance filter spares most intersection tests.
    /// </summary>
    public bool hasWallBetweenPoints(Vector2 start, Vector2 end) {
        // A tile that touches the segment has its centre within the segment's length plus a tile
        // of one end.
        float dist = Vector2.Distance(start, end) + this.area.map.tileWidth;
        if(this.area.doors != null) {
            foreach(ShipDoor door in this.area.doors) {
                if(door.gotLineIntersection(start, end)) {

                }
            }
        }

        for(int i = 0; i < this.area.obstacles.tiles.Count; i++) {
            float distFromStart = Vector2.Distance(start, this.area.obstacles.tiles[i].GetPosition());
            float distFromEnd = Vector2.Distance(end, this.area.obstacles.tiles[i].GetPosition());


            // Only tiles that pass the distance filter get the exact intersection test. For
            // example, start (0,0) and end (30,40) give length 50 and, with 16-pixel tiles, a
            // limit of 66. A tile at (80,0) is 80 from the start but about 64 from the end, so it
            // is tested. A tile at (200,0) is skipped.
            if(distFromStart <= dist || distFromEnd <= dist) {
                if(this.area.obstacles.tiles[i].gotLineIntersection(start, end)) {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Checks whether a point is inside the visible screen rectangle. It uses the current level
    /// from PlanetManager, not necessarily this instance, and takes the camera centre as the
    /// negated map offset. Bounds are inclusive. For example, halfWidth 320 and map.x -500 put the
    /// camera at x 500, so x from 180 to 820 counts as visible and 821 does not. The same applies
    /// vertically with halfHeight.
    /// </summary>
    public bool isPositionWithinCamera(Vector2 v) {
        Vector2 cameraVect = new Vector2(-PlanetManager.getLevel().area.map.x, -PlanetManager.getLevel().area.map.y);

        if(v.x > cameraVect.x + Futile.screen.halfWidth) {
            return false;
        } else if(v.x < cameraVect.x - Futile.screen.halfWidth) {
            return false;
        } else {
            if(v.y > cameraVect.y + Futile.screen.halfHeight) {
                return false;
            } else if(v.y < cameraVect.y - Futile.screen.halfHeight) {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Searches area.resources in order and returns the first node with a matching id, or null when
    /// none matches. With duplicate ids, the earliest node wins.
    /// </summary>
    public ResourceNode getResourceById(string id) {
        for(int i = 0; i < this.area.resources.Count; i++) {
            if(this.area.resources[i].id == id) {
                return this.area.resources[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Creates the area's game objects, then sets up objective tracking. objectiveMax is copied
    /// only when the area has an objective; otherwise it keeps its previous value, which is 0 on a
    /// new instance. objectiveCurrent is not reset here. finishedOffObjective is cleared in both
    /// cases.
    /// </summary>
    public void initilizeLevelObjects() {
        this.area.generateGameObjects();
		
        if(this.area.hasObjective) {
            this.objectiveMax = this.area.maxObjective;
        }
        this.finishedOffObjective = false;
	}

    /// <summary>
    /// Shakes only when v lies strictly inside the screen rectangle centred on the camera; unlike
    /// isPositionWithinCamera, the edges are excluded here. The power is always 2, which
    /// setAndRattleLevel turns into rattlePower 5 and a five-step shake of 1 pixel per step.
    /// </summary>
    public void shakeScreenFiringGun(Vector2 v, float dmg) {
        if(dmg >0 && dmg < 2) {
            dmg = 2;
        }
        Vector2 cameraVect = new Vector2(-area.map.x, -area.map.y);
        if(v.x < cameraVect.x + Futile.screen.halfWidth && v.x > cameraVect.x - Futile.screen.halfWidth) {
            if(
                v.y < cameraVect.y + Futile.screen.halfHeight &&
                v.y > cameraVect.y - Futile.screen.halfHeight) {
                this.setAndRattleLevel(2);
            }
        }
    }
    /// <summary>
    /// True only for a positive objectiveMax. Zero or a negative value count as a level without
    /// objectives.
    /// </summary>
    public bool hasObjectives() {
        if(this.objectiveMax > 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Damages a crewman standing on a hazard tile. Crewmen already hurt are skipped, and so are
    /// levels without a hazards layer.
    /// </summary>
    public void CheckPlayerAgainstHazards(Crewmen player ) {
        if(player.hurt) { return; }
        if(this.area.hazards == null) { return; }

        // The probe point is 8 pixels right of and above the crewman's position. For a giant, the
        // probe moves to 16 pixels below its feet, because its centre sits several rows above the
        // floor.
        Vector2 playerPos = new Vector2(player.x + 8, player.y + 8);
        int[] gridPos = this.getGridPositionForVector(playerPos);

        if(player.isGiant()) {
            gridPos = this.getGridPositionForVector(new Vector2(player.x, (player.y - (player.height / 2)) - 16 ));
        }
		
		if(this.area.hazards.tempTiles != null){
			// The cell must lie inside tempTiles and hold a tile. Even then, a hit needs the
			// crewman within 15 pixels of that tile's centre, so being in the right cell is not
			// enough. A hit deals 1 damage and knockback 6, both from a point at the tile's x and
			// 16 pixels below the crewman.
			if(gridPos[0] >= 0 && gridPos[0] < this.area.hazards.tempTiles.GetLength(0) && gridPos[1] >= 0 && gridPos[1] < this.area.hazards.tempTiles.GetLength(1) && this.area.hazards.tempTiles[gridPos[0], gridPos[1]] != null) {
				float dist = Vector2.Distance(this.area.hazards.tempTiles[gridPos[0], gridPos[1]].GetPosition(), player.GetPosition());
                if(dist <= 15) {
					player.gotHit(1, new Vector2(this.area.hazards.tempTiles[gridPos[0], gridPos[1]].x, player.y - 16));
					player.addKnockBack(new Vector2(this.area.hazards.tempTiles[gridPos[0], gridPos[1]].x, player.y - 16), 6);
					SpecialFX.generateSmokePuff(player.GetPosition(), player.GetPosition(), 0.1f, this.area.map);
				}
			}
		}
    }
	
	/// <summary>
	/// Per-frame update for every special tile and then every door, gated on
	/// PlanetEnemyManager.OkToTUpdate. The list count is re-read on each pass, so boulders that
	/// drippers append during the loop are processed in the same call.
	/// </summary>
	public void updateSpecialtiles(){
		if(!PlanetEnemyManager.OkToTUpdate()){return;}

        // Parallax layers get the camera centre in whole pixels, which is the negated and floored
        // map offset.
        this.area.parallaxLayers.updateAll(new Vector2(-Mathf.Floor(this.area.map.x), -Mathf.Floor(this.area.map.y)), this.area.map);

        for (int i = 0; i < this.area.getSpecialTiles().Count; i++){
            
            this.area.getSpecialTiles()[i].update();
			
			specialTile curr = this.area.getSpecialTiles()[i];

            // An air emitter has addY zeroed before UpdateStream runs, so
            // checkPlayerAgainstSpecialTiles does not apply an addY lift from it.
            if(curr.isAirEmitter) {
                if(curr.addY != 0) {
                    curr.addY = 0;
                }
                curr.UpdateStream();
            }
            
            // A dripper that is not hurting spawns a boulder each time its cooldown completes. The
            // boulder is a new tile at the dripper's position, with otherSprite and the same
            // sortZ, added both to the dripper's container and to the special-tile list. A dripper
            // whose pleaseHurt is set falls instead, and it is marked done once its box overlaps
            // the obstacle tile at its position.
            if(curr.isDripper) {
                if(!curr.pleaseHurt) {
                    if(curr.cooldownComplete()) {
                        curr.resetCooldown();
                        FXObject crumble = new FXObject();
                        crumble.callWallDust();
                        crumble.x = curr.x;
                        crumble.y = curr.y;
                        this.area.map.AddChild(crumble);
                        SpecialFX.runSpecialEffect(crumble);
                        specialTile temp = new specialTile();
                        temp.setAsBoulder();
                        temp.isDripper = true;
                        temp.setSprite(curr.otherSprite);
                        temp.x = crumble.x;
                        temp.y = crumble.y;
                        curr.container.AddChild(temp);
                        temp.sortZ = curr.sortZ;
                        this.area.getSpecialTiles().Add(temp);
                    }
                }else {
                    curr.drop();
                    if(this.area.map.getATileFromVector2(curr.GetPosition(), this.area.obstacles) != null &&
                        this.area.map.getATileFromVector2(curr.GetPosition(), this.area.obstacles).boundingBox().CheckIntersect(curr.boundingBox()) ) {

                        // The fall ends on the first frame the boxes overlap. A smoke puff goes
                        // from the tile's position toward a point 16 pixels above it.
                        SpecialFX.generateSmokePuff(curr.GetPosition(), new Vector2(curr.x, curr.y + 16), 0.1f, this.area.map);

                        curr.done = true;
                    }
                }
            }

            if(this.area.getSpecialTiles()[i].smoker) {
                curr.smoke();
            }

            // Removal is followed by return, which ends the whole call. Tiles after this index,
            // and the door loop at the end, wait until the next frame.
            if (this.area.getSpecialTiles()[i].done){
                this.area.removeSpecialTile(this.area.getSpecialTiles()[i]);
                return;
            }

            // Drops a tile that has fallen below the map. For a tile 16 pixels high that means y
            // below -16. Like the removal above, this ends the call.
            if(curr.y < -8 - (curr.height / 2)) {
                this.area.removeSpecialTile(curr);
                return;
            }


            if(this.area.getSpecialTiles()[i].shootsGun && this.area.getSpecialTiles()[i].fired) {
                this.area.getSpecialTiles()[i].updateBullet();
            }

            // Hover feedback runs only while fog of war is not hiding the map. It skips ladders,
            // noINfo tiles, drop points, tiles without a sprite string and fog-clearing tiles.
            if(!PUFogOfWar.isHidingAMap()) {
                if (this.area.getSpecialTiles()[i].container != null && !this.area.getSpecialTiles()[i].isLadder && !this.area.getSpecialTiles()[i].noINfo) {
					if(this.area.getSpecialTiles()[i].tmxobject != null && this.area.getSpecialTiles()[i].tmxobject.type == "droppoint"){continue;}
					if(this.area.getSpecialTiles()[i].getSpriteString() == string.Empty){continue;}
                    if(!this.area.getSpecialTiles()[i].clearsFog) {
                        if (this.area.getSpecialTiles()[i].boundingBox().Contains(this.area.getSpecialTiles()[i].container.GetLocalMousePosition())) {
                            if(!this.area.getSpecialTiles()[i].createEvent) {
                                // counter rises by 2 only while it is below 2, so hovering over
                                // many frames raises it just once until something else lowers it
                                // again.
                                if(CrewmenManager.hasSelectedACrewman() && this.area.getSpecialTiles()[i].canInteract && this.area.getSpecialTiles()[i].counter < 2) {
                                    this.area.getSpecialTiles()[i].counter += 2;

                                }
                                MouseManager.attentionCursor();
                            }
                            // Releasing the left button over the tile shows its descriptor; a tile
                            // with an empty descriptor shows nothing.
                            if (Input.GetMouseButtonUp(0) && this.area.getSpecialTiles()[i].descriptor != string.Empty) {
                                TextAlertManager.newHUDdetailstring(this.area.getSpecialTiles()[i].descriptor);
                            }
                        }
                    }
                }
            }
        }
		
		// A locked door unlocks only when the planet zone level equals plUnlock exactly; any other
		// level leaves it locked.
		foreach(ShipDoor door in this.area.doors){
			door.update();
			if(door.locked && door.unlocksOnPL && StatsAndModiferManager.getPlanetZoneLevel(door.planet) == door.plUnlock){
				door.unlockit();
			}
		}



    }

    /// <summary>
    /// Runs every special-tile rule for one crewman in one pass: in-use bookkeeping, use
    /// animations, right-click orders, charging explosions, gun bullets, lifts, crumbling roofs,
    /// interaction effects, platforms and damage. Several effects remove the tile and return, which
    /// ends the checks for the rest of the list until the next call.
    /// </summary>
    public void checkPlayerAgainstSpecialTiles(Crewmen player) {
        // Cleared at the start and set again only by a platform landing further down.
        // checkAndResolveMapCollision keeps onGround while this flag is set, so a platform landing
        // found here survives a map-collision pass that runs afterwards.
        player.overrideOnGround = false;
        for (int i = 0; i < this.area.getSpecialTiles().Count; i++) {
            if (PlanetManager.getLevel().area.usesFoW) {
                if(!this.area.getSpecialTiles()[i].clearsFog) {
                    int[] gridPos = PlanetManager.getLevel().area.map.getGridPositionForVector(this.area.getSpecialTiles()[i].GetPosition());

                    gridPos[1] = PlanetManager.getLevel().area.map.columnLength - gridPos[1];
                    gridPos[1] = gridPos[1] + 1;
                    gridPos[0] = gridPos[0] + 2;
                    // Skips tiles under fully opaque fog. The map grid row is flipped against
                    // columnLength and shifted by 1, and the column is shifted by 2, to index
                    // fogOfWar. For example, columnLength 30 and grid cell (5, 10) give fog cell
                    // (7, 21). Cells outside the array, or null cells, do not count as fogged.
                    if(gridPos[0] >= 0 && gridPos[1] >= 0 && gridPos[0] < PlanetManager.getLevel().area.fogOfWar.GetLength(0) && gridPos[1] < PlanetManager.getLevel().area.fogOfWar.GetLength(1) && PlanetManager.getLevel().area.fogOfWar[gridPos[0], gridPos[1]] != null && PlanetManager.getLevel().area.fogOfWar[gridPos[0], gridPos[1]].alpha >= 1) {
                        continue;
                    }
                }
            }

            specialTile currSpecialTile = this.area.getSpecialTiles()[i];

            // While this crewman is using the tile, the tile is released once the crewman targets
            // something else or starts moving. Otherwise every remaining check for this tile is
            // skipped.
            if(currSpecialTile.inUse && player.id == currSpecialTile.user) {
                if(player.itemToUse != currSpecialTile.id || player.isMoving) {
                    currSpecialTile.OffUse();
                }else {
                    continue;
                }
            }

            // Starts the use animation when the crewman targets this tile and stands within half
            // its width of the tile centre, for example under 16 pixels for a 32-pixel tile. The
            // crewman's orders, path and path sprite are cleared and it is lined up on the tile's
            // x before both are marked in use.
            if(currSpecialTile.cuesUseAnimation && !currSpecialTile.inUse && player.itemToUse == currSpecialTile.id && Vector2.Distance(currSpecialTile.GetPosition(), player.GetPosition()) < currSpecialTile.width / 2) {
                player.stopAll();
                player.clearUsing();
                player.clearAI();
                player.clearPath();
                if(player.pathsprite != null) {
                    player.pathsprite.RemoveFromContainer();
                    player.pathsprite = null;
                }
                player.clearTempSprites();
                player.desiredPosition.x = currSpecialTile.x;
                currSpecialTile.inUse = true;
                player.inUse = true;
                player.isUsingStation = true;
                player.itemToUse = currSpecialTile.id;
                currSpecialTile.user = player.id;
                currSpecialTile.Use();
            }

            else if(currSpecialTile.touchToActivate == false && player.isSelected && MouseManager.useRight()) {
                if(currSpecialTile.container != null) {
                    if(currSpecialTile.boundingBox().Contains(currSpecialTile.container.GetLocalMousePosition())) {

                        player.clearPath();
                        player.clearTempSprites();
                        player.stopAll();
                        player.clearUsing();
                        player.clearAI();
                        player.addPathPoint(currSpecialTile.GetPosition());
                        player.itemToUse = currSpecialTile.id;
                        player.needsPath = true;

                        FXObject marker = new FXObject();
                        marker.CallSelectUse();
                        currSpecialTile.AddChild(marker);
                        SpecialFX.runSpecialEffect(marker);
                        MouseManager.registerRightUsed();
                        SpecialFX.FlashObject(currSpecialTile, HexToColor(DBblue()), 2);
                    }
                }
            }

            //explodes
            if(currSpecialTile.chargeExplode && currSpecialTile.go) {
                if(currSpecialTile.currentColor() == Color.red) {

                    CRSoundManager.playSoundEffect("explode");

                    float rad = (currSpecialTile.height / 2) * (currSpecialTile.width / 2);

                    foreach(Crewmen p in CrewmenManager.getAllCrewmen()) {
                        if(p.container == currSpecialTile.container) {
                            float dist = Vector2.Distance(p.GetPosition(), currSpecialTile.GetPosition());
                            if(dist < rad) {
                                p.gotHit(10, currSpecialTile.GetPosition());
                                p.addKnockBack(currSpecialTile.GetPosition(), 10);
                            }
                        }
                    }

                    FXObject explode = new FXObject();
                    explode.callSmallExplode();
                    explode.x = currSpecialTile.x;
                    explode.y = currSpecialTile.y;
                    this.area.map.AddChild(explode);
                    SpecialFX.runSpecialEffect(explode);
                    SpecialFX.generateExplosions(currSpecialTile.GetPosition(), this.area.map, 5, currSpecialTile.width);
                    currSpecialTile.RemoveAllChildren();
                    currSpecialTile.RemoveFromContainer();
                    this.area.removeSpecialTile(currSpecialTile);
                    // A power of 10 becomes rattlePower 25, which gives a 25-step shake with
                    // 5-pixel jolts. The return ends the checks for this call.
                    setAndRattleLevel(10);
                    return;
                }
				currSpecialTile.charging();
            }


            // A bullet inside the crewman's box marks the tile done, removes the bullet and deals
            // 2 damage with knockback 2. The effect is small when Random.Range(0, 10) gives 6 to 9
            // (40 percent) and tiny otherwise, and it is placed only if the bullet is still in a
            // container. On a later call, the done branch removes the tile.
            if(currSpecialTile.shootsGun && currSpecialTile.fired) {
                    if(!currSpecialTile.done) {
                        if(player.boundingBox().Contains(currSpecialTile.bullet.GetPosition())) {
                            FXObject effect = new FXObject();
                            int rand = UnityEngine.Random.Range(0, 10);
                            if(rand > 5) {
                                effect.callSmallExplode();
                            } else {
                                effect.callTinyExplode();
                            }
                            effect.setAlpha(1);
                            if(currSpecialTile.bullet.container != null) {
                                currSpecialTile.bullet.container.AddChild(effect);
                                effect.x = currSpecialTile.bullet.x;
                                effect.y = currSpecialTile.bullet.y;
                                SpecialFX.runSpecialEffect(effect);
                            }

                            currSpecialTile.done = true;

                            currSpecialTile.bullet.RemoveFromContainer();
                            currSpecialTile.bullet.RemoveAllChildren();
                            currSpecialTile.bullet.done = true;

                            player.gotHit(2, currSpecialTile.bullet.GetPosition());
                            player.addKnockBack(currSpecialTile.bullet.GetPosition(), 2);
                        }
                    } else {
                        currSpecialTile.bullet.RemoveFromContainer();
                        currSpecialTile.bullet.RemoveAllChildren();
                        this.area.removeSpecialTile(currSpecialTile);
                        currSpecialTile.hideSelector();
                    }
            }
            
            // A positive addY pushes up a crewman who is within 16 pixels horizontally and between
            // the tile's y and 32 pixels above it. The push is added to yspeed on every call, so
            // it builds up while the crewman stays in range. Zero or negative addY does nothing
            // here.
            if(currSpecialTile.addY != 0) {
                float dist = Mathf.Abs(player.x - currSpecialTile.x);
                if(currSpecialTile.addY > 0 && dist < 16) {
                    if(player.y > currSpecialTile.y && player.y < currSpecialTile.y + 32) {
                        player.yspeed += currSpecialTile.addY;
                    }
                }
            }


            // Every check below runs only for tiles within one screen width and one screen height
            // plus 2 pixels of the crewman.
            if(currSpecialTile.x > player.x - Futile.screen.width && currSpecialTile.x < player.x + Futile.screen.width) {

                if(currSpecialTile.y > player.y - Futile.screen.height - 2 && currSpecialTile.y < player.y + Futile.screen.height + 2) {

                    // A crumbling roof that is not hurting starts to fall when it is above the
                    // crewman, within 24 pixels horizontally, and the vertical gap is at least 16
                    // times the tile distance that getTileDistanceForVector2 reports for its
                    // position. It then gets dust, a sound, debris and setAsBoulder. Once
                    // pleaseHurt is set, the else branch drops it on each call instead.
                    if(currSpecialTile.isCrumbleRoof) {
                        if(!currSpecialTile.pleaseHurt) {
                            float dist = Mathf.Abs(currSpecialTile.x - player.x);
                            if(currSpecialTile.y > player.y && dist <= 24) {
                                if(this.area.map.getTileDistanceForVector2(currSpecialTile.GetPosition(), this.area.obstacles) * 16 <= Mathf.Abs(currSpecialTile.y - player.y)) {

                                    FXObject effect = new FXObject();
                                    effect.callWallDust();
                                    effect.x = currSpecialTile.x;
                                    effect.y = currSpecialTile.y;
                                    this.area.map.AddChild(effect);
                                    SpecialFX.runSpecialEffect(effect);
                                    CRSoundManager.playSoundEffect("crumble");

                                    SpecialFX.generateExplosions(new Vector2(effect.x, effect.y), this.area.map, 0, 12);
                                    currSpecialTile.setAsBoulder();

                                }
                            }
                        }else {
                            currSpecialTile.drop();
                            // A falling roof explodes on the first obstacle tile whose box
                            // contains its position; finding it means scanning every obstacle
                            // tile. The roof is then removed and the call ends.
                            foreach(TMXTile tile in this.area.obstacles.tiles) {
                                if(tile.boundingBox().Contains(currSpecialTile.GetPosition())) {

                                    FXObject explode = new FXObject();
                                    explode.callMediumExplode();
                                    explode.y = currSpecialTile.y;
                                    explode.x = currSpecialTile.x;
                                    this.area.map.AddChild(explode);
                                    SpecialFX.runSpecialEffect(explode);

                                    currSpecialTile.RemoveAllChildren();
                                    currSpecialTile.RemoveFromContainer();
                                    this.area.removeSpecialTile(currSpecialTile);
                                    return;
                                }
                            }
                        }
                    }



                    if(currSpecialTile.canInteract) {

                        // A needsPL tile ignores the crewman unless the planet zone level equals
                        // the tile's amount exactly.
                        if(currSpecialTile.needsPL && StatsAndModiferManager.getPlanetZoneLevel(currSpecialTile.planet) != currSpecialTile.amount) {
                            continue;
                        }

                        if(currSpecialTile.boundingBox().CheckIntersect(player.boundingBox())) {
                            // A touch tile uses its own id as the match, so any crewman whose box
                            // overlaps it triggers it. Other tiles need the crewman's itemToUse to
                            // equal the tile id, which the right-click order above sets.
                            string tempString = player.itemToUse;
                            if(currSpecialTile.touchToActivate) {
                                tempString = currSpecialTile.id;
                            }

                            if(tempString == currSpecialTile.id) {
                                // Pachinko takes over: the crewman's target, movement, path,
                                // orders and temporary sprites are cleared, and the call ends
                                // before any other effect runs.
                                if(currSpecialTile.callsPanchinko) {
                                    player.itemToUse = string.Empty;
                                    player.stopAll();
                                    player.clearPath();
                                    player.clearAI();
                                    player.clearTempSprites();
                                    Pachinko.Display(this.area.map.container);
                                    return;
                                }

                                // Events fire only after landing. The tile id doubles as the event
                                // name, and the tile is removed so the event runs once.
                                if(currSpecialTile.createEvent && PlanetManager.getInstance().landed) {
                                    EventsManager.GenerateAndRunEventByString(currSpecialTile.id);
                                    this.area.removeSpecialTile(currSpecialTile);
                                    return;
                                }

                                // A fog-clearing tile reveals fog around itself on each call while
                                // touched, and wears out. The row is flipped against the fog
                                // array's second dimension. The column moves by half the tile
                                // width in tiles plus 2, so a 64-pixel tile gives 64/16/2 + 2 = 4.
                                // The reveal extent is width/8 by height/8, which is 8 by 8 for a
                                // 64 by 64 tile.
                                if(currSpecialTile.clearsFog) {
                                    int[] gridPos = PlanetManager.getLevel().area.map.getGridPositionForVector(currSpecialTile.GetPosition());

                                    gridPos[1] = this.area.fogOfWar.GetLength(1) - gridPos[1];
                                    gridPos[0] = gridPos[0] + ((int)(currSpecialTile.width / 16) / 2) + 2;

                                    this.area.UpdateTilesForDistance(gridPos, (int)currSpecialTile.width / 8, (int)(currSpecialTile.height / 8));
                                    // Contact wears the tile down by 0.1 × modspeed per second. At
                                    // modspeed 1, a cooldown of 1 lasts ten seconds of contact
                                    // before the tile is removed.
                                    currSpecialTile.cooldown -= (0.1f * SettingsManager.modspeed) * Time.deltaTime;
                                    if(currSpecialTile.cooldown <= 0) {
                                        this.area.removeSpecialTile(currSpecialTile);
                                        return;
                                    }
                                }

                                // Counts once per tile; the objective flag is cleared after
                                // counting.
                                if(currSpecialTile.isObjective) {
                                    this.objectiveCurrent++;
                                    currSpecialTile.isObjective = false;
                                }
								
								// generateCoinsAtPos runs amount times, and each run spawns 0 to
								// amount - 1 coins plus any bonus. Amount 3 therefore gives 0 to 6
								// coins before bonuses. One random loot item follows, then the
								// tile is removed and the call ends.
								if(currSpecialTile.explodesCoins){
									for(int h = 0; h < currSpecialTile.amount; h++){
										this.generateCoinsAtPos(currSpecialTile.GetPosition(), currSpecialTile.amount, 3);
									}
									this.generateRandomItemsAtPos(currSpecialTile.GetPosition());
									currSpecialTile.RemoveAllChildren();
									currSpecialTile.RemoveFromContainer();
									this.area.removeSpecialTile(currSpecialTile);
                                    return;
								}

                                // Arms a charge tile. go starts the charging branch above on later
                                // calls, and clearing canInteract stops contact from re-triggering
                                // these effects.
                                if(currSpecialTile.chargeExplode) {
                                    currSpecialTile.go = true;
                                    currSpecialTile.canInteract = false;
                                } 

                                // Activates the first tile whose id equals this tile's itemToUse,
                                // then removes this tile and ends the call. When no tile matches,
                                // this tile stays and the effects below still run.
                                if(currSpecialTile.activatesSomething) {
                                    foreach(specialTile swp in this.area.getSpecialTiles()) {
                                        if(swp.id == currSpecialTile.itemToUse) {
                                            swp.activate();
                                            currSpecialTile.hideSelector();
                                            this.area.removeSpecialTile(currSpecialTile);
                                            return;
                                        }
                                    }
                                }

                                // Flips pleaseHurt, which turns this tile's damage check further
                                // down on or off.
                                if(currSpecialTile.switchesDamage) {
                                    if(!currSpecialTile.pleaseHurt) {
                                        currSpecialTile.pleaseHurt = true;
                                    } else {
                                        currSpecialTile.pleaseHurt = false;
                                    }
                                }


                                if(currSpecialTile.adds) {
                                    currSpecialTile.addExtraSprites();
                                }

                                // Converts the tile into a crumbling roof once: its children are
                                // cleared, it rises 16 pixels, interaction and this flag are
                                // switched off, and dropSpeed is reset before setAsCrumblingRoof
                                // reuses otherSprite.
                                if(currSpecialTile.changesToCrumbleRoof) {

                                    currSpecialTile.RemoveAllChildren();
                                    currSpecialTile.y += 16;

                                    currSpecialTile.canInteract = false;
                                    currSpecialTile.changesToCrumbleRoof = false;
                                    currSpecialTile.dropSpeed = 0;
                                    currSpecialTile.setAsCrumblingRoof(currSpecialTile.otherSprite);

                                }


                                // The radius is height times width, for example 256 for a 16 by 16
                                // tile. Only this crewman is tested, taking 4 damage, whereas the
                                // charge explosion tests every crewman in the container. The tile
                                // is removed and the call ends.
                                if(currSpecialTile.explodes) {
                                    CRSoundManager.playSoundEffect("explode");
                                    float rad = currSpecialTile.height * currSpecialTile.width;
                                    float dist = Vector2.Distance(player.GetPosition(), currSpecialTile.GetPosition());
                                    if(dist < rad) {
                                        player.gotHit(4, currSpecialTile.GetPosition());
                                    }

                                    FXObject explode = new FXObject();
                                    explode.callLargeMissleExplodeSPACE();
                                    explode.x = currSpecialTile.x;
                                    explode.y = currSpecialTile.y;
                                    this.area.map.AddChild(explode);
                                    SpecialFX.runSpecialEffect(explode);
                                    SpecialFX.generateExplosions(currSpecialTile.GetPosition(), this.area.map, 5, currSpecialTile.width);
                                    currSpecialTile.RemoveAllChildren();
                                    currSpecialTile.RemoveFromContainer();
                                    this.area.removeSpecialTile(currSpecialTile);
                                    return;
                                }

                                // If several doors share the id, the last one in the list is used,
                                // because the loop keeps overwriting tempDoor. The flag is cleared
                                // whether or not a door was found, so the trigger works only once.
                                if(currSpecialTile.effectsDoor) {
                                    ShipDoor tempDoor = null;
                                    if(this.area.doors != null) {
                                        foreach(ShipDoor door in this.area.doors) {
                                            if(door.id == currSpecialTile.itemToUse) {
                                                tempDoor = door;
                                            }
                                        }
                                    }
                                    if(tempDoor != null && tempDoor.locked) {
                                        tempDoor.unlockit();
                                    }
                                    currSpecialTile.effectsDoor = false;
                                }
                            }
                        }
                    } else if(currSpecialTile.isPlatform && currSpecialTile.x > player.x - currSpecialTile.width / 2 - 1 && currSpecialTile.x < player.x + currSpecialTile.width / 2 + 1) {
                        if(player.yspeed <= 0) {
                            // Landing needs the crewman falling or still, with the tile below the
                            // crewman's centre and above its desired feet less 2 pixels. The
                            // crewman is then stood on the tile. For example, a tile at y 100 with
                            // height 16 and a crewman of height 32 give a desired y of 100 + 8 +
                            // 16 = 124.
                            if(currSpecialTile.y > player.desiredPosition.y - (currSpecialTile.height / 2) - (player.height / 2) - 2) {

                                if(currSpecialTile.y < player.y) {

                                    player.overrideOnGround = true;
                                    player.onGround = true;
                                    player.desiredPosition.y = currSpecialTile.y + currSpecialTile.height / 2 + (player.height / 2);
                                    player.yspeed = 0;
                                    player.currentTile = currSpecialTile;

                                    // A crumbling platform counts its cooldown only while stood
                                    // on. When the cooldown completes, it breaks with dust and
                                    // debris, is removed, and the call ends.
                                    if(currSpecialTile.isCrumble) {
                                        currSpecialTile.updateCooldown();
                                        if(currSpecialTile.cooldownComplete()) {

                                            FXObject effect = new FXObject();
                                            effect.callWallDust();
                                            effect.x = currSpecialTile.x;
                                            effect.y = currSpecialTile.y;
                                            this.area.map.AddChild(effect);
                                            SpecialFX.runSpecialEffect(effect);
                                            CRSoundManager.playSoundEffect("crumble");

                                            SpecialFX.generateExplosions(new Vector2(effect.x, effect.y), this.area.map, 0, 16);
                                            currSpecialTile.RemoveAllChildren();
                                            currSpecialTile.RemoveFromContainer();
                                            this.area.removeSpecialTile(currSpecialTile);
                                            return;
                                        }

                                    }else {

                                        // A moving platform carries its rider by
                                        // getPlayerMoveFloat on each call. A crewman standing
                                        // still on it becomes the rider, and moving sideways on a
                                        // moving platform, or rising, clears the rider flag.
                                        if(currSpecialTile.canMove && currSpecialTile.hasRider) {

                                            player.desiredPosition.x += currSpecialTile.getPlayerMoveFloat();
                                        }

                                        if(currSpecialTile.canMove && player.xspeed == 0 && player.yspeed <= 0 && !currSpecialTile.hasRider) {
                                            currSpecialTile.hasRider = true;
                                        } else if((currSpecialTile.canMove && player.xspeed != 0)  || player.yspeed > 0) {
                                            if(currSpecialTile.hasRider) {
                                                currSpecialTile.hasRider = false;
                                            }
                                        }
                                    }



                                }

                                // A rising crewman within the tile's half width hits its underside
                                // when the tile top, less 2 pixels, is above the crewman's desired
                                // head. The head is then put 2 pixels below the tile bottom and
                                // yspeed is zeroed.
                                if(currSpecialTile.x > player.x - (currSpecialTile.width / 2) && currSpecialTile.x < player.x + (currSpecialTile.width / 2)) {
                                    if(player.yspeed > 0) {
                                            if(currSpecialTile.y + (currSpecialTile.height / 2) - 2 > player.desiredPosition.y + (player.height / 2)) {
                                            player.desiredPosition.y = currSpecialTile.y - ((currSpecialTile.height / 2)) - (player.height / 2) - 2;
                                            player.yspeed = 0;
                                        }
                                        
                                    }

                                } else if(currSpecialTile.x > player.x + (player.width / 2) + (currSpecialTile.width / 2) - 2) {
                                    if(currSpecialTile.y > player.y - (player.height / 2) && currSpecialTile.y < player.y + (player.height / 2)) {
                                            player.desiredPosition.x = currSpecialTile.x - ((currSpecialTile.width / 2)) - (player.width / 2) - 2;


                                    }
                                } else if(currSpecialTile.x < player.x - (player.width / 2) - (currSpecialTile.width / 2) + 2) {
                                    if(currSpecialTile.y > player.y - (player.height / 2) && currSpecialTile.y < player.y + (player.height / 2)) {
                                            player.desiredPosition.x = currSpecialTile.x + ((currSpecialTile.width / 2)) + (player.width / 2) + 2;

                                    }
                                }
                            }
                        }
                    }


                    // Damage needs pleaseHurt, overlapping boxes and a crewman not already hurt.
                    // needsVectCollision tiles also need the crewman's centre inside the tile. A
                    // hit deals 1 damage with knockback 1 and a red flash, and a falling crumble
                    // roof is removed by its hit.
                    if(currSpecialTile.pleaseHurt) {
                        bool canHurt = true;
                        if(currSpecialTile.needsVectCollision) {
                            if(!currSpecialTile.boundingBox().Contains(player.GetPosition())) {
                                canHurt = false;
                            }
                        }
                        if(player.hurt) {
                            canHurt = false;
                        }

                        if(canHurt && player.boundingBox().CheckIntersect(currSpecialTile.boundingBox())) {
                            player.gotHit(1, currSpecialTile.GetPosition());
                            player.addKnockBack(currSpecialTile.GetPosition(), 1);

                            FXObject hit = new FXObject();
                            hit.callMediumExplode();
                            hit.setColor(Color.red);
                            player.AddChild(hit);
                            SpecialFX.runSpecialEffect(hit);


                            if(currSpecialTile.isCrumbleRoof) {
                                currSpecialTile.RemoveAllChildren();
                                currSpecialTile.RemoveFromContainer();
                                this.area.removeSpecialTile(currSpecialTile);
                                return;
                            }
                        }
                    }
                }
            }
        }

        

    }

    /// <summary>
    /// Resolves door contact for any actor, NPCs included. hitLockedDoor is reset only when the
    /// level has doors, so on a level without doors it keeps its previous value.
    /// </summary>
    public void checkActorAgainstDoors(CRactor player) {

        if(this.area.doors != null && this.area.doors.Count > 0) {
            player.hitLockedDoor = false;
            for(int i = 0; i < this.area.doors.Count; i++) {
                ShipDoor currDoor = this.area.doors[i];
                // An unlocked door only registers the touch. A locked door that contains the
                // actor's centre pushes the actor out on the side its centre is on. For example, a
                // door at x 200 and width 16 with an actor of width 16 at x 203 moves the actor to
                // 216.
                if(currDoor.boundingBox().CheckIntersect(player.boundingBox())) {
                    if(!currDoor.locked) {
                        currDoor.registerCollision();

                    } else if(currDoor.boundingBox().Contains(player.GetPosition())) {
                        if(player.x > currDoor.x) {
                            player.x = currDoor.x + (currDoor.width / 2) + (player.width / 2);
                            player.desiredPosition.x = player.x;
                            player.xspeed = 0;
                        } else {
                            player.x = currDoor.x - (currDoor.width / 2) - (player.width / 2);
                            player.desiredPosition.x = player.x;
                            player.xspeed = 0;
                        }

                    }

                    // Only closed doors block. An actor standing over a locked door, falling or
                    // still, gets the wall and locked-door flags.
                    if(!currDoor.opened()) {
                        if(currDoor.x > player.x - (currDoor.width / 2) && currDoor.x < player.x + (currDoor.width / 2)) {
                            if(player.yspeed <= 0) {
                                if(currDoor.y > player.desiredPosition.y - (currDoor.height / 2) - (player.height / 2) - 1 && currDoor.locked) {
                                    player.AIencounteredwall = true;
                                    player.hitLockedDoor = true;
                                }
                            }
                        }
                        // For a door ahead on the right, the desired x is set 16.5 pixels left of
                        // the ground tile nearest a point 4 pixels right of the door centre. If
                        // that desired position is still inside the door, the actor is placed 18
                        // pixels left of the door.
                        if(currDoor.x > player.x + (player.width / 2) + (currDoor.width / 2) - 2) {

                            Crewmen hDL = null;

                            Vector2 helper = currDoor.GetPosition();
                            helper.x = helper.x + 4;
                            Vector2 groundTile = this.area.map.getClosestGroundTileToClick(helper, this.area.obstacles);
                            groundTile.x -= 16.5f;
                            player.desiredPosition.x = groundTile.x;
                            player.xspeed = 0;
                            if(currDoor.boundingBox().Contains(player.desiredPosition)) {
                                player.setTotallyAtPosition(new Vector2(currDoor.x - 18, currDoor.y));
                            }
                            // A key door opens once the keyring holds the door's user key. An
                            // exploding door is removed from the list and the call ends; any other
                            // door unlocks. Without the key, a crewman whose next path leg crosses
                            // the door loses its path, has a harvest target behind it flagged
                            // unreachable, and says the door is locked.
                            if(currDoor.needsKey && currDoor.locked) {
                                if(StatsAndModiferManager.hasKey(currDoor.user)) {
                                    if(currDoor.explodes) {
                                        currDoor.explode();
                                        this.area.doors.Remove(currDoor);
                                        return;
                                    } else if(currDoor.locked) {
                                        currDoor.unlockit();
                                    }

                                } else if(player.isCrewman) {
                                    hDL = CrewmenManager.getCrewmanById(player.id);
                                    if(hDL != null && hDL.getPathCount() > 0 && currDoor.gotLineIntersection(hDL.GetPosition(), hDL.getPathVectFromIndex(0))) {
                                        if(hDL.goAndHarvest) {
                                            ResourceNode res = this.getResourceById(hDL.itemToUse);
                                            if(res != null) {
                                                res.unreachable = true;
                                                hDL.previousWasHarvest = true;
                                            }
                                        }
                                        hDL.newMessage("It's locked");
                                        hDL.stopAll();
                                        hDL.TotalClearPath();
                                        hDL.clearAI();
                                        hDL.clearUsing();
                                    }
                                }
                            }

                            if(player.xspeed != 0 && currDoor.detailString != string.Empty) {
                                TextAlertManager.newHUDdetailstring(currDoor.detailString);
                            }

                            // A locked door also sets the AI wall flags. For crewmen the path test
                            // runs again, fetching the crewman if the key branch did not.
                            if(currDoor.locked) {
                                player.AIencounteredwall = true;
                                player.hitLockedDoor = true;

                                if(hDL == null && player.isCrewman) {
                                    hDL = CrewmenManager.getCrewmanById(player.id);
                                }

                                if(hDL != null && hDL.getPathCount() > 0 && currDoor.gotLineIntersection(hDL.GetPosition(), hDL.getPathVectFromIndex(0))) {
                                    if(hDL.goAndHarvest) {
                                        ResourceNode res = this.getResourceById(hDL.itemToUse);
                                        if(res != null) {
                                            res.unreachable = true;
                                            hDL.previousWasHarvest = true;
                                        }
                                    }
                                    hDL.newMessage("It's locked");
                                    hDL.stopAll();
                                    hDL.TotalClearPath();
                                    hDL.clearAI();
                                    hDL.clearUsing();
                                }

                            }
                        } else if(currDoor.x < player.x - (player.width / 2) - (currDoor.width / 2) + 2) {

                            Vector2 helper = currDoor.GetPosition();
                            helper.x = helper.x + 4;
                            Vector2 groundTile = this.area.map.getClosestGroundTileToClick(helper, this.area.obstacles);
                            groundTile.x += 16.5f;
                            player.desiredPosition.x = groundTile.x;
                            player.xspeed = 0;

                            if(currDoor.boundingBox().Contains(player.desiredPosition)) {
                                player.setTotallyAtPosition(new Vector2(currDoor.x + 18, currDoor.y));
                            }
                            if(currDoor.needsKey && currDoor.locked) {
                                if(StatsAndModiferManager.hasKey(currDoor.user)) {
                                    if(currDoor.explodes) {
                                        currDoor.explode();
                                        this.area.doors.Remove(currDoor);
                                        return;
                                    } else if(currDoor.locked) {
                                        currDoor.unlockit();
                                    }

                                } else if(player.isCrewman) {
                                    Crewmen hDL = CrewmenManager.getCrewmanById(player.id);
                                    if(hDL != null && hDL.getPathCount() > 0 && currDoor.gotLineIntersection(hDL.GetPosition(), hDL.getPathVectFromIndex(0))) {
                                        if(hDL.goAndHarvest) {
                                            ResourceNode res = this.getResourceById(hDL.itemToUse);
                                            if(res != null) {
                                                res.unreachable = true;
                                                hDL.previousWasHarvest = true;
                                            }
                                        }
                                        hDL.newMessage("It's locked");
                                        hDL.stopAll();
                                        hDL.TotalClearPath();
                                        hDL.clearAI();
                                        hDL.clearUsing();
                                    }
                                }
                            }
                            if(player.xspeed != 0 && currDoor.detailString != string.Empty) {
                                TextAlertManager.newHUDdetailstring(currDoor.detailString);
                            }


                            if(currDoor.locked) {
                                player.AIencounteredwall = true;
                                player.hitLockedDoor = true;
                            }
                            
                        }
                    }

                }
            }

        }
    }
	
	/// <summary>
	/// Drives ladder state from the crewman's path; crewmen under manual ladder control are
	/// skipped.
	/// </summary>
	public void checkPlayerAgainstLadder(Crewmen player ) {
		if(player.manualLadder){return;}
        // When the next path point is more than 64 pixels away (2 × 16 × 2), any ladder state is
        // cleared and the method stops.
        if (player.getPath().Count > 0)
        {
            float dist = Vector2.Distance(player.getPath()[0], player.GetPosition());
            if (dist > 2 * 16 * 2)
            {
                if (player.onLadder)
                {
                    player.onLadder = false;
                    player.ladderDown = false;
                }
                return;
            }
        }
		bool isOnLadder = false;
        // A ladder is taken only on a near-vertical path leg, where the next point differs by at
        // least 16 pixels vertically and by under 4 horizontally. It also needs a ladder within 16
        // pixels whose position lies inside the crewman's box.
        if (player.getPath().Count > 0 && !player.needsPath) {
			if(Mathf.Abs(player.getPathVectFromIndex(0).y - player.y) >= 16 ){
				
				if(Mathf.Abs(player.getPathVectFromIndex(0).x - player.x) < 4){
					for (int i = 0; i < this.area.getLadders().Count; i++)
					{
						ladder currSpecialTile = this.area.getLadders()[i];
						float dist = Vector2.Distance(player.GetPosition(), currSpecialTile.GetPosition());
						if (dist < 16){
							if (player.boundingBox().Contains(currSpecialTile.GetPosition()))
							{
								isOnLadder = true;
                                // While on a ladder, xspeed is forced to -1 and the desired x
                                // snaps to the ladder's x.
                                player.xspeed = -1;
								player.desiredPosition.x = currSpecialTile.x;
								// On the first grab, an attack in progress is cancelled.
								// ladderDown records whether the next path point lies below the
								// crewman, which the leg test above guarantees is at least 16
								// pixels away.
								if(!player.onLadder){
									if(player.isAttacking){
										player.clearUsing();
									}
									player.onLadder = true;
									
									bool isDownDone = false;
									if(player.getPathVectFromIndex(0).y < player.y){
										if(Mathf.Abs(player.getPathVectFromIndex(0).x - player.x) <= 4){
											isDownDone = true;
										}
									}
									
									if(!isDownDone && !player.ladderDown){
										if(player.getPathVectFromIndex(0).y <= player.y+2){
											if(Mathf.Abs(player.getPathVectFromIndex(0).x - player.x) <= 4){
                                                if(player.getPathCount() > 1) {
                                                    if(player.getPathVectFromIndex(1).y < player.y) {
                                                        isDownDone = true;
                                                    }
                                                }
											}
										}
									}
									
									player.ladderDown = isDownDone;
									
									player.desiredPosition.x = currSpecialTile.x;
								}
							}
						}
					}
				}
			}
        }
		
		// Any call that does not find a ladder under these conditions drops the ladder state, so
		// it lasts only while the path keeps pointing up or down a ladder.
		if(player.onLadder && !isOnLadder){
			player.onLadder = false;
			player.ladderDown = false;
		}
		
	}

    /// <summary>
    /// Returns the level's own list, so anything the caller adds or removes changes the level's
    /// resources.
    /// </summary>
    public List<ResourceNode> getAllResources() {
        return this.area.resources;
    }

    /// <summary>
    /// Snaps a position to its cell's reference point. With mapHeight 480, the point (40, 100)
    /// falls in cell (2, 25) and comes back as (40, 96).
    /// </summary>
    public Vector2 getGridVectByVector(Vector2 v) {
        int[] gridPos = this.getGridPositionForVector(v);

        Vector2 newPos = new Vector2((gridPos[0] * 16) + 8, this.area.map.mapHeight - (gridPos[1] * 16) + 16);

        return newPos;

    }

    /// <summary>
    /// Moves from p0 toward p1 by the fraction t of their distance. For example, p0 (0,0), p1
    /// (10,0) and t 0.15 give (1.5, 0); t 0 returns p0 and t 1 returns p1.
    /// </summary>
    Vector2 IntermediatePoint(Vector2 p0, Vector2 p1, float t) {
        Vector2 direction = p1 - p0;
        float magnitude = direction.magnitude;
        if(magnitude == 0)
            return p0; // No intermediate point as points are the same.
        Vector2 unitVector = direction / magnitude;
        return p0 + unitVector * (magnitude * t);
    }

    /// <summary>
    /// Same mapping as getGridPositionForVector, but taken from the desired position, so it
    /// describes where the actor is about to be.
    /// </summary>
    public int[] getActorGridposition(CRactor player) {
        int[] gridPos = new int[2];
        int tiledX = (int)Mathf.Floor((player.desiredPosition.x - 8) / 16);
        int tiledY = (int)Mathf.Floor((this.area.map.mapHeight - (player.desiredPosition.y) + 16 + 8) / 16);
        gridPos[0] = tiledX;
        gridPos[1] = tiledY;

        return gridPos;
    }

    /// <summary>
    /// Column is floor((x - 8) / 16) and row is floor((mapHeight - y + 24) / 16), so rows grow
    /// downward and subtracting from the row looks upward. With mapHeight 480, the point (40, 100)
    /// gives (2, 25). Results can be negative or past the grid edge, so callers bounds-check before
    /// indexing.
    /// </summary>
    public int[] getGridPositionForVector(Vector2 v) {
        int[] gridPos = new int[2];
        int tiledX = (int)Mathf.Floor((v.x - 8) / 16);
        int tiledY = (int)Mathf.Floor((this.area.map.mapHeight - (v.y) + 16 + 8) / 16);
        gridPos[0] = tiledX;
        gridPos[1] = tiledY;

        return gridPos;
    }

    /// <summary>
    /// Side-only collision against the hidden layer, using the same wall cells as
    /// checkAndResolveMapCollision; floors and ceilings are not checked. A level without a hidden
    /// layer skips it.
    /// </summary>
    public void checkAndResolveHIDDENMapCollision(CRactor actor) {
        if(this.area.hidden == null) { return; }

        int[] gridPos = this.getGridPositionForVector(actor.GetPosition());

        if(actor.isGiant()) {
            gridPos = this.getGridPositionForVector(new Vector2(actor.x, (actor.y - (actor.height / 2)) - 16));
        }

        int[] topCenter = new int[] { gridPos[0], gridPos[1] - 2 };
        int[] topRight = new int[] { gridPos[0] + 1, gridPos[1] - 2 };

        int[] actorCenter = new int[] { gridPos[0], gridPos[1] };
        int[] actorRight = new int[] { gridPos[0] + 1, gridPos[1] };

        int[] centerRightAlts = new int[] { gridPos[0] + 1, gridPos[1] - 1};

        int[] centerLeft = new int[] { gridPos[0], gridPos[1] - 1 };

        // The cell one column right and one row up pushes the actor left, to a 1-pixel gap, when
        // the tile's x is within the combined half widths plus 2 of the desired x. It also flags a
        // wall for the AI.
        if(centerRightAlts[0] >= 0 && centerRightAlts[1] >= 0 && centerRightAlts[0] < this.area.hidden.tempTiles.GetLength(0) && centerRightAlts[1] < this.area.hidden.tempTiles.GetLength(1) && this.area.hidden.tempTiles[centerRightAlts[0], centerRightAlts[1]] != null) {

            TMXTile topRightTile = this.area.hidden.tempTiles[centerRightAlts[0], centerRightAlts[1]];
            if(topRightTile.x > actor.desiredPosition.x - (topRightTile.width / 2) - (actor.width / 2) - 2) {
                actor.desiredPosition.x = topRightTile.x - (topRightTile.width / 2) - (actor.width / 2) - 1;
                actor.AIencounteredwall = true;
            }
        }


        // The cell one row up in the actor's column pushes the actor right only when the tile is
        // left of the actor's centre, reaches above its feet less 2 pixels, and the boxes
        // intersect.
        if(centerLeft[0] >= 0 && centerLeft[1] >= 0 && centerLeft[0] < this.area.hidden.tempTiles.GetLength(0) && centerLeft[1] < this.area.hidden.tempTiles.GetLength(1) && this.area.hidden.tempTiles[centerLeft[0], centerLeft[1]] != null) {
            TMXTile topLeftTile = this.area.hidden.tempTiles[centerLeft[0], centerLeft[1]];

            if(topLeftTile.y > actor.y - (actor.height / 2) - 2 && topLeftTile.x < actor.x && topLeftTile.boundingBox().CheckIntersect(actor.boundingBox())) {
                actor.desiredPosition.x = topLeftTile.x + (topLeftTile.width / 2) + (actor.width / 2);
                actor.AIencounteredwall = true;
            }
        }

    }

    /// <summary>
    /// Collision for enemies too tall for single-cell probes. onGround is cleared first and is set
    /// again only by the floor probe.
    /// </summary>
    public void checkAndResolveHugeEnemyCollision(Enemy enemy) {
        int[] gridPos = this.getActorGridposition(enemy);

        // The floor probe goes down by half the height in tiles, minus one. A height of 96 gives
        // 48/16 - 1 = 2 rows below the enemy's cell.
        int tileIncrement = (int)Mathf.Floor((enemy.height / 2) / 16) - 1;

        enemy.onGround = false;

        int[] belowLeft = new int[] { gridPos[0], gridPos[1] + tileIncrement };
        if(belowLeft[0] >= 0 && belowLeft[1] >= 0 && belowLeft[0] < this.area.obstacles.tempTiles.GetLength(0) && belowLeft[1] < this.area.obstacles.tempTiles.GetLength(1) && this.area.obstacles.tempTiles[belowLeft[0], belowLeft[1]] != null) {

            TMXTile bottomLeft = this.area.obstacles.tempTiles[belowLeft[0], belowLeft[1]];
            
            // The enemy is stood on that tile only if the tile is below its centre, and the result
            // goes to desiredPosition.
            if(bottomLeft.y < enemy.y) {
                enemy.desiredPosition.y = bottomLeft.y + (bottomLeft.height / 2) + (enemy.height / 2);
                enemy.yspeed = 0;
                enemy.onGround = true;


            }
        }

        // Leg probes sit 17 pixels above the feet, one at the left edge and one 16 pixels past the
        // right edge. A hit pushes the enemy a full tile width clear, with 4 extra pixels on the
        // right, and flags a wall.
        Vector2 legsLeftVect = new Vector2(enemy.x - (enemy.width / 2), enemy.y - (enemy.height / 2) + 16 + 1);
        int[] legsLeftGrid = this.getGridPositionForVector(legsLeftVect);

        if(legsLeftGrid[0] >= 0 && legsLeftGrid[1] >= 0 && legsLeftGrid[0] < this.area.obstacles.tempTiles.GetLength(0) && legsLeftGrid[1] < this.area.obstacles.tempTiles.GetLength(1) && this.area.obstacles.tempTiles[legsLeftGrid[0], legsLeftGrid[1]] != null) {

            TMXTile legsLeftTile = this.area.obstacles.tempTiles[legsLeftGrid[0], legsLeftGrid[1]];

            if(legsLeftTile.x < enemy.x && legsLeftTile.y > enemy.y - enemy.height) {
                enemy.desiredPosition.x = legsLeftTile.x + legsLeftTile.width + (enemy.width / 2);
                enemy.AIencounteredwall = true;
            }
        }

        Vector2 legRightGridVect = new Vector2(enemy.x + (enemy.width / 2) +16, enemy.y - (enemy.height / 2) + 16 + 1);
        int[] legRightGrid = this.getGridPositionForVector(legRightGridVect);

        if(legRightGrid[0] >= 0 && legRightGrid[1] >= 0 && legRightGrid[0] < this.area.obstacles.tempTiles.GetLength(0) && legRightGrid[1] < this.area.obstacles.tempTiles.GetLength(1) && this.area.obstacles.tempTiles[legRightGrid[0], legRightGrid[1]] != null) {

            TMXTile legRightTile = this.area.obstacles.tempTiles[legRightGrid[0], legRightGrid[1]];

            if(legRightTile.x > enemy.x && legRightTile.y > enemy.y - enemy.height) {
                enemy.desiredPosition.x = legRightTile.x - legRightTile.width - (enemy.width / 2) - 4;
                enemy.AIencounteredwall = true;
            }
        }


    }

    /// <summary>
    /// Per-frame tile collision for any actor against the obstacles layer's tempTiles. It corrects
    /// desiredPosition only, and the actor commits it later through SetAtDesiredPosition. The order
    /// is: reset flags, test floors under the centre and right cells, test walls one row up, then
    /// test ceilings two rows up when moving upward. currentTile ends as the floor tile found, or
    /// null, while prevTile keeps last frame's tile.
    /// </summary>
    public void checkAndResolveMapCollision(CRactor actor) {
        bool hitGround = false;

        // Vector2 is a struct, so this is a copy taken before any correction.
        Vector2 desiredActorPosition = actor.desiredPosition;

        int[] gridPos = this.getGridPositionForVector(desiredActorPosition);

		// A giant probes 16 pixels below its feet, because the cell under its centre is several
		// rows above the floor.
		if(actor.isGiant()){
			gridPos = this.getGridPositionForVector(new Vector2(actor.x, actor.desiredPosition.y - (actor.height/2) - 16));
		}
	
        int[] topCenter = new int[] { gridPos[0], gridPos[1] - 2 };
        int[] topRight = new int[] { gridPos[0] + 1, gridPos[1] - 2 };

        int[] actorCenter = new int[] { gridPos[0], gridPos[1] };
        int[] actorRight = new int[] { gridPos[0] + 1, gridPos[1]};

        int[] centerRightAlts = new int[] { gridPos[0] + 1, gridPos[1] - 1 };

        int[] centerLeft = new int[] { gridPos[0] , gridPos[1] - 1 };

        actor.prevTile = actor.currentTile;
        actor.currentTile = null;

        // onGround is cleared unless a platform set overrideOnGround in
        // checkPlayerAgainstSpecialTiles this frame.
        if(!actor.overrideOnGround) {
            actor.onGround = false;
        }
        actor.onCeiling = false;

        // Floors are checked only when the actor is off ladders and not moving up. A tile counts
        // when its x is within half its width plus 1 of the desired x. For example, a tile at y 64
        // with height 16 and an actor of height 16 give a desired y of 64 + 8 + 8 = 80.
        if(!actor.onLadder && actor.yspeed <= 0) {
            if(actorCenter[0] >= 0 && actorCenter[1] >= 0 && actorCenter[0] < this.area.obstacles.tempTiles.GetLength(0) && actorCenter[1] < this.area.obstacles.tempTiles.GetLength(1) && this.area.obstacles.tempTiles[actorCenter[0], actorCenter[1]] != null) {

                TMXTile botCenterTile = this.area.obstacles.tempTiles[actorCenter[0], actorCenter[1]];

                if(botCenterTile.x < actor.desiredPosition.x + (botCenterTile.width / 2) + 1 && botCenterTile.x > actor.desiredPosition.x - (botCenterTile.width / 2) - 1) {


                    // A hard landing, at yspeed -6 or faster, throws three smoke puffs at the
                    // tile's top, spread up to 16 pixels either side.
                    if(actor.yspeed <= -6) {
                        for(var jj = 0; jj < 3; jj++) {
                            SpecialFX.generateSmokePuff(new Vector2(actor.x, botCenterTile.y + (botCenterTile.height / 2)), new Vector2(actor.x + UnityEngine.Random.Range(-16, 16), botCenterTile.y + (botCenterTile.height / 2) + 4), 0.2f, actor.container);
                        }
                    }





                    actor.desiredPosition.y = botCenterTile.y + (botCenterTile.height / 2) + (actor.height / 2);
                    actor.onGround = true;
                    hitGround = true;
                    actor.currentTile = botCenterTile;

                    // An actor that defies gravity keeps its speed and is lifted 2 pixels instead
                    // of being stopped.
                    if(!actor.defiesGravity) {
                        actor.yspeed = 0;
                    } else {
                        actor.desiredPosition.y += 2;
                    }                  

                }
            }
        }

        // Same floor rule for the cell one column right, so an actor straddling two tiles still
        // lands.
        if(!actor.onLadder && actor.yspeed <= 0) {
            if(actorRight[0] >= 0 && actorRight[1] >= 0 && actorRight[0] < this.area.obstacles.tempTiles.GetLength(0) && actorRight[1] < this.area.obstacles.tempTiles.GetLength(1) && this.area.obstacles.tempTiles[actorRight[0], actorRight[1]] != null) {

                TMXTile botCenterTile = this.area.obstacles.tempTiles[actorRight[0], actorRight[1]];

                if(botCenterTile.x < actor.desiredPosition.x + (botCenterTile.width / 2) + 1 && botCenterTile.x > actor.desiredPosition.x - (botCenterTile.width / 2) - 1) {
                    actor.desiredPosition.y = botCenterTile.y + (botCenterTile.height / 2) + (actor.height / 2);
                    actor.onGround = true;
                    hitGround = true;
                    actor.currentTile = botCenterTile;

                    if(!actor.defiesGravity) {
                        actor.yspeed = 0;
                    } else {
                        actor.desiredPosition.y += 2;
                    }


                }
            }
        }
		
		

        // A wall in the cell one column right and one row up pushes the actor left to a 1-pixel
        // gap and flags the wall.
        if(centerRightAlts[0] >= 0 && centerRightAlts[1] >= 0 && centerRightAlts[0] < this.area.obstacles.tempTiles.GetLength(0) && centerRightAlts[1] < this.area.obstacles.tempTiles.GetLength(1) && this.area.obstacles.tempTiles[centerRightAlts[0], centerRightAlts[1]] != null) {

            TMXTile topRightTile = this.area.obstacles.tempTiles[centerRightAlts[0], centerRightAlts[1]];
            if(topRightTile.x > actor.desiredPosition.x - (topRightTile.width / 2) - (actor.width / 2) - 2) {
                actor.desiredPosition.x = topRightTile.x - (topRightTile.width / 2) - (actor.width / 2) - 1;
                actor.AIencounteredwall = true;
                if(actor.xspeed < 0) {
                    actor.xspeed = 0;
                }
            }
        }


        // A wall one row up in the actor's own column pushes right only when it is left of the
        // centre, reaches above the feet less 2 pixels, and the boxes intersect.
        if(centerLeft[0] >= 0 && centerLeft[1] >= 0 && centerLeft[0] < this.area.obstacles.tempTiles.GetLength(0) && centerLeft[1] < this.area.obstacles.tempTiles.GetLength(1) && this.area.obstacles.tempTiles[centerLeft[0], centerLeft[1]] != null) {
            TMXTile topLeftTile = this.area.obstacles.tempTiles[centerLeft[0], centerLeft[1]];

            if(topLeftTile.y > actor.y - (actor.height / 2) - 2 && topLeftTile.x < actor.x && topLeftTile.boundingBox().CheckIntersect(actor.boundingBox())) {
                actor.desiredPosition.x = topLeftTile.x + (topLeftTile.width / 2) + (actor.width / 2);
                actor.AIencounteredwall = true;
                if(actor.xspeed > 0) {
                    actor.xspeed = 0;
                }
            }
        }



		// Ceilings are checked only when the desired y is above the current y. A tile two rows up,
		// within its half width of the actor, puts the actor's head at the tile's bottom and
		// halves the upward speed.
		if(!actor.onLadder && actor.desiredPosition.y > actor.y){
			if(topCenter[0] >= 0 && topCenter[1] >= 0 && topCenter[0] < this.area.obstacles.tempTiles.GetLength(0) && topCenter[1] < this.area.obstacles.tempTiles.GetLength(1) && this.area.obstacles.tempTiles[topCenter[0], topCenter[1]] != null) {
				TMXTile tempTile = this.area.obstacles.tempTiles[topCenter[0], topCenter[1]];
										
				if(tempTile.x > actor.x - (tempTile.width / 2 ) && tempTile.x < actor.x + (tempTile.width / 2)){
					actor.desiredPosition.y = tempTile.y - (tempTile.height / 2) - (actor.height/2);
					actor.yspeed = actor.yspeed / 2;
					actor.onCeiling = true;
					actor.onCeiling = true;
				}
				
				
			}
		}

       
		// Same ceiling rule for the cell one column right and two rows up.
		if(!actor.onLadder && actor.desiredPosition.y > actor.y){
			if(topRight[0] > 0 && topRight[1] > 0 && topRight[0] < this.area.obstacles.tempTiles.GetLength(0) && topRight[1] < this.area.obstacles.tempTiles.GetLength(1) && this.area.obstacles.tempTiles[topRight[0], topRight[1]] != null) {
			
				TMXTile choppedTile = this.area.obstacles.tempTiles[topRight[0], topRight[1]];
				if(choppedTile.x > actor.x - (choppedTile.width / 2 ) && choppedTile.x < actor.x + (choppedTile.width / 2)){
					actor.desiredPosition.y = choppedTile.y - (choppedTile.height / 2) - (actor.height/2);
					actor.yspeed = actor.yspeed / 2;
					actor.onCeiling = true;
				}
			}
		}
		
		if(!hitGround && actor.onGround){
			if(!actor.overrideOnGround){
				actor.onGround = false;
			}
		}
    }

    /// <summary>
    /// Follows v like centerCamera, with two differences: the mouse-at-edge check ignores the
    /// edge-scrolling setting, and the fog refresh on early exit runs even while a screen is being
    /// viewed.
    /// </summary>
    public void OverrideCenterCamera(Vector2 v) {
		// The early exit applies outside the intro when pauseCamera is set or no screen is viewed,
		// and only once landed; it refreshes fog and leaves the camera still. Following therefore
		// happens during the intro, before landing, or while a screen is viewed without a camera
		// pause.
		if(!this.isIntroCamera){
			if(PlanetUI.pauseCamera() || !PauseManager.viewingScreen){
				
				if(PlanetManager.getInstance().landed){
					int[] pos = new int[2];
					// Fog origin cell from the map offset. For example, map.x -500 gives
					// -floor(-484/16) = 31, and map.y -600 with halfHeight 240 gives
					// -floor(-360/16) = 23.
					pos[0] = -(int)Mathf.Floor((this.area.map.x + 16) / 16);
					pos[1] = -(int)Mathf.Floor((this.area.map.y + Futile.screen.halfHeight) / 16);
					this.area.ShowFogOfWarForTilePos(pos);
					return;
				}
				
			}
		}
		
		// The intermediate target lies cameraMoveSpeed of the way from v back toward
		// prevCameraPos.
		this.cameraPos = this.IntermediatePoint(v, this.prevCameraPos, PlanetManager.cameraMoveSpeed);
		// Outside the grace count, a mouse in the outer sixth of the half-screen on any side sets
		// currentSelections to 9999. With halfWidth 320, that band is about 53 pixels wide.
		if(this.avoidDefollow <= 0) {
			if(this.area.map.GetLocalMousePosition().x > this.prevCameraPos.x + Futile.screen.halfWidth - (Futile.screen.halfWidth / 6)) {
				PlanetManager.currentSelections = 9999;
			}
			if(this.area.map.GetLocalMousePosition().x < this.prevCameraPos.x - Futile.screen.halfWidth + (Futile.screen.halfWidth / 6)) {
				PlanetManager.currentSelections = 9999;
			}
			if(this.area.map.GetLocalMousePosition().y > this.prevCameraPos.y + Futile.screen.halfHeight - (Futile.screen.halfHeight / 6)) {
				PlanetManager.currentSelections = 9999;
			}
			if(this.area.map.GetLocalMousePosition().y < this.prevCameraPos.y - Futile.screen.halfHeight + (Futile.screen.halfHeight / 6)) {
				PlanetManager.currentSelections = 9999;
			}
		} else {
			this.avoidDefollow -= 1;
		}

		// Keeps the target within half a screen width of v horizontally.
		if(this.cameraPos.x > v.x + Futile.screen.halfWidth) {
			this.cameraPos.x = v.x + Futile.screen.halfWidth;
		} else if(this.cameraPos.x < v.x - Futile.screen.halfWidth) {
			this.cameraPos.x = v.x - Futile.screen.halfWidth;
		}

		if(this.prevCameraPos == Vector2.zero) {
			this.prevCameraPos = v;
		}
		// prevCameraPos covers 15 percent of the remaining distance per call, which gives an eased
		// follow. For example, a gap of 100 pixels shrinks to 85 after one call.
		this.prevCameraPos = this.IntermediatePoint(this.prevCameraPos, this.cameraPos, 0.15f);
		// The map follows horizontally only while prevCameraPos.x is between halfWidth and
		// mapWidth - halfWidth - 8; outside that range the map keeps its last x.
		if(this.prevCameraPos.x > Futile.screen.halfWidth && this.prevCameraPos.x < this.area.map.mapWidth - Futile.screen.halfWidth - 8) {
			this.area.map.x = -Mathf.Floor(this.prevCameraPos.x);
            this.area.map.currentPos.x = -Mathf.Floor(this.prevCameraPos.x);
		}
		if(this.prevCameraPos.y > Futile.screen.halfHeight) {
			// The 8-pixel offset matches the one generateLevel uses when it first places the map.
			this.area.map.y = -Mathf.Floor(this.prevCameraPos.y) - 8;
            this.area.map.currentPos.y = this.area.map.y;
		}



		// Final clamps keep map.x at or below 0 and map.y at or above halfHeight - mapHeight - 8.
		// For example, mapHeight 960 and halfHeight 240 give -728.
		if(this.area.map.x > 0) {
			this.area.map.x = 0;
			this.prevCameraPos.x = 0;
		}

		if(this.area.map.y < Futile.screen.halfHeight - this.area.map.mapHeight - 8) {
			this.area.map.y = Futile.screen.halfHeight - this.area.map.mapHeight - 8;
		}
        MoveBackground();
        int[] pos2 = new int[2];
        pos2[0] = -(int)Mathf.Floor((this.area.map.x + 16) / 16);
        pos2[1] = -(int)Mathf.Floor((this.area.map.y + Futile.screen.halfHeight) / 16);
        this.area.ShowFogOfWarForTilePos(pos2);

        this.movedTheCamera = true;
    }

    /// <summary>
    /// Same follow as OverrideCenterCamera, except that the mouse-at-edge check runs only with edge
    /// scrolling enabled, and the early exit refreshes fog only when no screen is being viewed.
    /// </summary>
    public void centerCamera(Vector2 v) {
		if(!this.isIntroCamera){
			if(PlanetUI.pauseCamera() || !PauseManager.viewingScreen){
				if(PlanetManager.getInstance().landed){
					if(!PauseManager.viewingScreen){
						int[] pos = new int[2];
						pos[0] = -(int)Mathf.Floor((this.area.map.x + 16) / 16);
						pos[1] = -(int)Mathf.Floor((this.area.map.y + Futile.screen.halfHeight) / 16);
						this.area.ShowFogOfWarForTilePos(pos);
					}
					return;
				}
			}
		}

		this.cameraPos = this.IntermediatePoint(v, this.prevCameraPos, PlanetManager.cameraMoveSpeed);
		if(this.avoidDefollow <= 0) {
			if(SettingsManager.edgeScrolling) {
				if(this.area.map.GetLocalMousePosition().x > this.prevCameraPos.x + Futile.screen.halfWidth - (Futile.screen.halfWidth / 6)) {
					PlanetManager.currentSelections = 9999;
				}
				if(this.area.map.GetLocalMousePosition().x < this.prevCameraPos.x - Futile.screen.halfWidth + (Futile.screen.halfWidth / 6)) {
					PlanetManager.currentSelections = 9999;
				}
				if(this.area.map.GetLocalMousePosition().y > this.prevCameraPos.y + Futile.screen.halfHeight - (Futile.screen.halfHeight / 6)) {
					PlanetManager.currentSelections = 9999;
				}
				if(this.area.map.GetLocalMousePosition().y < this.prevCameraPos.y - Futile.screen.halfHeight + (Futile.screen.halfHeight / 6)) {
					PlanetManager.currentSelections = 9999;
				}
			}
		} else {
			this.avoidDefollow -= 1;
		}
		if(this.cameraPos.x > v.x + Futile.screen.halfWidth) {
			this.cameraPos.x = v.x + Futile.screen.halfWidth;
		} else if(this.cameraPos.x < v.x - Futile.screen.halfWidth) {
			this.cameraPos.x = v.x - Futile.screen.halfWidth;
		}

        if(this.prevCameraPos == Vector2.zero) {
            this.prevCameraPos = v;
        }
        this.prevCameraPos = this.IntermediatePoint(this.prevCameraPos, this.cameraPos, 0.15f);
        if(this.prevCameraPos.x > Futile.screen.halfWidth && this.prevCameraPos.x < this.area.map.mapWidth - Futile.screen.halfWidth - 8) {
            this.area.map.x = -Mathf.Floor(this.prevCameraPos.x);
            this.area.map.currentPos.x = -Mathf.Floor(this.prevCameraPos.x);
        }
        if(this.prevCameraPos.y > Futile.screen.halfHeight) {
            this.area.map.y = -Mathf.Floor(this.prevCameraPos.y) - 8;
            this.area.map.currentPos.y = this.area.map.y;
        }

        if(this.area.map.x > 0) {
			this.area.map.x = 0;
			this.prevCameraPos.x = 0;
		}
		if(this.area.map.y < Futile.screen.halfHeight - this.area.map.mapHeight - 8){
			this.area.map.y = Futile.screen.halfHeight - this.area.map.mapHeight - 8;
		}
        MoveBackground();

        int[] pos2 = new int[2];
        pos2[0] = -(int)Mathf.Floor((this.area.map.x + 16) / 16);
        pos2[1] = -(int)Mathf.Floor((this.area.map.y + Futile.screen.halfHeight) / 16);
        this.area.ShowFogOfWarForTilePos(pos2);

        this.movedTheCamera = true;

    }

    /// <summary>
    /// Moves the background by a tenth of the map's scroll fraction times 100 pixels, so crossing
    /// the whole map shifts it by only 10 pixels. For example, mapWidth 2000 and map.x -1000 give
    /// 100/2000 × 1000/10 = 5, so the background sits at x -5.
    /// </summary>
    public void MoveBackground() {
        var posX = Mathf.Abs(this.area.map.x);
        var posY = Mathf.Abs(this.area.map.y);

        float mapWidth = this.area.map.mapWidth;
        float percentX = 100 / mapWidth * posX / 10;
        this.backgroundsprite.x = 0 - percentX;

        float mapHeight = this.area.map.mapHeight;
        float percentY = 100 / mapHeight * posY / 10;
        this.backgroundsprite.y = 0 - percentY;
    }
    /// <summary>
    /// Free-scrolling camera driven by the mouse at the screen edge or by keys. Outside the intro,
    /// whenever no screen is being viewed, it only refreshes fog and returns, so panning runs
    /// during the intro or while a screen is viewed.
    /// </summary>
    public void MoveCamera(Vector2 v) {
		if(!this.isIntroCamera && !PauseManager.viewingScreen){
			int[] pos2 = new int[2];
			pos2[0] = -(int)Mathf.Floor((this.area.map.x + 16) / 16);
			pos2[1] = -(int)Mathf.Floor((this.area.map.y + Futile.screen.halfHeight) / 16);
			this.area.ShowFogOfWarForTilePos(pos2);
			return;
		}
		
		
		
		// v within 1 pixel of cameraPosCurrent snaps prevCameraPos to v. v is then replaced by
		// prevCameraPos, so the argument matters only for this snap.
		if(Vector2.Distance(v, this.cameraPosCurrent) <= 1f){
			this.prevCameraPos = v;
		}

        if(PlanetUI.pauseCamera()) {
            return;
        }

        v = this.prevCameraPos;

        bool isMoving = false;

        Rect camera = new Rect(-Futile.screen.halfWidth, Futile.screen.halfHeight, Futile.screen.width, Futile.screen.height);

        bool isHov = PlanetUI.isHoveringUI();

        // Each pan step is halfWidth/5 times the modifier: 3 with fast scrolling, 1.5 without,
        // halved in fast forward. halfWidth 320 with fast scrolling gives 192 pixels of target
        // offset per call.
        float modifier = 3;
		if(!SettingsManager.fastscrollSpeed){
			modifier = 1.5f;
		}
        if(PUFastForward.FastForward()) {
            modifier = modifier / 2;
        }

        // Panning happens only on the ground and not during takeoff.
        if(PlanetManager.getInstance().landed && !PlanetManager.getInstance().takeOff) {
            if(MouseManager.MouseIsOnScreen() && !isHov && SettingsManager.edgeScrolling) {
                if(this.area.map.GetLocalMousePosition().x > this.prevCameraPos.x + Futile.screen.halfWidth - (Futile.screen.halfWidth / 6)) {
                    v.x = v.x + ((Futile.screen.halfWidth / 5) * modifier);
                    isMoving = true;
                } 
                if(this.area.map.GetLocalMousePosition().x < this.prevCameraPos.x - Futile.screen.halfWidth + (Futile.screen.halfWidth / 6)) {
                    v.x = v.x - ((Futile.screen.halfWidth / 5) * modifier);
                    isMoving = true;
                }
                if(this.area.map.GetLocalMousePosition().y > this.prevCameraPos.y + Futile.screen.halfHeight - (Futile.screen.halfHeight / 6)) {
                    v.y = v.y + ((Futile.screen.halfHeight / 5) * modifier);
                    isMoving = true;
                }
                if(this.area.map.GetLocalMousePosition().y < this.prevCameraPos.y - Futile.screen.halfHeight + (Futile.screen.halfHeight / 6)) {
                    v.y = v.y - ((Futile.screen.halfHeight / 5) * modifier);
                    isMoving = true;
                }
            }

			// Manual control with exactly one selected crewman counts as moving, so keyboard
			// panning is skipped.
			if(PlanetManager.getInstance().manualControl){
				if(CrewmenManager.getSelectedCrewmen() != null){
					if(CrewmenManager.getSelectedCrewmen().Count == 1){
						isMoving = true;
					}
				}
			}
			
            // Keys pan only when edge scrolling did not already move the target this call.
            if(!isMoving){
                if(Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)) {
                    v.x = v.x + ((Futile.screen.halfWidth / 5) * modifier);
                    isMoving = true;
                }
                if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)) {
                    v.x = v.x - ((Futile.screen.halfWidth / 5) * modifier);
                    isMoving = true;
                }
                if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) {
                    v.y = v.y + ((Futile.screen.halfHeight / 5) * modifier);
                    isMoving = true;
                }
                if(Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)) {
                    v.y = v.y - ((Futile.screen.halfHeight / 5) * modifier);
                    isMoving = true;
                }
            }
        }



        // The intermediate target sits a quarter of the way from prevCameraPos toward v. For
        // example, prev x 1000 and v x 1192 give 1048, and the 15 percent easing below then moves
        // prev to 1007.2.
        this.cameraPos = this.IntermediatePoint(v, this.prevCameraPos, 0.75f);

        // The target stays within half a screen width of v, with 16 extra pixels allowed on the
        // left.
        if(this.cameraPos.x > v.x + Futile.screen.halfWidth) {
            this.cameraPos.x = v.x + Futile.screen.halfWidth;
        } else if(this.cameraPos.x < v.x - Futile.screen.halfWidth - 16) {
            this.cameraPos.x = v.x - Futile.screen.halfWidth - 16;
        }

        if(this.prevCameraPos == Vector2.zero) {
            this.prevCameraPos = v;
        }
        this.prevCameraPos = this.IntermediatePoint(this.prevCameraPos, this.cameraPos, 0.15f);
        if(this.prevCameraPos.x > Futile.screen.halfWidth && this.prevCameraPos.x < this.area.map.mapWidth - Futile.screen.halfWidth) {
            this.area.map.x = -Mathf.Floor(this.prevCameraPos.x);
            this.area.map.currentPos.x = -Mathf.Floor(this.prevCameraPos.x);

        }else if(this.prevCameraPos.x <= Futile.screen.halfWidth && this.prevCameraPos.x >= this.area.map.mapWidth - Futile.screen.halfWidth) {
            if(this.prevCameraPos.x > Futile.screen.halfWidth) {
                this.area.map.x = -Mathf.Floor(Futile.screen.halfWidth);
                this.area.map.currentPos.x = -Mathf.Floor(Futile.screen.halfWidth);

            }else if(this.prevCameraPos.x >= this.area.map.mapWidth - Futile.screen.halfWidth) {
                this.area.map.x = -Mathf.Floor(this.area.map.mapWidth - Futile.screen.halfWidth);
                this.area.map.currentPos.x = -Mathf.Floor(this.area.map.mapWidth - Futile.screen.halfWidth);
            }
        }

        // Vertically, the map follows above halfHeight + 8 and otherwise pins at
        // -floor(halfHeight) - 8, the bottom position generateLevel uses.
        if(this.prevCameraPos.y > Futile.screen.halfHeight + 8) {
            this.area.map.y = -Mathf.Floor(this.prevCameraPos.y) - 8;
            this.area.map.currentPos.y = this.area.map.y;
        } else if(this.prevCameraPos.y <= Futile.screen.halfHeight + 8) {
            this.area.map.y = -Mathf.Floor(Futile.screen.halfHeight) - 8;
            this.area.map.currentPos.y = this.area.map.y;
        }


        if(this.area.map.x > 0) {
            this.area.map.x = 0;
        }

        if(this.area.map.y < Futile.screen.halfHeight - this.area.map.mapHeight - 8) {
            this.area.map.y = Futile.screen.halfHeight - this.area.map.mapHeight - 8;
        }

        int[] pos = new int[2];
        pos[0] = -(int)Mathf.Floor((this.area.map.x + 16) / 16);
        pos[1] = -(int)Mathf.Floor((this.area.map.y + Futile.screen.halfHeight) / 16);

		// prevCameraPos.x and cameraPos are reset from the clamped map offset, so the eased state
		// does not drift past where the map can actually go.
		this.prevCameraPos.x = -this.area.map.x;
        this.area.map.currentPos.x = this.area.map.x;
		this.area.map.currentPos.y = this.area.map.y;
        this.area.ShowFogOfWarForTilePos(pos);
		
		this.cameraPos.x = -this.area.map.x;
		this.cameraPos.y = -this.area.map.y;
		
		

		this.movedTheCamera = true;
		
        MoveBackground();
    }

    /// <summary>
    /// Ignores zero or negative power. Calling this during a shake changes rattlePower, and so the
    /// jolt size, but not the steps left.
    /// </summary>
    public void setAndRattleLevel(float power) {
		if( power > 0){
			this.rattlePower = (power *2.5f);
			rattleLevel();
		}
    }
    
    /// <summary>
    /// Starts a shake when idle, then applies one step per call. rattlePower under 5 gives
    /// (int)rattlePower × 3 steps, at least 1, and raises the power by 2. For example, power 1
    /// gives 2.5, so 6 steps at rattlePower 4.5. Powers of 5 or more give (int)rattlePower steps,
    /// and 50 or more gives 20 steps.
    /// </summary>
    public void rattleLevel() {
        if(this.isBeingRattled == false && this.rattleAmount == 0) {
            this.isBeingRattled = true;
            this.originalPosition = new Vector2(this.x, this.y);
            if(rattlePower < 5) {
                this.rattleAmount = ((int)this.rattlePower * 3);
                this.rattlePower += 2;
                if(this.rattleAmount == 0)  {this.rattleAmount = 1;}
                
            }else {
                this.rattleAmount = (int)this.rattlePower;
            }

            if(this.rattlePower >= 50) {
                this.rattleAmount = 20;
            }
        }

        if(this.isBeingRattled) {

            // Each step adds ceil(offset) to the map's current x or y, so steps build on each
            // other rather than on a fixed origin. offset is rattlePower/5, capped at 10.
            // Random.Range(0, 10) returns 0 to 9, so the sign flips 40 percent of the time, and x
            // is chosen 40 percent and y 60 percent of the time.
            Vector2 startPoint = this.area.map.GetPosition();
            float offset = this.rattlePower / 5;
            if(offset > 10) {
                offset = 10;
            }
            int prevention = UnityEngine.Random.Range(0, 10);
            if(prevention > 5) {
                offset *= -1;
            }
            int posOrNeg = UnityEngine.Random.Range(0, 10);
            if(posOrNeg > 5) {
                startPoint.x += Mathf.Ceil(offset);
            } else {
                startPoint.y += Mathf.Ceil(offset);
            }

            
            this.rattleAmount -= 1;

            // Keeps the jolted map in bounds: x between -(mapWidth - halfWidth) and -halfWidth -
            // 8, y between halfHeight - mapHeight - 8 and -halfHeight - 8.
            if(startPoint.x < -Mathf.Abs(this.area.map.mapWidth - Futile.screen.halfWidth)) {
                startPoint.x = -Mathf.Abs(this.area.map.mapWidth - Futile.screen.halfWidth);
            }
            if(startPoint.y > -Futile.screen.halfHeight - 8) {
                startPoint.y = -Futile.screen.halfHeight - 8;
            }
            if(startPoint.x > -Futile.screen.halfWidth - 8) {
                startPoint.x = -Futile.screen.halfWidth - 8;
            }
            if(startPoint.y < Futile.screen.halfHeight - this.area.map.mapHeight - 8) {
                startPoint.y = Futile.screen.halfHeight - this.area.map.mapHeight - 8;
            }

            this.area.map.x = startPoint.x;
            this.area.map.y = startPoint.y;
			
            // When the count reaches zero, power is cleared as well, so the next setAndRattleLevel
            // starts a fresh shake.
            if(this.rattleAmount == 0) {
                this.isBeingRattled = false;
                this.rattleAmount = 0;
                this.rattlePower = 0;
            }
        }
    }
    /// <summary>
    /// On a left click over the ship, a selected crewman outside the ship is moved inside. Its
    /// position is taken from the mouse in ship-map coordinates before it is re-parented, so it
    /// lands where the click was inside the ship.
    /// </summary>
    public void putPlayerBackInShip(Crewmen player, Ship ship ) {
		if(MouseManager.useLeft()){
			if(player.isSelected) {
				if(player.container != ship.map) {
					if(ship.boundingBox().Contains(ship.container.GetLocalMousePosition())) {
						player.setTotallyAtPosition(ship.map.GetLocalMousePosition());
						player.RemoveFromContainer();
						ship.map.AddChild(player);
					}
                }
            }
        }
    }

    /// <summary>
    /// Starts and tears down harvesting for a crewman on the level map; crewmen elsewhere are
    /// ignored. Resources under fully opaque fog are skipped, using the same fog-cell shift as the
    /// special-tile check.
    /// </summary>
    public void checkPlayerAgainstREsourceNodes(Crewmen player) {
        if(player.container == this.area.map) {
            for(int i = 0; i < this.area.resources.Count; i++) {
                if(PlanetManager.getLevel().area.usesFoW) {
                    int[] gridPos = PlanetManager.getLevel().area.map.getGridPositionForVector(this.area.resources[i].GetPosition());

                    gridPos[1] = PlanetManager.getLevel().area.map.columnLength - gridPos[1];
                    gridPos[1] = gridPos[1] + 1;
                    gridPos[0] = gridPos[0] + 2;
                    if(gridPos[0] >= 0 && gridPos[1] >= 0 && gridPos[0] < PlanetManager.getLevel().area.fogOfWar.GetLength(0) && gridPos[1] < PlanetManager.getLevel().area.fogOfWar.GetLength(1) && PlanetManager.getLevel().area.fogOfWar[gridPos[0], gridPos[1]] != null && PlanetManager.getLevel().area.fogOfWar[gridPos[0], gridPos[1]].alpha >= 1) {
                        continue;
                    }
                }

                // Harvesting starts when a free crewman targets a free resource and the crewman's
                // box contains the resource centre.
                if(!player.inUse && player.itemToUse == this.area.resources[i].id && !this.area.resources[i].inUse) {
                    if(player.boundingBox().Contains(this.area.resources[i].GetPosition())) {

                        // During auto-harvest, a full inventory sends the crewman to the drop
                        // point with itemToUse "ship" instead; one already heading there is left
                        // alone.
                        if(player.goAndHarvest && player.items != null && player.items.Count >= player.maxItems && player.itemToUse != "ship") {
                            player.clearPath();
                            player.stopAll();
                            player.clearUsing();
                            player.itemToUse = "ship";
                            player.addPathPoint(PlanetManager.getLevel().area.dropPoint);
                            player.needsPath = true;
                            return;
                        }

                        player.clearAI();
                        player.stopAll();
                        player.clearPath();
                        player.clearTempSprites();
                        // The crewman is snapped to the resource's x, and both sides record the
                        // pairing through inUse, itemToUse and the resource's user.
                        player.setTotallyAtPosition(new Vector2(this.area.resources[i].x, player.y));
                        player.inUse = true;
                        this.area.resources[i].inUse = true;
                        player.itemToUse = this.area.resources[i].id;
                        this.area.resources[i].user = player.id;

                        FXObject harvestEffect = new FXObject();
                        harvestEffect.callUseResourceEffect();
                        player.AddChild(harvestEffect);
                        SpecialFX.runSpecialEffect(harvestEffect);
                        return;
                    }
                }else if(player.inUse && this.area.resources[i].user != player.id && player.itemToUse == this.area.resources[i].id) {
                    player.clearUsing();
                    player.stopAll();
                }else if(this.area.resources[i].inUse && this.area.resources[i].user == player.id && player.itemToUse != this.area.resources[i].id) {
                    this.area.resources[i].clearUser();
                }

                if(this.area.resources[i].user == player.id && player.itemToUse != this.area.resources[i].id) {
                    this.area.resources[i].clearUser();
                }


            }
        }
    }

    /// <summary>
    /// Per-frame resource update, skipped when enemy updates are held or during tactical pause.
    /// Meters are hidden on every resource not in use.
    /// </summary>
    public void updateResourceNodes() {
		if(!PlanetEnemyManager.OkToTUpdate()){return;}
		if(PauseManager.tacticalPause){return;}
        if(this.area.resources != null) {
            for(int i = 0; i < this.area.resources.Count; i++) {
				
                if(!this.area.resources[i].inUse) {
                    this.area.resources[i].hideMeter();
                }

                // An unreachable resource is dropped from the list, one per call, and the return
                // leaves the rest for the next frame.
                if(this.area.resources[i].unreachable) {
                    this.area.resources.RemoveAt(i);
                    return;
                }
                Vector2 pos = new Vector2(this.area.resources[i].x, this.area.resources[i].y);
                if(PlanetManager.getLevel().area.usesFoW) {
					int[] gridPos = PlanetManager.getLevel().area.map.getGridPositionForVector(pos);

                    gridPos[1] = PlanetManager.getLevel().area.map.columnLength - gridPos[1];
                    gridPos[1] = gridPos[1] + 1;
					gridPos[0] = gridPos[0] + 2;
					if(gridPos[0] >= 0 && gridPos[1] >= 0 && gridPos[0] < PlanetManager.getLevel().area.fogOfWar.GetLength(0) && gridPos[1] < PlanetManager.getLevel().area.fogOfWar.GetLength(1) && PlanetManager.getLevel().area.fogOfWar[gridPos[0], gridPos[1]] != null && PlanetManager.getLevel().area.fogOfWar[gridPos[0], gridPos[1]].alpha >= 1) {
                        continue;
                    }
				}

                this.area.resources[i].checkForHOverHIghlight();
                
                // Mouse hover updates the cursor, marks the node selected while a crewman is
                // selected, and shows its detail on left release. Moving the mouse away unselects
                // it.
                if(this.area.resources[i].boundingBox().Contains(this.area.map.GetLocalMousePosition())) {
                    this.area.resources[i].checkForCursorUpdate(true);
					if (CrewmenManager.hasSelectedACrewman()){
						this.area.resources[i].isSelected = true;
					}
					if (Input.GetMouseButtonUp(0)) {
												
						TextAlertManager.newHUDdetailstring(this.area.resources[i].detailString);
					}
					
                    
                }else {
                    this.area.resources[i].isSelected = false;
                }

                // A user whose target has changed is cleared, and the call ends.
                if(this.area.resources[i].user != string.Empty && CrewmenManager.getCrewmanById(this.area.resources[i].user) != null &&  CrewmenManager.getCrewmanById(this.area.resources[i].user).itemToUse != this.area.resources[i].id) {

                    this.area.resources[i].clearUser();
                    return;
                }

                // Progress runs only while the recorded user is busy and its box contains the
                // resource. A full inventory sends the crewman back to the drop point first.
                if(this.area.resources[i].inUse) {
                    Crewmen player = CrewmenManager.getCrewmanById(this.area.resources[i].user);
                    if(player != null && player.inUse) {
                        if(player.boundingBox().Contains(pos)) {
                            if(player.items != null && player.items.Count >= player.maxItems && player.itemToUse != "ship") {
                                player.clearPath();
                                player.stopAll();
                                player.clearUsing();
                                player.itemToUse = "ship";
                                player.addPathPoint(PlanetManager.getLevel().area.dropPoint);
                                player.needsPath = true;
                                return;
                            }

                            this.area.resources[i].updateMeter(player.lootSpeed);
							
							if(player.offScreenEmote != null){
								player.offScreenEmote.showHarvesting();
							}

                            // Harvest sound is turned down by 0.15 while the resource is off
                            // screen.
                            if(!this.isPositionWithinCamera(this.area.resources[i].GetPosition())) {
                                this.area.resources[i].adjustVolume(-0.15f);
                            } else {
                                this.area.resources[i].adjustVolume(0);
                            }

                            // Once the node is ready, the item goes to the crewman and the
                            // objective count rises if the node is one. The HUD names the last
                            // item in the inventory. The node is removed and the call ends.
                            if(this.area.resources[i].pleaseTakeItem) {
                                if(this.area.resources[i].isObjective) {
                                    this.objectiveCurrent++;
                                }
                                player.addItemToInventory(this.area.resources[i].getInventoryItem());
                                TextFX textFX = new TextFX("+item", Vector2.zero, Color.black);
                                player.AddChild(textFX);
                                SpecialFX.runTextEffect(textFX);
                                FXObject lootEffect = new FXObject();
                                lootEffect.callGetItemEffect();
                                player.AddChild(lootEffect);
                                SpecialFX.runSpecialEffect(lootEffect);
                                TextAlertManager.newHUDdetailstring(player.firstName + " " + player.lastName + " picked up " + player.items[player.items.Count - 1].itemName );

                                player.clearUsing();
                                player.clearAI();
                                player.stopAll();
                                player.yspeed = 0;
                                this.area.resources[i].clearUser();
                                this.area.resources[i].RemoveFromContainer();
                                this.area.resources[i].RemoveAllChildren();
                                this.area.resources.RemoveAt(i);
								
								if(player.offScreenEmote != null){
									player.offScreenEmote.showGrabItem();
								}

                                // A rare trait roll: 1 in 1000 (rand 337), then Random.Range(0,
                                // 100) above 50 gives grabby for 49 of 100 outcomes and
                                // butterfingers for 51.
                                int rand = UnityEngine.Random.Range(0, 1000);
                                if(rand == 337) {
                                    rand = UnityEngine.Random.Range(0, 100);
                                    if(rand > 50) {
                                        player.addTrait(new Trait_grabby());
                                    } else {
                                        player.addTrait(new Trait_butterfingers());
                                    }
                                }

                                // During tutorial level 0, the crewman's first item goes straight
                                // to cargo and the inventory is cleared.
                                if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 0) {
                                    PUIcargo.addItemStringToInventory(player.items[0].saveName);
                                    player.items.Clear();
                                }

                                return;
                            }
                        } else {
                            this.area.resources[i].inUse = false;
                            this.area.resources[i].hideMeter();
                        }
                    } else {
                        this.area.resources[i].inUse = false;
                        this.area.resources[i].hideMeter();
                    }
                }
                // Every node that was not skipped or returned on is updated, and its collided flag
                // is reset for the next frame.
                this.area.resources[i].update();
                this.area.resources[i].collided = false;
            }
        }
    }

    /// <summary>
    /// Runs the last level's timed reinforcement spawn and the final boss dialogues.
    /// </summary>
    public void LastLevelUpdates() {
        if(this.lastLevelCounter != -1986) {
            // The countdown runs for positive values other than 999, which marks spawning as done.
            // -999 is idle, and -1986 skips this whole block.
            if(this.lastLevelCounter > 0 && this.lastLevelCounter != 999 && this.lastLevelCounter != -999) {
                // Drops by 0.1 × modspeed per second. At modspeed 1, a counter of 3 lasts thirty
                // seconds.
                this.lastLevelCounter -= (0.1f * SettingsManager.modspeed) * Time.deltaTime;
            } else {
                if(this.lastLevelCounter == 999) {

                } else if(this.lastLevelCounter <= 0 && this.lastLevelCounter != -999) {
                    
                    Ship_anoa_corvette newShip = new Ship_anoa_corvette();
                    newShip.actuallyGenerateTheShip();
                    // The id "nosave" marks these ships; sortZ is copied from fleet ship 0 and
                    // then replaced with -1 or -0.5 once the ship is on the map.
                    newShip.id = "nosave";
                    newShip.sortZ = ShipManager.getShipByIndex(0).sortZ;
                    newShip.MoveToBack();
                    ShipManager.addAShipToFleet(newShip);
                    int shipsIndex = ShipManager.getShipsIndex(newShip);
                    for(int i = 0; i < 3; i++) {
                        newShip.RunEngineGraphics(0);
                        Crewmen newCrewman = CrewGenerator.generateRandomAnoa();
                        newCrewman.swapHelmet(new ARMORtribal_helmet());
                        newCrewman.swapChestpeice(new ARMORtribal_chest());
                        newCrewman.swapLeggings(new ARMORtribal_legs());
                        newCrewman.swapGun(new Spear());

                        newCrewman.setCurrentShip(newShip, shipsIndex);

                        CrewmenManager.addCrewmanToGame(newCrewman);
                        // race is overwritten after the crewman has joined the game.
                        newCrewman.race = "n/a";
                    }
                    newShip.MoveToBack();
                    PlanetManager.getLevel().area.map.AddChild(newShip);
                    newShip.sortZ = -1;
                    newShip.x = this.area.dropPoint.x + 64;
                    newShip.y = this.area.dropPoint.y + 228;

                    Ship_suna_cruiser newShip2 = new Ship_suna_cruiser();
                    newShip2.actuallyGenerateTheShip();
                    newShip2.id = "nosave";
                    newShip2.sortZ = ShipManager.getShipByIndex(0).sortZ;
                    newShip2.MoveToBack();
                    ShipManager.addAShipToFleet(newShip2);
                    int shipsIndex2 = ShipManager.getShipsIndex(newShip2);
                    for(int i = 0; i < 3; i++) {
                        Crewmen newCrewman = CrewGenerator.generateRandomSuna();
                        newShip2.RunEngineGraphics(0);
                        if(i == 1) {
                            newCrewman.swapChestpeice(new ARMORhazmat_chest());
                            newCrewman.swapLeggings(new ARMORhazmat_legs());
                        }
                        newCrewman.swapGun(new OldLasGun());

                        newCrewman.setCurrentShip(newShip2, shipsIndex2);
                        CrewmenManager.addCrewmanToGame(newCrewman);
                        newCrewman.race = "n/a";
                    }
                    PlanetManager.getLevel().area.map.AddChild(newShip2);
                    newShip2.MoveToBack();
                    newShip2.sortZ = -1;
                    newShip2.x = this.area.dropPoint.x - 96;
                    newShip2.y = this.area.dropPoint.y + 260;



                    ship_kaidun_corvette newShip3 = new ship_kaidun_corvette();
                    newShip3.actuallyGenerateTheShip();
                    newShip3.id = "nosave";
                    newShip3.sortZ = ShipManager.getShipByIndex(0).sortZ;
                    ShipManager.addAShipToFleet(newShip3);
                    int shipsIndex3 = ShipManager.getShipsIndex(newShip3);
                    for(int i = 0; i < 3; i++) {
                        Crewmen newCrewman = CrewGenerator.generateRandomKaidun();
                        newShip3.RunEngineGraphics(0);
                        newCrewman.swapChestpeice(new ARMORholy_chest());
                        newCrewman.swapLeggings(new ARMORholy_legs());
                        if(i == 1) {
                            newCrewman.swapHelmet(new ARMORholy_helmet());
                        }
                        newCrewman.swapGun(new LasPistol());

                        newCrewman.setCurrentShip(newShip3, shipsIndex3);
                        CrewmenManager.addCrewmanToGame(newCrewman);
                        newCrewman.race = "n/a";
                    }
                    PlanetManager.getLevel().area.map.AddChild(newShip3);
                    newShip3.MoveToBack();
                    newShip3.sortZ = -1;
                    newShip3.x = this.area.dropPoint.x - 200;
                    newShip3.y = this.area.dropPoint.y + 300;



                    Ship_kursha_fighter newShip4 = new Ship_kursha_fighter();
                    newShip4.actuallyGenerateTheShip();
                    newShip4.id = "nosave";
                    newShip4.sortZ = ShipManager.getShipByIndex(0).sortZ;
                    ShipManager.addAShipToFleet(newShip4);
                    int shipsIndex4 = ShipManager.getShipsIndex(newShip4);
                    for(int i = 0; i < 2; i++) {
                        Crewmen newCrewman = CrewGenerator.generateRandomKursha();
                        newShip4.RunEngineGraphics(0);
                        if(i == 0) {

                            newCrewman.swapChestpeice(new ARMORfreeze_chest());
                            newCrewman.swapLeggings(new ARMORfreeze_legs());
                            newCrewman.swapHelmet(new ARMORfreeze_legs());
                        }
                        if(i == 0) {
                            newCrewman.swapGun(new Flamethrower());
                        } else {
                            newCrewman.swapGun(new GooGun());
                        }
                        newCrewman.setCurrentShip(newShip4, shipsIndex4);
                        CrewmenManager.addCrewmanToGame(newCrewman);
                        newCrewman.race = "n/a";
                    }
                    PlanetManager.getLevel().area.map.AddChild(newShip4);
                    newShip4.sortZ = -0.5f;
                    newShip4.MoveToBack();
                    newShip4.x = this.area.dropPoint.x + 192;
                    newShip4.y = this.area.dropPoint.y + 330;

                    ship_human_fighter1 newShip5 = new ship_human_fighter1();
                    newShip5.actuallyGenerateTheShip();
                    newShip5.id = "nosave";
                    newShip5.sortZ = ShipManager.getShipByIndex(0).sortZ;
                    ShipManager.addAShipToFleet(newShip5);
                    int shipsIndex5 = ShipManager.getShipsIndex(newShip5);
                    for(int i = 0; i < 2; i++) {
                        newShip5.RunEngineGraphics(0);
                        Crewmen newCrewman = CrewGenerator.generateRandomHuman();
                        newCrewman.swapChestpeice(new ARMORstandardarmor_chest());
                        newCrewman.swapLeggings(new ARMORstandardarmor_legs());
                        newCrewman.swapHelmet(new ARMORstandardarmor_helmet());
                        newCrewman.swapGun(new HandGun());

                        newCrewman.setCurrentShip(newShip5, shipsIndex5);
                        CrewmenManager.addCrewmanToGame(newCrewman);
                        newCrewman.race = "n/a";
                    }
                    PlanetManager.getLevel().area.map.AddChild(newShip5);
                    newShip5.sortZ = -0.5f;
                    newShip5.MoveToBack();
                    newShip5.x = this.area.dropPoint.x - 220;
                    newShip5.y = this.area.dropPoint.y + 345;

                    EventsManager.GenerateAndRunEventByString("reinforcements");
                    // The player's ship gets sortZ -2, the lowest of all the ships here. Setting
                    // the counter to 999 makes the spawn one-time.
                    PlanetManager.getship().sortZ = -2;
                    this.lastLevelCounter = 999;

                    // Crewmen aboard every ship except index 0 get ten rounds of gravity, ship
                    // collision and position commit, so they stand on their decks at once.
                    for(int o = 1; o < ShipManager.getAllShips().Count; o++) {
                        foreach(Crewmen offPlayer in CrewmenManager.getAllCrewmen()) {
                            if(offPlayer.container == ShipManager.getShipByIndex(o).map) {
                                for(int h = 0; h < 10; h++) {
                                    offPlayer.Gravity();
                                    ShipManager.checkCollisionWithActor(offPlayer);
                                    offPlayer.SetAtDesiredPosition();
                                }

                            }
                        }
                    }

                    

                }
            }
        }

        // Runs whenever no dialogue is open, regardless of the counter, and looks only at the
        // first enemy in the list.
        if(!CommunicationsScreen.active()) {
            if(PlanetEnemyManager.GetAllEnemies().Count > 0 && PlanetEnemyManager.GetAllEnemies()[0].id != "itsover") {
                // A "finalemod" enemy at 10 health or less opens the end dialogue once; setting
                // user to "finale2" stops it repeating.
                if(PlanetEnemyManager.GetAllEnemies()[0].getHealth() <= 10 && PlanetEnemyManager.GetAllEnemies()[0].id == "finalemod" && PlanetEnemyManager.GetAllEnemies()[0].user != "finale2") {

                    if(CommunicationsScreen.instance == null) {
                        CommunicationsScreen.instance = new CommunicationsScreen();
                    }
                    // Horizontal shift that keeps the dialogue on the map. For example, enemy x
                    // 100 and width 200 put the box's right edge at 200, below halfWidth 320, so
                    // the shift is 120 + 10 = 130.
                    float adjst = 0;
                    if(PlanetEnemyManager.GetAllEnemies()[0].x + CommunicationsScreen.instance.width / 2 < Futile.screen.halfWidth) {
                        adjst = Mathf.Abs(Futile.screen.halfWidth - (PlanetEnemyManager.GetAllEnemies()[0].x + CommunicationsScreen.instance.width / 2)) + 10f;
                    } else if(PlanetEnemyManager.GetAllEnemies()[0].x + CommunicationsScreen.instance.width / 2 > this.area.map.mapWidth) {
                        adjst = (Mathf.Abs(this.area.map.mapWidth - (PlanetEnemyManager.GetAllEnemies()[0].x + CommunicationsScreen.instance.width / 2)) + 10);
                        adjst *= -1;
                    } else if(PlanetEnemyManager.GetAllEnemies()[0].x - CommunicationsScreen.instance.width / 2 < 0) {
                        adjst = 0 + CommunicationsScreen.instance.width / 2;
                    }

                    // The enemy is frozen and pointed at the first crewman, whose current use is
                    // cleared.
                    CommunicationsScreen.displayEND(null, PlanetEnemyManager.GetAllEnemies()[0], this.area.map, adjst);
                    PlanetEnemyManager.GetAllEnemies()[0].xspeed = 0;
                    PlanetEnemyManager.GetAllEnemies()[0].yspeed = 0;
                    CrewmenManager.getAllCrewmen()[0].clearUsing();
                    PlanetEnemyManager.GetAllEnemies()[0].itemToUse = CrewmenManager.getAllCrewmen()[0].id;
                    CrewmenManager.getAllCrewmen()[0].clearUsing();

                    // Pulls the box back inside the map's left and bottom edges.
                    if(CommunicationsScreen.instance.x - CommunicationsScreen.instance.width / 2 < 0) {
                        CommunicationsScreen.instance.x = CommunicationsScreen.instance.width / 2 + 10;
                    }
                    if(CommunicationsScreen.instance.y - CommunicationsScreen.instance.height < 0) {
                        CommunicationsScreen.instance.y = CommunicationsScreen.instance.height / 2;
                    }

                    PlanetEnemyManager.GetAllEnemies()[0].user = "finale2";

                } else if(PlanetEnemyManager.GetAllEnemies()[0].getHealth() <= 10 && PlanetEnemyManager.GetAllEnemies()[0].user != "finale3" && PlanetEnemyManager.GetAllEnemies()[0].id == "finalefinal") {
                    if(CommunicationsScreen.instance == null) {
                        CommunicationsScreen.instance = new CommunicationsScreen();
                    }

                    float adjst = 0;
                    if(PlanetEnemyManager.GetAllEnemies()[0].x + CommunicationsScreen.instance.width / 2 < Futile.screen.halfWidth) {
                        adjst = Mathf.Abs(Futile.screen.halfWidth - (PlanetEnemyManager.GetAllEnemies()[0].x + CommunicationsScreen.instance.width / 2)) + 10f;
                    } else if(PlanetEnemyManager.GetAllEnemies()[0].x + CommunicationsScreen.instance.width / 2 > this.area.map.mapWidth) {
                        adjst = (Mathf.Abs(this.area.map.mapWidth - (PlanetEnemyManager.GetAllEnemies()[0].x + CommunicationsScreen.instance.width / 2)) + 10);
                        adjst *= -1;
                    } else if(PlanetEnemyManager.GetAllEnemies()[0].x - CommunicationsScreen.instance.width / 2 < 0) {
                        adjst = 0 + CommunicationsScreen.instance.width / 2;
                    }

                    CommunicationsScreen.displayEND(null, PlanetEnemyManager.GetAllEnemies()[0], this.area.map, adjst);
                    PlanetEnemyManager.GetAllEnemies()[0].xspeed = 0;
                    PlanetEnemyManager.GetAllEnemies()[0].yspeed = 0;
                    CrewmenManager.getAllCrewmen()[0].clearUsing();
                    PlanetEnemyManager.GetAllEnemies()[0].itemToUse = CrewmenManager.getAllCrewmen()[0].id;
                    CrewmenManager.getAllCrewmen()[0].clearUsing();

                    if(CommunicationsScreen.instance.x - CommunicationsScreen.instance.width / 2 < 0) {
                        CommunicationsScreen.instance.x = CommunicationsScreen.instance.width / 2 + 10;
                    }
                    if(CommunicationsScreen.instance.y - CommunicationsScreen.instance.height < 0) {
                        CommunicationsScreen.instance.y = CommunicationsScreen.instance.height / 2;
                    }

                    PlanetEnemyManager.GetAllEnemies()[0].user = "finale3";
                }
            }
        }
    }
	
	/// <summary>
	/// Per-frame NPC update, skipped while enemy updates are held. An open trade or comms window
	/// gets its update, and NPCs are processed only while neither window is open.
	/// </summary>
	public void updateNPCS(){
        if(!PlanetEnemyManager.OkToTUpdate()) { return; }
        if(PUtrade.active()) {
            PUtrade.tradeUpdates();
        } else if(CommunicationsScreen.active()) {
            CommunicationsScreen.update();
        }
		if(this.area.npcs != null && this.area.npcs.Count > 0 && !PUtrade.active() && !CommunicationsScreen.active()){
            List<NPC> deleteList = null;
            bool done = false;
			for(int i = 0; i < this.area.npcs.Count; i++){
                
                // A pathing NPC that is not a walker has its path checked through
                // CheckAnyCrewmanForMove.
                if(this.area.npcs[i].getPathCount() >0 && !this.area.npcs[i].needsPath && !this.area.npcs[i].isWalker) {
                    CrewmenManager.CheckAnyCrewmanForMove(this.area.npcs[i]);
                }

                // The path request is consumed here: an A* path is built from the ground tile
                // nearest the NPC to its first path point, both raised 16 pixels.
                if(this.area.npcs[i].needsPath && !this.area.npcs[i].isWalker) {
                    Vector2 vect = this.area.npcs[i].getPathVectFromIndex(0);
                    vect.y += 16;
                    this.area.npcs[i].stopAll();
                    this.area.npcs[i].clearPath();
                    AStar astar2 = new AStar();
                    Vector2 groundTile = this.area.map.getClosestGroundTileToClick(this.area.npcs[i].GetPosition(), this.area.obstacles);
                    groundTile.y += 16;
                    astar2.GeneratePath(this.area.npcs[i], groundTile, vect, this.area.map, this.area.obstacles, this.area.getLadders(), this.area.getSpecialTiles());
                    this.area.npcs[i].needsPath = false;
                    this.area.npcs[i].isWalker = false;
                    this.area.npcs[i].isSelected = true;
                }

                // When the planet zone level equals hostileTrigger, the NPC is replaced by a
                // quality-3 Enemy built from it. Random.Range(0, 100) above 50 (49 percent) sends
                // it forward, otherwise backward, and the call ends.
                if(this.area.npcs[i].flipsHOstileOnPL) {
                    if(StatsAndModiferManager.getPlanetZoneLevel(this.area.level) == this.area.npcs[i].hostileTrigger) {
                        CRactor temp = this.area.npcs[i];
                        temp.RemoveFromContainer();
                        Enemy newEnemy = new Enemy();
                        this.area.map.AddChild(newEnemy);
                        newEnemy.CreateSelfFromActor(temp);
                        newEnemy.quality = 3;
                        PlanetEnemyManager.addEnemyToTheList(newEnemy);

                        this.area.npcs.Remove(this.area.npcs[i]);

                        int rand = UnityEngine.Random.Range(0, 100);
                        if(rand > 50) {
                            newEnemy.moveForward = true;
                        } else {
                            newEnemy.moveBackward = true;
                        }
                        return;
                    }

                }else if(this.area.npcs[i].pathsOnPL) {
                    if(StatsAndModiferManager.getPlanetZoneLevel(this.area.level) == this.area.npcs[i].pathTrigger) {
                        this.area.npcs[i].pathsOnPL = false;
                        if(this.area.npcs[i].idpath != string.Empty) {
                            NPC wtvvv = this.GetNPCById(this.area.npcs[i].idpath);
                            this.area.npcs[i].stopAll();
                            this.area.npcs[i].clearPath();
                            if(wtvvv != null) {
                                Vector2 point = this.area.map.getClosestGroundTileToClick(wtvvv.GetPosition(), this.area.obstacles);
                                point.y += 16;
                                this.area.npcs[i].addPathPoint(this.area.map.getClosestGroundTileToClick(point, this.area.obstacles));
                                this.area.npcs[i].needsPath = true;
                                this.area.npcs[i].isWalker = false;
                            }
                        }
                    }
                }



                // NPCs marked "delete" are collected and removed after the loop, so the list is
                // not changed mid-loop.
                if(this.area.npcs[i].user == "delete") {
                    if(deleteList == null) {
                        deleteList = new List<NPC>();
                    }

                    this.area.npcs[i].crewIcon();
                    deleteList.Add(this.area.npcs[i]);
                    continue;
                } else {

                    // An NPC with id "hostile" becomes a chasing Enemy with awareness 128 and a
                    // random numeric id from 0 to 999999. Before tutorial level 4 its health is
                    // set to 0.4. The call then ends.
                    if(this.area.npcs[i].id == "hostile") {
                        CRactor temp = this.area.npcs[i];
                        temp.RemoveFromContainer();
                        Enemy newEnemy = new Enemy();
                        newEnemy.canChase = true;
                        newEnemy.Awareness = 128;
                        this.area.map.AddChild(newEnemy);
                        newEnemy.CreateSelfFromActor(temp);
                        newEnemy.id = UnityEngine.Random.Range(0, 1000000).ToString();
                        PlanetEnemyManager.addEnemyToTheList(newEnemy);

                        this.area.npcs.Remove(this.area.npcs[i]);

                        int rand = UnityEngine.Random.Range(0, 100);
                        if(rand > 50) {
                            newEnemy.moveForward = true;
                        } else {
                            newEnemy.moveBackward = true;
                        }


                        if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() < 4) {
                            newEnemy.setHealth(0.4f);
                        }
                        return;
                    } else if(this.area.npcs[i].user == "finale") {
                        Enemy newEnemy = new General();
                        newEnemy.setTotallyAtPosition(this.area.npcs[i].GetPosition());
                        newEnemy.sortZ = 6;
                        this.area.map.AddChild(newEnemy);
                        PlanetEnemyManager.addEnemyToTheList(newEnemy);

                        this.area.npcs[i].RemoveAllChildren();
                        this.area.npcs[i].RemoveFromContainer();
                        this.area.npcs.RemoveAt(i);




                        FXObject overedit = new FXObject();
                        overedit.callHugeExplode();
                        overedit.x = newEnemy.x;
                        overedit.y = newEnemy.y;
                        this.area.map.AddChild(overedit);
                        SpecialFX.runSpecialEffect(overedit);
                        foreach(Crewmen p in CrewmenManager.getAllCrewmen()) {
                            if(p.container == this.area.map) {
                                p.addKnockBack(new Vector2(p.x + 16, p.y), 20);
                            }
                        }
                        newEnemy.id = "finalemod";
                        return;
                    } else if(this.area.npcs[i].user == "hire") {
                        if(deleteList == null) {
                            deleteList = new List<NPC>();
                        }

                        if(this.area.npcs[i].firstName == null || this.area.npcs[i].firstName == string.Empty || this.area.npcs[i].firstName == " ") {
                            Crewmen tempCrew = CrewGenerator.generateRandomHuman();
                            this.area.npcs[i].firstName = tempCrew.firstName;
                            this.area.npcs[i].lastName = tempCrew.lastName;

                        }

                        if(this.area.npcs[i].id == "internetjanitor") {
                            this.area.npcs[i].firstName = "Internet";
                            this.area.npcs[i].lastName = "Janitor";
                        } else if(this.area.npcs[i].id == "iraelas") {
                            this.area.npcs[i].firstName = "Iraelas";
                            this.area.npcs[i].lastName = string.Empty;
                        } else if(this.area.npcs[i].id == "blackdog") {
                            this.area.npcs[i].firstName = "Black";
                            this.area.npcs[i].lastName = "Dog";
                        } else if(this.area.npcs[i].id == "yellowdog") {
                            this.area.npcs[i].firstName = "Yellow";
                            this.area.npcs[i].lastName = "Dog";
                        }


                        this.area.npcs[i].crewIcon();

                        // Robot, sholdro and drone races cannot equip armour or guns; a robot also
                        // unlocks an achievement.
                        if(this.area.npcs[i].race == "robot" || this.area.npcs[i].race == "sholdro" || this.area.npcs[i].race == "drone") {
                            this.area.npcs[i].canEquipArmor = false;
                            this.area.npcs[i].canEquipGuns = false;

                            if(this.area.npcs[i].race == "robot") {
                                SteamConnector.SetAchievements("achievement_07");
                            }
                        }
                        deleteList.Add(this.area.npcs[i]);
                        continue;
                    }


                    // Hovering a selected crewman's cursor over an interactable NPC raises its
                    // counter by 2 while the counter is below 1.
                    if(CrewmenManager.hasSelectedACrewman()) {
                        if(this.area.npcs[i].container != null && this.area.npcs[i].canInteract) {
                            if(this.area.npcs[i].counter < 1) {
                                if(this.area.npcs[i].boundingBox().Contains(this.area.npcs[i].container.GetLocalMousePosition())) {
                                    this.area.npcs[i].counter += 2;
                                }
                            }
                        }
                    }
                    if(this.area.npcs[i].isTrader || this.area.npcs[i].isTalk || this.area.npcs[i].isAgency || this.area.npcs[i].isShipyard) {
                        if(CrewmenManager.getSelectedCrewmen() != null) {
                            foreach(Crewmen player in CrewmenManager.getSelectedCrewmen()) {

                                // A right-click release by a selected, living crewman on this map,
                                // while not taking off, sends that crewman to the NPC.
                                // Dronecopters and dogs are excluded. The order consumes the right
                                // click and ends the call.
                                if(player.getHealth() > 0f && player.container == this.area.map && !PlanetManager.isTakingOff() && !(CrewmenManager.getSelectedCrewmen() == null) && CrewmenManager.getSelectedCrewmen().Count > 0 && (player.isSelected && Input.GetMouseButtonUp(1)) && this.area.npcs[i].container != null) {

                                    if(this.area.npcs[i].boundingBox().Contains(this.area.npcs[i].container.GetLocalMousePosition())) {
                                        if(player.race != "dronecopter" && player.race != "dog") {
                                            player.clearPath();
                                            player.clearTempSprites();
                                            player.clearAI();
                                            player.clearUsing();
                                            player.addPathPoint(this.area.npcs[i].GetPosition());
                                            player.needsPath = true;
                                            player.itemToUse = this.area.npcs[i].id;
                                            this.area.npcs[i].SelectedFlash();

                                            FXObject marker = new FXObject();
                                            marker.CallSelectUse();
                                            this.area.npcs[i].AddChild(marker);
                                            SpecialFX.runSpecialEffect(marker);
                                            MouseManager.registerRightUsed();
                                            return;
                                        }
                                    }
                                }


                                // Crewmen already targeting this NPC try to open its service
                                // window.
                                if(player.itemToUse == this.area.npcs[i].id) {
                                    done = this.handleNPCInteraction(this.area.npcs[i], player);
                                }
                            }
                        }




                    }
                    this.area.npcs[i].checkForHOverHIghlight();
                    this.area.npcs[i].UpdateSelector();
                    // Hovering a service NPC updates the cursor, and a left release shows a fixed
                    // friendly message for any NPC.
                    if(this.area.npcs[i].boundingBox().Contains(this.area.map.GetLocalMousePosition())) {
                        if(this.area.npcs[i].isTalk || this.area.npcs[i].isTrader || this.area.npcs[i].isAgency || this.area.npcs[i].isShipyard) {
                            this.area.npcs[i].checkForCursorUpdate(true);
                        }
                        if(Input.GetMouseButtonUp(0)) {
                            TextAlertManager.newHUDdetailstring("This person appears to be friendly");
                        }
                    }                    if(!this.area.npcs[i].isTalking) {
                        this.area.npcs[i].update();

                        this.area.npcs[i].Gravity();

                        if(this.area.npcs[i].isWalker) {
                            this.area.npcs[i].walkerAI();
                        }

                        if(this.area.npcs[i].getPath().Count > 0 && this.area.npcs[i].isWalker) {
                            if(this.area.npcs[i].getPathVectFromIndex(0).x > this.area.npcs[i].x) {
                                this.area.npcs[i].goRight(this.area.npcs[i].getPathVectFromIndex(0));
                            } else if(this.area.npcs[i].getPathVectFromIndex(0).x < this.area.npcs[i].x) {
                                this.area.npcs[i].goLeft(this.area.npcs[i].getPathVectFromIndex(0));
                            }
                            this.area.npcs[i].checkIfPointPassed();

                            if(this.area.npcs[i].AIencounteredwall) {
                                this.area.npcs[i].clearPath();
                                this.area.npcs[i].stopAll();
                            }
                        }
                        // Giant NPCs skip map collision here.
                        if(!this.area.npcs[i].isGiant()) {
                            checkAndResolveMapCollision(this.area.npcs[i]);
                        }

                        if(!this.area.npcs[i].isTall()) {
                            int[] gridPosComma = this.getActorGridposition(this.area.npcs[i]);
                            int[] below = new int[] { gridPosComma[0], gridPosComma[1] - 1 };
                            int[] below2 = this.getGridPositionForVector(new Vector2(this.area.npcs[i].x, this.area.npcs[i].y + 8));
                        }

						// Service NPCs use sortZ 2 and all other NPCs sortZ 3. The value is
						// written only when it differs.
						if(!this.area.npcs[i].isTrader && !this.area.npcs[i].isShipyard && !this.area.npcs[i].isAgency){
							if(this.area.npcs[i].sortZ != 3){
								this.area.npcs[i].sortZ = 3;
							}
						}else if(this.area.npcs[i].isTrader){
							if(this.area.npcs[i].sortZ != 2){
								this.area.npcs[i].sortZ = 2;
							}
						}else if(this.area.npcs[i].isAgency){
							if(this.area.npcs[i].sortZ != 2){
								this.area.npcs[i].sortZ = 2;
							}
						}else if(this.area.npcs[i].isShipyard){
							if(this.area.npcs[i].sortZ != 2){
								this.area.npcs[i].sortZ = 2;
							}
						}

						// Door checks run after map collision and before the position is
						// committed.
						checkActorAgainstDoors(this.area.npcs[i]);

                        this.area.npcs[i].SetAtDesiredPosition();
                    } else {
                        // A talking NPC stays deselected while a window is open; once the window
                        // closes, it stops talking.
                        if(PUtrade.active() || CommunicationsScreen.active()) {
                            if(this.area.npcs[i].isSelected) {
                                this.area.npcs[i].isSelected = false;
                                this.area.npcs[i].update();
                            }
                        } else {
                            this.area.npcs[i].isTalking = false;
                        }
					}
				}
			}


            // Deferred removal: ordinary NPCs leave the scene and their drop pod is cleared. Hires
            // are handed to the hire list with alpha 1, and a unique hire's id is recorded so it
            // can be tracked.
            if(deleteList != null) {
                if(deleteList.Count > 0) {
                    foreach(NPC n in deleteList) {
                        this.area.npcs.Remove(n);
                        if(n.user != "hire") {
                            n.RemoveAllChildren();
                            n.RemoveFromContainer();
                            n.clearDropPod();
                        } else {
                            if(n.unique) {
                                StatsAndModiferManager.addIDtoUniqueIds(n.id);
                            }
                            CrewmenManager.addCrewToHire(n);
                            n.setSelectText(string.Empty);
                            n.RemoveFromContainer();
                            n.alpha = 1;


                            TextAlertManager.newHUDdetailstring("Hired " + n.firstName + " " + n.lastName);
                        }
                    }
                    deleteList.Clear();
                }
            }
		}
		
	}

    /// <summary>
    /// Returns the first NPC with the given id, or null when the list is missing, empty or has no
    /// match.
    /// </summary>
    public NPC GetNPCById(string id) {
        if(this.area.npcs != null && this.area.npcs.Count > 0) {
            for(int i = 0; i < this.area.npcs.Count; i++) {
                if(this.area.npcs[i].id == id) {
                    return this.area.npcs[i];
                }
            }
        }
        return null;
    }

	/// <summary>
	/// Opens a trade, dialogue, shipyard or agency window for a crewman at an NPC. Returns true
	/// when a window is open or opened, and false when the crewman is not inside the NPC's box or
	/// the NPC offers nothing.
	/// </summary>
	private bool handleNPCInteraction(NPC npc, Crewmen p){
		bool ret = true;
        // While either window is open, releasing E closes both and ends the pairing. The method
        // returns true either way.
        if(PUtrade.active() || CommunicationsScreen.active()) {
            if(Input.GetKeyUp(KeyCode.E)) {

                if(npc.itemToUse == p.id) {
                    p.clearUsing();
                    npc.clearUsing();
                }
                PUtrade.hide();
                CommunicationsScreen.hide();

                if(PUtrade.active()) {
                    PUtrade.hide();
                    npc.isTalking = false;
                } else if(CommunicationsScreen.active()) {
                    CommunicationsScreen.hide();
                    npc.isTalking = false;
                }
            }
            return true;
        }
		if(npc.boundingBox().Contains(p.GetPosition())){
			
			// Traders are checked first, so a trader that can also talk opens trade.
			if(npc.isTrader && !PUtrade.active()){
				p.xspeed = 0;
				p.yspeed = 0;
				float xCoord = 0f;
				
				PUtrade.display(this.area.map, npc.GetPosition(), npc.getStock(), npc, xCoord);
				npc.itemToUse = p.id;
				// Keeps the window on the map. For example, wwidth 300 at x 100 moves to 160; with
				// mapWidth 1000, x 900 moves to 1000 - 10 - 150 - 20 = 820. The bottom rule lifts
				// it to hheight/2 + 32 when its lower edge would drop below 32.
				if(PUtrade.getInstance().x - PUtrade.wwidth/2 < 0){
					PUtrade.getInstance().x = PUtrade.wwidth/2 + 10;
				}else if(PUtrade.getInstance().x + PUtrade.wwidth/2 + 20> this.area.map.mapWidth){
					PUtrade.getInstance().x = this.area.map.mapWidth-10 - PUtrade.wwidth/2 - 20;
				}
				
				if(PUtrade.getInstance().y - 32 - PUtrade.hheight < 0){
					PUtrade.getInstance().y = PUtrade.hheight / 2 + 32;
				}
				return true;
                
            } else if(npc.canTalk == ret && !CommunicationsScreen.active()) {
                if(CommunicationsScreen.instance == null) {
                    CommunicationsScreen.instance = new CommunicationsScreen();
                }

                float adjst = 0;
                // Shifts the dialogue sideways as for the end dialogue, based on the crewman's x.
                if(p.x + CommunicationsScreen.instance.width / 2 < Futile.screen.halfWidth) {
                    adjst = (Mathf.Abs(Futile.screen.halfWidth - (p.x + CommunicationsScreen.instance.width / 2)) + 10);
                }else if(p.x + CommunicationsScreen.instance.width / 2 > this.area.map.mapWidth) {
                    adjst = (Mathf.Abs(this.area.map.mapWidth - (p.x + CommunicationsScreen.instance.width / 2)) + 10);
                    adjst *= -1;
                } else if(p.x - CommunicationsScreen.instance.width / 2 < 0) {
                    adjst = 0 + CommunicationsScreen.instance.width / 2;
                }
                CommunicationsScreen.display(p, npc, this.area.map, adjst);
                p.xspeed = 0;
                p.yspeed = 0;
                p.clearUsing();
                npc.isTalking = true;


                npc.itemToUse = p.id;
                p.clearUsing();

                if(CommunicationsScreen.instance.x - CommunicationsScreen.instance.width / 2 < 0) {
                    CommunicationsScreen.instance.x = CommunicationsScreen.instance.width / 2 + 10;
                }
                if(CommunicationsScreen.instance.y - 32 - CommunicationsScreen.instance.height < 0) {
                    CommunicationsScreen.instance.y = CommunicationsScreen.instance.height / 2 + 32;
                }
                return true;

            } else if(npc.isShipyard && !PUtrade.active()) {
                p.xspeed = 0;
                p.yspeed = 0;
                float xCoord = 0f;

                PUtrade.display(this.area.map, npc.GetPosition(), npc.getShips(), npc, xCoord);
                npc.itemToUse = p.id;
                if(PUtrade.getInstance().x - PUtrade.wwidth / 2 < 0) {
                    PUtrade.getInstance().x = PUtrade.wwidth / 2 + 10;
                } else if(PUtrade.getInstance().x + PUtrade.wwidth / 2 + 20 > this.area.map.mapWidth) {
                    PUtrade.getInstance().x = this.area.map.mapWidth - 10 - PUtrade.wwidth / 2 - 20;
                }

                if(PUtrade.getInstance().y - 32 - PUtrade.hheight < 0) {
                    PUtrade.getInstance().y = PUtrade.hheight / 2 + 32;
                }
                return true;
            } else if(npc.isAgency && !PUtrade.active()) {
                p.xspeed = 0;
                p.yspeed = 0;
                float xCoord = 0f;

                PUtrade.display(this.area.map, npc.GetPosition(), npc.getCrewmen(), npc, xCoord);
                npc.itemToUse = p.id;
                if(PUtrade.getInstance().x - PUtrade.wwidth / 2 < 0) {
                    PUtrade.getInstance().x = PUtrade.wwidth / 2 + 10;
                } else if(PUtrade.getInstance().x + PUtrade.wwidth / 2 + 20 > this.area.map.mapWidth) {
                    PUtrade.getInstance().x = this.area.map.mapWidth - 10 - PUtrade.wwidth / 2 - 20;
                }

                if(PUtrade.getInstance().y - 32 - PUtrade.hheight < 0) {
                    PUtrade.getInstance().y = PUtrade.hheight / 2 + 32;
                }
                return true;
            }
		}
		return false;
	}
	
	/// <summary>
	/// Drops one random loot item 16 pixels above v. lootList must not be empty: Random.Range(0, 0)
	/// gives 0, and indexing an empty list throws.
	/// </summary>
	public void generateRandomItemsAtPos(Vector2 v){
        v.y += 16;
        int rand = UnityEngine.Random.Range(0, this.area.lootList.Count);
        string itemString = this.area.lootList[rand];

        // A repeat of the previous draw drops nothing and clears lastItem, so the item can drop on
        // the next call.
        if(itemString == this.lastItem) {
            this.lastItem = string.Empty;
            return;
        }
        this.lastItem = itemString;

		DroppableItem item = MasterItemGenerator.generateDropItemByString(itemString);

        // The item is tagged with a "dropItem" TMXobject named by its save string, then registered
        // in dropItems and added to the map.
        TMXobject tmxO = new TMXobject();
        tmxO.type = "dropItem";
        tmxO.name = item.saveString;
        item.tmxobject = tmxO;

        this.area.dropItems.Add(item);
		
		item.y = v.y;
		item.x = v.x;
        item.desiredPosition.x = v.x;
        item.desiredPosition.y = v.y;
		
		this.area.map.AddChild(item);
        item.sortZ = 4;
	}
	
	/// <summary>
	/// Spawns copper, silver and gold coins 16 pixels above v.
	/// </summary>
	public void generateCoinsAtPos(Vector2 v, int amount, int quality){
		// Count is Random.Range(0, amount), so 0 to amount - 1, plus up to the first selected
		// crewman's extra coins minus one. Amount 0 or 1 gives no base coins.
		int rand = UnityEngine.Random.Range(0, amount);
		if(CrewmenManager.hasSelectedACrewman()){
			if(CrewmenManager.getSelectedCrewmen().Count > 0){
				rand += UnityEngine.Random.Range(0, CrewmenManager.getSelectedCrewmen()[0].getExtraCoins());
			}
		}
		
		v.y += 16;
        for(int i = 0; i < rand; i++) {

            Coin newCoin = new Coin();
			
			// Kind per coin is Random.Range(0, quality). With quality 3, that gives copper, silver
			// and gold a third each; quality 1 gives only copper.
			int mathQual = UnityEngine.Random.Range(0, quality);
			if(mathQual > quality){
				mathQual = quality;
			}

            if(mathQual <= 0) {
                newCoin.SetAsCopper();
            }else if(mathQual == 1) {
                newCoin.SetAsSilver();
            }else if(mathQual >= 2) {
                newCoin.SetAsGold();
            }

            TMXobject tmxO = new TMXobject();
            tmxO.type = "dropItem";
            tmxO.name = newCoin.saveString;
            newCoin.tmxobject = tmxO;
            
            this.area.coins.Add(newCoin);

			newCoin.y = v.y;
			newCoin.x = v.x;
            newCoin.desiredPosition.x = v.x;
            newCoin.desiredPosition.y = v.y;
            this.area.map.AddChild(newCoin);
            newCoin.sortZ = 4;


        }
	}

    /// <summary>
    /// Per-frame physics and pickup for loose coins and dropped items, skipped while enemy updates
    /// are held. Picked-up entries are collected and removed after each loop.
    /// </summary>
    public void updateCoinsandItems() {
        if(!PlanetEnemyManager.OkToTUpdate()) { return; }
        List<Coin> snagged = null;

        for(int i = 0; i < this.area.coins.Count; i++) {

            Coin current = this.area.coins[i];
            current.animate();
            current.update();

            current.Gravity();

            current.explode();

            this.checkAndResolveMapCollision(current);
            current.SetAtDesiredPosition();

            // Any crewman on this map whose box contains a coin picks it up.
            foreach(Crewmen player in CrewmenManager.getAllCrewmen()) {
                if(player.container == this.area.map) {
                    if(player.boundingBox().Contains(current.GetPosition())) {
                        if(snagged == null) {
                            snagged = new List<Coin>();
                        }
                        snagged.Add(current);

                        float volume = 0;
                        if(!this.isPositionWithinCamera(current.GetPosition())) {
                            volume = -0.15f;
                        }

                        // Random.Range(0, 4) gives 0 to 3, and 0 becomes 1, so sound 1 plays half
                        // the time and sounds 2 and 3 a quarter each. Off screen it is turned down
                        // by 0.15.
                        string soundString = "MoneyCollect_0";
                        int rand = UnityEngine.Random.Range(0, 4);
                        if(rand < 1) {
                            rand = 1;
                        } else if(rand > 3) {
                            rand = 3;
                        }
                        soundString += rand;
                        CRSoundManager.playSoundEffectMOD(soundString, volume);

						if(player.offScreenEmote != null){
							player.offScreenEmote.showGotcoin();
						}
                        
						// Unless the crewman keeps the coin, its value is added and shown. A
						// 1-in-10000 roll (5000) adds one trait, and another (6000) adds greed for
						// crewmen with any skill above 2.
						if(!player.stealCoin()){
							StatsAndModiferManager.addDy(current.value);
							PopMod tempMod2 = new PopMod();
							tempMod2.amount = current.value;
							tempMod2.descriptor = "$";
							tempMod2.color = HexToColor(DByellow());
							player.dyadjust.Add(tempMod2);		
							
							int randRace = UnityEngine.Random.Range(0, 10000);
							if(randRace == 5000){
								player.addTrait(new Trait_ezmone());
							}else if(randRace == 6000){
								if(player.getTacticalLevel() > 2 || player.getEngineeringLevel() > 2 || player.getScannerLevel() > 2 || player.getRepairLevel() > 2 || player.getNavigationLevel() > 2){
									player.addTrait(new Trait_greed());
								}
							}
						}else{
							TextFX tf = new TextFX("Kept Coin", Vector2.zero, Color.yellow);
							player.AddChild(tf);
							SpecialFX.runTextEffect(tf);
						}
					}
                }
            }

        }

        // Each removed coin also adds 1 on top of any value added at pickup.
        if(snagged != null) {
            foreach(Coin c in snagged) {
                c.RemoveAllChildren();
                c.RemoveFromContainer();
                this.area.coins.Remove(c);
                StatsAndModiferManager.addDy(1);
            }
            snagged.Clear();
        } 

        List<DroppableItem> snagged2 = null;


        // Items get the same physics as coins; then each crewman is tried in turn until the item
        // is snagged.
        for (int i = 0; i < this.area.dropItems.Count; i++){
            DroppableItem current = this.area.dropItems[i];

            current.update();

            current.Gravity();

            current.explode();


            checkAndResolveMapCollision(current);
            current.SetAtDesiredPosition();

			
            foreach(Crewmen player in CrewmenManager.getAllCrewmen()) {
                if(current.snagged){break;}
                if(!current.snagged) {
                    if(player.container == this.area.map) {
                        if(player.boundingBox().Contains(current.GetPosition())) {
                            CRInventoryItem item = MasterItemGenerator.GenerateInventoryItemByString(current.getItemToGenerate());
                            // Before tutorial level 9, a dronecopter cannot pick up player guns.
                            if(!TutorialManager.TutorialComplete()) {
                                if(TutorialManager.TutorialLevel() <= 8 && item.isPlayerGun && player.race == "dronecopter") {
                                    continue;
                                }
                            }

                            // A unique item's id is recorded only when the crewman's inventory is
                            // empty.
                            if(current.isUnique) {
                                if(player.items.Count <= 0) {
                                    StatsAndModiferManager.addIDtoUniqueIds(current.id);
                                    UnityEngine.Debug.Log("added item");
                                }
                            }

                            // Quest items add a quest log entry, and four of the quest indexes
                            // unlock achievements. Tutorial level 8 opens the planet UI.
                            if(current.givesQuestItem) {

                                if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 8) {
                                    PlanetUI.display();
                                }

                                if(current.questItem == 12) {
                                    SteamConnector.SetAchievements("achievement_13");
                                } else if(current.questItem == 7) {
                                    SteamConnector.SetAchievements("achievement_12");
                                } else if(current.questItem == 4) {
                                    SteamConnector.SetAchievements("achievement_14");
                                } else if(current.questItem == 8) {
                                    SteamConnector.SetAchievements("achievement_15");
                                }

                                StatsAndModiferManager.AddQuestItem(PUquestlog.CreateQuestLogItemByIndex(current.questItem), this.area.map.container);
                            }

                            // Star maps, keys, planet-level items and data items are consumed on
                            // touch; each plays the pickup sound, turned down by 0.15 off screen.
                            if(current.isStarmap) {
                                float volume = 0;
                                if(!this.isPositionWithinCamera(current.GetPosition())) {
                                    volume = -0.15f;
                                }
                                CRSoundManager.playSoundEffectMOD("gotitem", volume);

                                StatsAndModiferManager.updateMapLevel(current.level);
                                TextAlertManager.newHUDdetailstring("Star map upgraded with new coordinates");
                                if(current.questItem == 6) {
                                    SteamConnector.SetAchievements("achievement_05");
                                }
                                if(snagged2 == null) {
                                    snagged2 = new List<DroppableItem>();
                                }
                                snagged2.Add(current);
                                current.snagged = true;

                            } else if(current.isKey){
								TextAlertManager.newHUDdetailstring(current.detailString);
								StatsAndModiferManager.addKeyToKeyring(current.id);
								float volume = 0;
								if(!this.isPositionWithinCamera(current.GetPosition())) {
									volume = -0.15f;
								}
                                CRSoundManager.playSoundEffectMOD("gotitem", volume);
								
								if(snagged2 == null) {
									snagged2 = new List<DroppableItem>();
								}
								snagged2.Add(current);
								current.snagged = true;
							} else if (current.adjustPLanetLevel){
                                GA.API.Design.NewEvent("Updated Map Level", current.level);
                                float volume = 0;
								if(!this.isPositionWithinCamera(current.GetPosition())) {
									volume = -0.15f;
								}
                                CRSoundManager.playSoundEffectMOD("gotitem", volume);
                                TextAlertManager.newHUDdetailstring(current.detailString);
								StatsAndModiferManager.adjustPlanetZoneLevel(current.id, current.level);
								if(snagged2 == null) {
									snagged2 = new List<DroppableItem>();
								}
								snagged2.Add(current);
								current.snagged = true;
							} else if (current.justData){
								float volume = 0;
								if(!this.isPositionWithinCamera(current.GetPosition())) {
									volume = -0.15f;
								}
                                CRSoundManager.playSoundEffectMOD("gotitem", volume);
								if(current.givesQuestItem){
									StatsAndModiferManager.AddQuestItem(PUquestlog.CreateQuestLogItemByIndex(current.questItem), this.area.map.container);
								} else {
									TextAlertManager.newHUDdetailstring(current.detailString);
								}
								
								// Counts an objective only while below the maximum; reaching the
								// maximum marks the planet complete.
								if(current.isObjective && this.objectiveCurrent < this.objectiveMax) {
									this.objectiveCurrent++;
									if(this.objectiveCurrent >= this.objectiveMax) {
										StatsAndModiferManager.addPlanetComplet(this.area.level);
									}
								}
								
								if(snagged2 == null) {
									snagged2 = new List<DroppableItem>();
								}
								snagged2.Add(current);
								current.snagged = true;
							} else {

                            // Any other item other than ammo equips as a gun for an unarmed
                            // crewman who can use one, or heals a wounded crewman. Either case
                            // consumes the item.
                            if(current.name != "ammo"){
								if(item.isPlayerGun && player.canEquipGuns && player.race != "dronecopter") {
									if(player.getGun() == null || player.getGun().name == "unarmed" || player.getGun().name == null || player.getGun().name == string.Empty) {
										player.swapGun(MasterItemGenerator.generatePlayerGunByInt(item.stringForItem()));
										
										TextAlertManager.newHUDdetailstring(player.firstName + " " + player.lastName + " equipped " + player.getGun().name);
                                        CRSoundManager.playSoundEffect("weapon_reload");
                                        TextFX textFX = new TextFX("+equip", Vector2.zero, Color.black);
										player.AddChild(textFX);
										SpecialFX.runTextEffect(textFX);
										if(snagged2 == null) {
											snagged2 = new List<DroppableItem>();
										}
										snagged2.Add(current);
										current.snagged = true;
									
									continue;
                                    }
								} else if (item.heals && player.getHealth() < player.GetHpOriginal()) {
									float oldHp = player.getHealth();
									float oldHP2 = player.getHealth();
									player.setHealth(player.getHealth() + item.healAmount);
									player.pingHealth();
									float newSub = player.getHealth() - oldHP2;
									// The gain is rounded down to two decimals, so 3.456 shows as
									// 3.45.
									newSub = Mathf.Floor(newSub*100);
									newSub/=100;
									
									
									// A medic also gives half of its own gain to crewmen in the
									// same container within 64 pixels, and each of them shows what
									// it actually gained.
									if(player.IsMedic()){
										foreach(Crewmen p2 in CrewmenManager.getAllCrewmen()){
											if(p2.container == player.container && Vector2.Distance(p2.GetPosition(), player.GetPosition()) <= 32 * 2){
												float healAmount = newSub;
                                                healAmount /= 2f;
                                                float healBefore = p2.getHealth();
												p2.setHealth(p2.getHealth()+healAmount);
												
												if(p2.getHealth()-healBefore > 0){
													float healAdjusted = p2.getHealth()-healBefore;
            
                                                    healAdjusted = Mathf.Floor(healAdjusted*100);
                                                    healAdjusted/=100;

                                                    TextFX textFXp = new TextFX("+" + healAdjusted + "hp", Vector2.zero, Color.green);
													p2.AddChild(textFXp);
                                                    SpecialFX.runTextEffect(textFXp);
                                                    FXObject effect2 = new FXObject();
                                                    effect2.callHealEffect();
                                                    p2.AddChild(effect2);
                                                    SpecialFX.runSpecialEffect(effect2);
                                                }
											}
										}
									}

									if(newSub > 0) {
										TextFX textFX = new TextFX("+" + newSub.ToString() + "hp", Vector2.zero, Color.green);
										player.AddChild(textFX);
										SpecialFX.runTextEffect(textFX);


										if(this.isPositionWithinCamera(player.GetPosition())) {
											CRSoundManager.playSoundEffect("heal");
										} else {
											CRSoundManager.playSoundEffectMOD("heal", -0.2f);
										}
 
									}
									
									if(player.offScreenEmote != null){
										player.offScreenEmote.showHeal();
									}

                                    FXObject effect = new FXObject();
                                    effect.callHealEffect();
									player.AddChild(effect);
                                    SpecialFX.runSpecialEffect(effect);


                                    if(snagged2 == null) {
										snagged2 = new List<DroppableItem>();
									}
									snagged2.Add(current);
									current.snagged = true;
									
									continue;
								}
							}else {
								if(player.getGun() != null) {
									if(player.getGun().currentAmmo < player.getGun().maxAmmo) {
										player.getGun().currentAmmo = player.getGun().maxAmmo;
                                        CRSoundManager.playSoundEffect("weapon_reload");
                                        TextFX textFX = new TextFX("Reloaded", Vector2.zero, HexToColor(DBblack()));
										player.AddChild(textFX);
										SpecialFX.runTextEffect(textFX);
										if(snagged2 == null) {
											snagged2 = new List<DroppableItem>();
										}
										snagged2.Add(current);
										current.snagged = true;
										continue;
									}
								} 
							}
							
							if(current.isKey){
								TextAlertManager.newHUDdetailstring(current.detailString);
								StatsAndModiferManager.addKeyToKeyring(current.id);
								snagged2.Add(current);
								current.snagged = true;
							}
							
							// Crewmen can carry an item only with an empty inventory, and the item
							// needs a non-empty save name.
							if(player.items.Count <= 0) {

								if(player.offScreenEmote != null){
									player.offScreenEmote.showGrabItem();
								}

                                if(snagged2 == null) {
                                    snagged2 = new List<DroppableItem>();
                                }
                                if(item != null && item.saveName != string.Empty) {
                                    snagged2.Add(current);
                                    current.snagged = true;
                                    player.addItemToInventory(item);

                                    // Random.Range(0, 3) plus 1 picks pickup sound 1, 2 or 3 with
                                    // equal odds.
                                    int rand = UnityEngine.Random.Range(0, 3);
                                    rand++;
                                    if(rand < 1) {
                                        rand = 1;
                                    } else if(rand > 3) {
                                        rand = 3;
                                    }
                                    if(this.isPositionWithinCamera(player.GetPosition())) {
                                        CRSoundManager.playSoundEffectMOD("lootpickup_" + rand, -0.2f);
                                    } else {
                                        CRSoundManager.playSoundEffect("lootpickup_" + rand);
                                    }

                                    TextFX textFX = new TextFX("+item", Vector2.zero, Color.black);
                                    player.AddChild(textFX);
                                    SpecialFX.runTextEffect(textFX);
                                    FXObject effect = new FXObject();
                                    effect.callGetItemEffect();
                                    player.AddChild(effect);
                                    SpecialFX.runSpecialEffect(effect);
                                }
                            }
							}
                        }

                    }
                }
            }
        }

        // Snagged items leave the scene and the list only after the loop, so indexes stay valid
        // while it runs.
        if(snagged2 != null) {
            foreach(DroppableItem d in snagged2) {
                d.RemoveAllChildren();
                d.RemoveFromContainer();
                this.area.dropItems.Remove(d);
            }
            snagged2.Clear();
        }
    }
}
