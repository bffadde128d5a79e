// Stand-in for Unity's UnityEngine.Texture, Texture2D, FilterMode and TextureWrapMode. Nothing is
// drawn, so a texture is its size and sampling settings, with no pixels.
namespace UnityEngine
{
	/// <summary>How a texture is sampled (only the mode the game sets).</summary>
	public enum FilterMode
	{
		Point
	}

	/// <summary>How a texture repeats past its edges (only the mode the game sets).</summary>
	public enum TextureWrapMode
	{
		Repeat
	}

	/// <summary>
	/// Base of textures: size in pixels and sampling settings.
	/// </summary>
	public class Texture : Object
	{
		public int width { get; protected set; }

		public int height { get; protected set; }

		public FilterMode filterMode { get; set; }

		public TextureWrapMode wrapMode { get; set; }
	}

	/// <summary>
	/// A 2D texture of a given size (its pixels are not kept).
	/// </summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
