/*
 * Base container for a level made of several Area rooms, with maps[currentLevel] as the active
 * one. Subclass constructors queue atlas paths with setAtlasesToUse and register rooms with
 * addAnArea. After that, initiliazeLevel loads the queued atlases, gotoFirstArea shows room 0, and
 * goToNextLevel swaps rooms through an exit. Per-frame calls such as rattleCurrentLevel, moveMap
 * and checkForAndResolveMapCollision all pass through to the active room.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Level : FContainer
{
	public List<string> AtlasesLoaded;
	public List<string> atlasesToLoad;
	public List<Area> maps;
	public bool docks;
	public bool hasResources;
	public int currentLevel;
	public bool hasObjective;
	public  levelObjective objective;
	public bool completedObjective;
	/// <summary>
	/// Shake steps left; zero means idle and lets a new shake start.
	/// </summary>
	private int rattleAmount;
	public bool isBeingRattled;
	public float rattlePower;
	public string musicString=string.Empty;
	public string planet=string.Empty;
	public string mapName=string.Empty;
	private Vector2 camerapoint=new Vector2(0f,0f);
	private Vector2 originalPosition=new Vector2(0f,0f);
	public Level () : base()
	{
		shouldSortByZ=true;
		AtlasesLoaded=new List<string>();
		atlasesToLoad=new List<string>();
		maps=new List<Area>();
		
	}
	public void initiliazeLevel(){
	if(atlasesToLoad!=null){
			foreach(string s in atlasesToLoad){
				Futile.atlasManager.LoadAtlas(s);
			}
		}
	}
	public void rattleCurrentLevel(){
		// A new shake starts only when none is running.
		if(!isBeingRattled&&rattleAmount==0){
			isBeingRattled=true;
			originalPosition=new Vector2(maps[0].x,maps[0].y);
			// The cast happens before the multiply. Power 3.5 gives 3*2=6 steps and raises power
			// to 5.5. Power 8 gives 8 steps. Power 50 or more is capped at 20 steps.
			if(rattlePower<5){ 
				rattleAmount=(int)rattlePower*2;
				rattlePower+=2f;
			}else{
				rattleAmount=(int)rattlePower;
			}
			if(rattlePower>=50f){
				rattleAmount=20;
			}
		}
		
		if(isBeingRattled){
			// Each step first snaps back to the rest position, so offsets never pile up.
			if(maps[currentLevel].x!=originalPosition.x){
				maps[currentLevel].x=originalPosition.x;
			}
			if(maps[currentLevel].y!=originalPosition.y){
				maps[currentLevel].y=originalPosition.y;
			}
			// Random.Range with ints excludes 10, so t is 0 to 9 and the sign flips on 6 to 9. For
			// example, power 10 gives r=2, so the room moves by 2 or -2 on one axis.
			float r=rattlePower/5;
			int t= UnityEngine.Random.Range(0,10);
			if(t>5){
				r=r*-1;
			}
			int randon= UnityEngine.Random.Range(0,10);
			if(randon>5){
				maps[currentLevel].x+=r;
			}else{
				maps[currentLevel].y+=r;
			}
			rattleAmount--;
			// The last step restores the position and resets the power to 0.
			if(rattleAmount<=0){
				isBeingRattled=false;
				maps[currentLevel].x=originalPosition.x;
				maps[currentLevel].y=originalPosition.y;
				rattleAmount=0;
				rattlePower=0;
			}
		}
	}
	public Area getCurrentArea(){
		return maps[currentLevel];
	}
	/// <summary>
	/// Initialises and attaches the target room, then detaches and clears the old one, and only
	/// then updates currentLevel.
	/// </summary>
	public void goToNextLevel(exit exitpoint,crewPlayer player,bool didHire){
		maps[exitpoint.nextRoomIndex].initilizeArea(completedObjective,didHire);
		maps[currentLevel].x=0f;
		maps[currentLevel].isVisible=false;
		maps[exitpoint.nextRoomIndex].isVisible=true;
		AddChild(maps[exitpoint.nextRoomIndex]);
		RemoveChild(maps[currentLevel]);
		maps[currentLevel].cleanUpAndClear();
		maps[exitpoint.nextRoomIndex].x=0f;
		currentLevel=exitpoint.nextRoomIndex;

		// The player keeps the same offset from the enter point that it had from the exit. For
		// example, with the player at (110,40) and the exit at (100,50), xpos=10 and ypos=-10, so
		// the player lands at the enter point plus (10,-10).
		float ypos=Mathf.Abs(player.y-exitpoint.position.y);
		float xpos=Mathf.Abs(player.x-exitpoint.position.x);
		if(player.y<exitpoint.position.y){
			ypos*=-1;
		}
		if(player.x<exitpoint.position.x){
			xpos*=-1;
		}
		enter entr=maps[currentLevel].getEnterFromId(exitpoint.idToUse);
		
		Vector2 asd=new Vector2(entr.position.x+xpos,entr.position.y+ypos);
		player.setTotallyAtPosition(asd);
		addPlayerToCurrentArea(player);
		maps[currentLevel].ManualsetCameraPos(new Vector2(player.x,player.y));
		// Carries the completed flag into the room just entered.
		if(completedObjective){
			maps[currentLevel].finishedObjective=true;
		}
	}
	public FContainer getCurrentMapAsContainer(){
		return maps[currentLevel].map;
	}
	public void addAnArea(Area a){
		// Recreates the list if it is null, so the call also works when maps was cleared.
		if(maps==null){
			maps= new List<Area>();
		}
		maps.Add(a);
		a.sortZ=0f;
	}
	public void gotoFirstArea(){
		if(completedObjective){
			maps[0].finishedObjective=true;
		}
		maps[0].initilizeArea(completedObjective,false);
		AddChild(maps[0]);
	}
	public void addPlayerToCurrentArea(crewPlayer player){
		player.sortZ=5f;
		// The player becomes a child of the room's map container, not of the Level.
		maps[currentLevel].map.AddChild(player);
		maps[currentLevel].centerMapTotallyOnPlayer(player);
		
	}
	/// <summary>
	/// Only queues the full path, and nothing is loaded until initiliazeLevel runs. The bare
	/// filename goes into AtlasesLoaded right away.
	/// </summary>
	public void setAtlasesToUse(string pathSTR,string filenameSTR){
		atlasesToLoad.Add(pathSTR+filenameSTR);
		AtlasesLoaded.Add(filenameSTR);
	}
	public void loadAtlas(string pathSTR,string filenameSTR){
		// Loads at once, unlike setAtlasesToUse.
		Futile.atlasManager.LoadAtlas(pathSTR+filenameSTR);
		AtlasesLoaded.Add(filenameSTR);
	}
	public void checkForAndResolveMapCollision(crewPlayer crewa){
		maps[currentLevel].checkAndResolveMapCollision(crewa);
	}
	public void moveMap(crewPlayer player){
		maps[currentLevel].getCurrentCameraPos(player);
	}
	
	
}
