/*
 * Keeps the player's settings in static fields and moves them to and from a text file of
 * space-separated key=value tokens with one-letter keys. The constructor reads the whole file into
 * currentSettings, loadPlayerPrefs parses that text into the fields, and saveUserPrefs writes the
 * fields back. Callers must construct an instance before loading; otherwise parsing sees the empty
 * default text and the resolution falls back to 1024x768. The class also derives Futile scale
 * bands and a scaled-down resolution from the stored or actual screen width.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// This class is currently responsible for saving and loading all player settings, such as volume, resolution, and a few others.
/// It may be modified or changed relatively quickly in development.
/// </summary>
public class SettingsManager : FNode
{

	
	/// <summary>
	/// Stays (0,0) until parsePlayerPrefs or setCurrentResolution runs.
	/// </summary>
	private static Vector2 currentResolution;
	/// <summary>
	/// Both volumes are written to the file as the value times 20, truncated to an integer.
	/// </summary>
	private static float  musicVolume;
	private static float soundFXVolume;
	public static bool isFullScreen;
	public static bool canSkipTutorial;
	public static bool mouseAcceleration;
	public static bool invertedMouse;
	public static bool edgeScrolling = true;
	public static bool fastscrollSpeed = true;
	public static int modspeed = 60;


	public SettingsManager()
	{
		// File.ReadAllText throws if the file is missing; the path is relative to the working
		// directory.
		currentSettings = File.ReadAllText("Assets/Resources/PlayerPrefs/settings.txt");
	}
	static string currentSettings = string.Empty;

	public static void loadPlayerPrefs()
	{
		parsePlayerPrefs();
	}

	public static Vector2 getCurrentResolution()
	{
		return currentResolution;
	}

	public static float getMusicVolume()
	{
		return musicVolume;
	}

	public static float getSoundFXVolume()
	{
		return soundFXVolume;
	}

	public static void setMusicVolume(float f)
	{
		musicVolume = f;
	}

	public static void setSoundEffectVolume(float f)
	{
		soundFXVolume = f;
	}

	public static float GetScreenScaleByCurrentScreenRes()
	{
		// Screen width bands map to the same scales as the Futile levels: up to 800 gives 1.5, up
		// to 1600 gives 2, up to 1920 gives 3, and above 1920 gives 4.
		if(Screen.width > 800 && Screen.width <= 1600) return 2.00f;
		if (Screen.width > 1600 && Screen.width <= 1920) return 3.00f;
		if (Screen.width > 1920) return 4.00f;
		if(Screen.width<=800) return 1.5f;
		return(2.00f);
	}

	/// <summary>
	/// Divides the stored resolution by a band multiplier and floors the result. 1366x768 uses 2
	/// and gives 683x384, 1920x1080 uses 3 and gives 640x360, 2560x1440 uses 4 and gives 640x360,
	/// and 800x600 uses 1.5 and gives 533x400.
	/// </summary>
	public static Vector2 getFutileResByScreenRes()
	{
		Vector2 resultScreenRes = currentResolution;
		float muliplier = 2.0f;
		if (currentResolution.x >= 1600)
		{
			muliplier = 3.0f;
			// A width of exactly 1600 stays in the 2 band, matching
			// GetScreenScaleByCurrentScreenRes.
			if (currentResolution.x == 1600) muliplier = 2f;
		}
		if (currentResolution.x > 1920)
			muliplier = 4.0f;
		if (currentResolution.x <= 800)
			muliplier = 1.5f;
		resultScreenRes.x = Mathf.Floor(resultScreenRes.x/muliplier);
		resultScreenRes.y = Mathf.Floor(resultScreenRes.y/muliplier);

		return resultScreenRes;
	}


	public static void setCurrentResolution(float width, float height)
	{
		currentResolution = new Vector2( width, height );
	}

	public static void saveUserPrefs()
	{
		//"f" refers to full/ windowed.
		int fullOrWindowed = 0;
		if (isFullScreen)
		{
			fullOrWindowed = 1;
		}

		string widthInfo = "w=" + (int)currentResolution.x+" ";
		string heightInfo = "h=" + (int)currentResolution.y + " ";
		// A volume of 0.5 is written as s=10, while 0.33 becomes 6.6, is truncated to 6 and
		// reloads as 0.3.
		string effVol    = "s=" +(int)(soundFXVolume*20) + " ";
		string musicVol  = "m=" +(int)(musicVolume*20) + " ";
		string fullScreen = "f=" + fullOrWindowed + " ";
		string accel = "l=";
		string invert = "i=";
		string edge = "e=";
		string speed = "p="; 
		if (mouseAcceleration==true)
		{
			accel = accel + "1" + " ";
		}
		else
		{
			accel = accel + "0" + " ";
		}
		if (invertedMouse == true)
		{
			invert = invert + "1" + " ";
		}
		else
		{
			invert = invert + "0" + " ";
		}
		if (edgeScrolling == true)
		{
			edge = edge + "1" + " ";
					}
		else
		{
			edge = edge + "0" + " ";
		}
		if (fastscrollSpeed == true)
		{
			speed = speed + "1" + " ";
		}
		else
		{
			speed = speed + "0" + " ";
		}
		//consolidate all of these for `ease`:
		string consolidated =  widthInfo + heightInfo + effVol + musicVol + fullScreen + accel + invert + edge + speed;
		if (canSkipTutorial)
		{
			// The t token is written only when true. Its leading space creates a double space, and
			// the empty token that yields is skipped by the length check in parsePlayerPrefs.
			consolidated = consolidated +" t=1 ";
		}
		File.WriteAllText("Assets/Resources/PlayerPrefs/settings.txt", consolidated);
	}

	private static void parsePlayerPrefs()
	{
		Vector2 tempSetting = new Vector2(0,0);
		if (currentSettings != null)
		{
			string[] splitter = currentSettings.Split(' ');
			// Fullscreen resets to windowed before the loop, so a file without f means windowed;
			// the l, i, e, p and t flags keep their earlier values when their token is missing.
			isFullScreen = false;
			foreach (string profs in splitter)
			{
				// Drops empty tokens from repeated spaces and anything too short to hold a value.
				if (profs.Length >= 3)
				{

					// Tokens are picked by their first letter and their value is read from the
					// third character on, so each key must be one letter followed by one separator
					// character.
					if (profs[0] == 'w')
					{
						string buildString = string.Empty;
						for (int i = 2; i < profs.Length; i++)
						{
							buildString = buildString + profs[i];
						}
						// float.Parse throws on a non-numeric value, which aborts the rest of the
						// load.
						tempSetting.x = float.Parse(buildString);
					}
					else if (profs[0] == 'h')
					{
						string buildString = string.Empty;
						for (int i = 2; i < profs.Length; i++)
						{
							buildString = buildString + profs[i];
						}
						tempSetting.y = float.Parse(buildString);
					}
					else if (profs[0] == 's')
					{
						string buildString = string.Empty;
						for (int i = 2; i < profs.Length; i++)
						{
							buildString = buildString + profs[i];
						}
						soundFXVolume = float.Parse(buildString);
						// Undoes the times-20 storage, so s=10 gives 0.5.
						soundFXVolume = soundFXVolume*0.05f;
					}
					else if (profs[0] == 'm')
					{

						string buildString = string.Empty;
						for (int i = 2; i < profs.Length; i++)
						{
							buildString = buildString + profs[i];
						}
						musicVolume = float.Parse(buildString);
						musicVolume = musicVolume * 0.05f;
					}
					else if (profs[0] == 'f')
					{
						string[] stringSplitter = profs.Split('=');
						int fullAmount = int.Parse(stringSplitter[1]);
						if (fullAmount > 0)
						{
							isFullScreen = true;
						}
					}
					else if (profs[0] == 't')
					{
						// This only ever turns skipping on; a t token with any other value leaves
						// the current value.
						if(profs[2]=='1')
						canSkipTutorial = true;
					}
					else if (profs[0]=='l')
					{
						if(profs[2]=='1')
						mouseAcceleration = true;
						else
						{
							mouseAcceleration = false;
						}
					}
					else if (profs[0] == 'i')
					{
						if (profs[2] == '1')
						invertedMouse = true;
						else
						{
							invertedMouse = false;
						}
					}
					else if (profs[0] == 'e')
					{
						if (profs[2] == '1')
						edgeScrolling = true;
						else
						{
							edgeScrolling = false;
						}
					}
					else if (profs[0] == 'p')
					{
						if (profs[2] == '1')
						fastscrollSpeed = true;
						else
						{
							fastscrollSpeed = false;
						}
					}
				}

			}

			// With no width the resolution becomes 1024x768; a width without a height takes its
			// height from setScreenHeight, so w=1680 alone gives 1680x1050.
			if (tempSetting.x == 0)
			{
				tempSetting.x = 1024;
				tempSetting.y = 768;
			}
			else if (tempSetting.y == 0)
			{
				tempSetting.y = setScreenHeight(tempSetting.x);
			}
		}

		currentResolution = tempSetting;

	}

	/// <summary>
	/// Known widths map to fixed heights, and any other width gets 600.
	/// </summary>
	static float setScreenHeight(float x)
	{
		float theY = 600;
		if (x == 1366)
		{
			theY = 768;
		}
		else if (x == 1024)
		{
			theY = 768;
		}
		else if (x == 1280)
		{
			theY = 800;
		}
		else if (x == 1440)
		{
			theY = 900;
		}
		else if (x == 1680)
		{
			theY = 1050;
		}
		else if (x == 1920)
		{
			theY = 1080;
		}
		else if (x == 800)
		{
			theY = 600;
		}
		else if (x == 2560)
		{
			theY = 1440;
		}
		return theY;


	}
}
