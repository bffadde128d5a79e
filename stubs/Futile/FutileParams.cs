// Replacement for the Futile 2D scene-graph library (a small working stand-in written from the game's calls):
// the start-up parameters, a list of resolution levels (screen width -> display scale) and the stage origin.
using System.Collections.Generic;
using UnityEngine;

public class FResolutionLevel
{
	public float maxLength;
	public float displayScale;
	public float resourceScale;
	public string resourceSuffix;
}

public class FutileParams
{
	public bool supportsLandscapeLeft;
	public bool supportsLandscapeRight;
	public bool supportsPortrait;
	public bool supportsPortraitUpsideDown;

	// Where the stage's (0,0) sits, as a fraction of the screen size from the bottom-left.
	public Vector2 origin = new Vector2(0.5f, 0.5f);
	public bool shouldLerpToNearestResolutionLevel;

	private readonly List<FResolutionLevel> _levels = new List<FResolutionLevel>();

	public FutileParams(bool supportsLandscapeLeft, bool supportsLandscapeRight, bool supportsPortrait, bool supportsPortraitUpsideDown)
	{
		this.supportsLandscapeLeft = supportsLandscapeLeft;
		this.supportsLandscapeRight = supportsLandscapeRight;
		this.supportsPortrait = supportsPortrait;
		this.supportsPortraitUpsideDown = supportsPortraitUpsideDown;
	}

	/// <summary>Levels are kept sorted by width.</summary>
	public FResolutionLevel AddResolutionLevel(float maxLength, float displayScale, float resourceScale, string resourceSuffix)
	{
		FResolutionLevel level = new FResolutionLevel();
		level.maxLength = maxLength;
		level.displayScale = displayScale;
		level.resourceScale = resourceScale;
		level.resourceSuffix = resourceSuffix;
		int index = 0;
		while (index < _levels.Count && _levels[index].maxLength <= maxLength) index++;
		_levels.Insert(index, level);
		return level;
	}

	/// <summary>
	/// The smallest level whose width is at or above the screen width, else the widest level. With
	/// shouldLerpToNearestResolutionLevel (the game's setting) widths between two levels take the next level
	/// up whole, which gives the scales Options sets by hand: 1.5 at 800, 2 up to 1600, 3 at 1680 and 1920,
	/// 4 at 2560.
	/// </summary>
	internal FResolutionLevel GetLevelForWidth(float width)
	{
		for (int i = 0; i < _levels.Count; i++)
		{
			if (width <= _levels[i].maxLength) return _levels[i];
		}
		return _levels.Count > 0 ? _levels[_levels.Count - 1] : null;
	}
}
