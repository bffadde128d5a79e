// Replacement for the Futile 2D scene-graph library (a small working stand-in written from the game's calls):
// Futile's Rect helper.
using UnityEngine;

public static class RXRectExtensions
{
	/// <summary>True when the rects overlap by more than touching edges.</summary>
	public static bool CheckIntersect(this Rect rect, Rect otherRect)
	{
		return rect.xMax > otherRect.xMin && rect.xMin < otherRect.xMax
			&& rect.yMax > otherRect.yMin && rect.yMin < otherRect.yMax;
	}
}
