// Replacement for the Futile 2D scene-graph library (a small working stand-in written from the game's calls):
// the screen in points. Sizes are read live from Unity's Screen and Futile.displayScale, so a resolution or
// display-scale change shows at once.
using UnityEngine;

public class FScreen
{
	public float originX;
	public float originY;

	public FScreen(Vector2 origin)
	{
		originX = origin.x;
		originY = origin.y;
	}

	public float width { get { return Screen.width / Futile.displayScale; } }
	public float height { get { return Screen.height / Futile.displayScale; } }
	public float halfWidth { get { return width / 2f; } }
	public float halfHeight { get { return height / 2f; } }

	/// <summary>Asks for the sizes to be worked out again; they are always current here, so nothing is left to do.</summary>
	public void SwitchOrientation(ScreenOrientation orientation)
	{
	}
}
