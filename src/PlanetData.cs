/*
 * Holds a planet's name, background and music strings plus twelve separate pools of LGobject
 * entries: eleven numbered room pools and one pool of tops. Callers fill a pool through its
 * addRoomTo method and later draw one entry from it with the matching getRandom method, which
 * picks uniformly with Unity's Random. Entries are never removed, so a draw consumes nothing and
 * the same object can come back on the next call.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlanetData : FNode
{
	public string backgroundString = string.Empty;
	public string musicString = string.Empty;
	
	public string planetName = string.Empty;
		
	/// <summary>
	/// Each pool is created empty in the constructor and only grows; a pool must hold at least one
	/// entry before its getRandom method is called.
	/// </summary>
	private List<LGobject> room1;
	private List<LGobject> room2;
	private List<LGobject> room3;
	private List<LGobject> room4;
	private List<LGobject> room5;
	private List<LGobject> room6;
	private List<LGobject> room7;
	private List<LGobject> room8;
	private List<LGobject> room9;
	private List<LGobject> room10;
	private List<LGobject> room11;
	private List<LGobject> tops;
	
	public PlanetData ()
	{
		room1 = new List<LGobject>();
		room2 = new List<LGobject>();
		room3 = new List<LGobject>();
		room4 = new List<LGobject>();
		room5 = new List<LGobject>();
		room6 = new List<LGobject>();
		room7 = new List<LGobject>();
		room8 = new List<LGobject>();
		room9 = new List<LGobject>();
		room10 = new List<LGobject>();
		room11 = new List<LGobject>();
		
		tops = new List<LGobject>();

	}
	
	/// <summary>
	/// Appends without a duplicate check, so adding the same object twice doubles its chance of
	/// being drawn.
	/// </summary>
	public void addRoomToTops(LGobject ob)
	{
		tops.Add(ob);
	}	
	public void addRoomToRoom1(LGobject ob)
	{
		room1.Add(ob);
	}
	public void addRoomToRoom2(LGobject ob)
	{
		room2.Add(ob);
	}
	public void addRoomToRoom3(LGobject ob)
	{
		room3.Add(ob);
	}	
	public void addRoomToRoom4(LGobject ob)
	{
		room4.Add(ob);
	}
	public void addRoomToRoom5(LGobject ob)
	{
		room5.Add(ob);		
	}
	public void addRoomToRoom6(LGobject ob)
	{
		room6.Add(ob);		
	}
	public void addRoomToRoom7(LGobject ob)
	{
		room7.Add(ob);		
	}
	public void addRoomToRoom8(LGobject ob)
	{
		room8.Add(ob);		
	}
	public void addRoomToRoom9(LGobject ob)
	{
		room9.Add(ob);		
	}
	public void addRoomToRoom10(LGobject ob)
	{
		room10.Add(ob);		
	}
	public void addRoomToRoom11(LGobject ob)
	{
		room11.Add(ob);		
	}
	
	public LGobject getRandomTop ()
	{
		// Unity's integer Random.Range excludes the upper bound, so with three tops it returns 0,
		// 1 or 2. On an empty pool it returns 0, and the indexer then throws
		// ArgumentOutOfRangeException.
		int index = Random.Range(0,tops.Count);
		return tops[index];
	}
	
	/// <summary>
	/// Each numbered getter follows the same pattern as getRandomTop, reading only its own list.
	/// </summary>
	public LGobject getRandomRoom1 ()
	{
		int index = Random.Range(0,room1.Count);
		return room1[index];
	}
	
	public LGobject getRandomRoom2 ()
	{
		int index = Random.Range(0,room2.Count);
		return room2[index];
	}
	
	public LGobject getRandomRoom3 ()
	{
		int index = Random.Range(0,room3.Count);
		return room3[index];
	}
	
	public LGobject getRandomRoom4 ()
	{
		int index = Random.Range(0,room4.Count);
		return room4[index];
	}
	
	public LGobject getRandomRoom5 ()
	{
		int index = Random.Range(0,room5.Count);
		return room5[index];
	}
	
	public LGobject getRandomRoom6 ()
	{
		int index = Random.Range(0,room6.Count);
		return room6[index];
	}
	
	public LGobject getRandomRoom7 ()
	{
		int index = Random.Range(0,room7.Count);
		return room7[index];
	}
	
	public LGobject getRandomRoom8 ()
	{
		int index = Random.Range(0,room8.Count);
		return room8[index];
	}
	
	public LGobject getRandomRoom9 ()
	{
		int index = Random.Range(0,room9.Count);
		return room9[index];
	}
	
	public LGobject getRandomRoom10 ()
	{
		int index = Random.Range(0,room10.Count);
		return room10[index];
	}
	
	public LGobject getRandomRoom11 ()
	{
		int index = Random.Range(0,room11.Count);
		return room11[index];
	}
}
