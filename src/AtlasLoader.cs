/*
 * Loads texture atlases one at a time from PNG files under the game's Resources data folder and
 * registers them with Futile's atlas manager. Callers queue a name and path with LoadAnAtlas, and
 * the per-frame Update starts a coroutine on Futile's instance for one queued entry whenever no
 * load is running. Before the first file is read, the coroutine also settles a shared version
 * string once: it skips this in the editor, sets "null" when offline, and downloads it over a
 * local-area connection. The static methods act on the most recently constructed instance, and
 * LoadedAllAtlases reports when the queue has drained.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
public class AtlasLoader : FNode
{
	private static AtlasLoader instance;
	public bool working = false;
	public static bool loadedVersion = false;
	public Dictionary<string,string> atlasesToLoad;
	private List<string> loadedAtlases;
	/// <summary>
	/// Empties the previous instance's collections before the static reference is replaced, so
	/// stale queued or loaded names are not carried over.
	/// </summary>
	public AtlasLoader()
	{
		if(instance != null)
		{
			instance.atlasesToLoad.Clear();
			instance.loadedAtlases.Clear();
		}
		instance = this;
		loadedAtlases = new List<string>();
		atlasesToLoad = new Dictionary<string, string>();
		LoadedAllAtlases = true;
	}
	
	public static bool LoadedAllAtlases = true;
	
	/// <summary>
	/// Only the editor, no-network and local-area cases set loadedVersion, so on a carrier data
	/// connection the version step is tried again on every load.
	/// </summary>
	IEnumerator LoadAtlases (string path, string atlas)
	{
		working = true;
		if(!loadedVersion && Application.isEditor)
		{
			loadedVersion = true;
		}
		if(!loadedVersion && Application .internetReachability == NetworkReachability.NotReachable)
		{
			loadedVersion = true;
			StatsAndModiferManager.version = "null";
		}
		if(!loadedVersion && Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			WWW www1 = new WWW ("http://game-updates.example/version.txt");
			loadedVersion = true;
			yield return www1;
			if (www1.bytesDownloaded > 0) 
			{
				string version = www1.text;
				if(version != null && version != string.Empty)
				{
					StatsAndModiferManager.version = version;
				}
			}
		}
		
		working = true;
		
		string start = "file://";
		
		string url = start + Application.dataPath +"/Resources/" + path + atlas + ".png";
		WWW www = new WWW (url);
		yield return www;
		var netTexture = www.texture;
		netTexture.filterMode = FilterMode.Point;
		netTexture.wrapMode = TextureWrapMode.Repeat;
		if(netTexture == null)
		{
			throw new FutileException("ugh ");
		}
		
		// The name moves from the queue to the loaded list, and clearing working lets the next
		// update start the following entry.
		Futile.atlasManager.LoadAtlasFromTexture(atlas,path+atlas,netTexture);
		atlasesToLoad.Remove(atlas);
		loadedAtlases.Add(atlas);
		working = false;
	}
	
	/// <summary>
	/// Returns the index in loadedAtlases, or 9999 when absent; a tracked name whose atlas the
	/// manager no longer has is dropped, so it can be queued again.
	/// </summary>
	public static int HasAtlas(string atlas)
	{
		for(int i = 0; i < instance.loadedAtlases.Count; i++)
		{
			if(atlas == instance.loadedAtlases[i])
			{
				if(Futile.atlasManager.GetAtlasWithName(atlas) == null)
				{
					instance.loadedAtlases.RemoveAt(i);
					return 9999;
				}
				return i;
			}
		}
		return 9999;
	}
	
	/// <summary>
	/// Only tracked atlases are unloaded, and the index from HasAtlas is used to remove the
	/// tracking entry.
	/// </summary>
	public static void RemoveAnAtlas(string atlas)
	{
		int a = HasAtlas(atlas);
		if(a != 9999)
		{
			Futile.atlasManager.ActuallyUnloadAtlasOrImage(atlas);
			instance.loadedAtlases.RemoveAt(a);
			return;
		}
	}
	
	public static void LoadAnAtlas(string path, string atlas)
	{
		// A name already queued and not yet loaded is not queued again.
		if(HasAtlas(atlas) == 9999 && !instance.atlasesToLoad.ContainsKey(atlas))
		{
			instance.atlasesToLoad.Add(atlas,path);
			LoadedAllAtlases = false;
		}
	}
	
	public static void Update()
	{
		instance.update();
	}
	/// <summary>
	/// At most one coroutine starts per call, taken from the first enumerated entry, and working
	/// stays true until that load finishes, so loads run one after another.
	/// </summary>
	public void update()
	{
		if(atlasesToLoad.Count > 0 && !working)
		{
			LoadedAllAtlases = false;
			bool started = false;
			foreach(KeyValuePair<string,string> a in atlasesToLoad)
			{
				Futile.instance.StartCoroutine(LoadAtlases(a.Value,a.Key));
				started = true;
				return;
			}
			if(!started)
			{
				atlasesToLoad.Clear();
				LoadedAllAtlases = true;
			}
		}else if(!LoadedAllAtlases && atlasesToLoad.Count <= 0)
		{
			LoadedAllAtlases = true;
		}
	}
}
