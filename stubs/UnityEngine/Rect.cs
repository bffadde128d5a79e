// Stand-in for Unity's UnityEngine.Rect: an axis-aligned rectangle given by its corner (x, y) and
// its size. (Futile's RXRectExtensions adds CheckIntersect.)
using System.Globalization;

namespace UnityEngine
{
	/// <summary>
	/// A rectangle from (x, y) spanning width and height.
	/// </summary>
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float xMin { get { return x; } }
		public float xMax { get { return x + width; } }
		public float yMin { get { return y; } }
		public float yMax { get { return y + height; } }

		public Vector2 center
		{
			get { return new Vector2(x + width / 2f, y + height / 2f); }
		}

		/// <summary>
		/// True when the point lies inside; the low edges count as inside, the high edges do not.
		/// </summary>
		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
		}
	}
}
