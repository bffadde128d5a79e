/// <summary>
/// The backdrop behind a level. The image names are sprite names: levels pass them on as strings,
/// as their background sprite or to a ParallaxNode.
/// </summary>
public class BackgroundCamera
{
	public enum BGImageTypes
	{
		title_stars1,
		title_stars2,
		title_stars3
	}
}
