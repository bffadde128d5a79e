using UnityEngine;

/// <summary>
/// A container built around one base sprite. The base sprite gives the object its size, colour,
/// shader and bounding box; other sprites and objects are added as children. setSprite makes the
/// base sprite the first time and swaps its element after that.
/// </summary>
public class CRobject : FContainer
{
	/// <summary>
	/// Name of the element the base sprite shows; empty until setSprite is called.
	/// </summary>
	public string spriteString = string.Empty;

	/// <summary>
	/// Copies of the base sprite that outline it; CRInfoObject.setupOutline fills this.
	/// </summary>
	public FSprite[] outlineSprites;

	/// <summary>
	/// How far manuallyMoveBaseSpriteInContainer has shifted the base sprite, so outlines can
	/// follow it.
	/// </summary>
	public float movedX;

	public float movedY;

	/// <summary>
	/// Offset from the position to the visual centre, used by GetAdjustedPosition and
	/// ADJboundingBox.
	/// </summary>
	public float adjX;

	public float adjY;

	/// <summary>
	/// The map object this was built from, when it came from a map file.
	/// </summary>
	public TMXobject tmxobject;

	/// <summary>
	/// Size of the object; setSprite sets it from the base sprite, and callers may change it to
	/// give a smaller hit box or a box with no sprite.
	/// </summary>
	public float width;

	public float height;

	private FSprite baseSprite;

	private Color color = Color.white;

	public CRobject()
	{
	}

	/// <summary>
	/// Makes the base sprite, or shows the named element on it, and takes its size. A base sprite
	/// that was taken out of this container (by RemoveAllChildren) is made again and added back.
	/// </summary>
	public void setSprite(string str)
	{
		spriteString = str;
		if (baseSprite == null || baseSprite.container != this)
		{
			baseSprite = new FSprite(str);
			baseSprite.color = color;
			AddChild(baseSprite);
		}
		else
		{
			baseSprite.element = Futile.atlasManager.GetElementWithName(str);
		}
		width = Mathf.Abs(baseSprite.width);
		height = Mathf.Abs(baseSprite.height);
	}

	/// <summary>
	/// Shows an element on the base sprite (an animation frame); the sprite string follows the
	/// element's name and the size stays as setSprite left it.
	/// </summary>
	public void setElement(FAtlasElement element)
	{
		if (baseSprite == null)
		{
			setSprite(element.name);
			return;
		}
		baseSprite.element = element;
		spriteString = element.name;
	}

	public FAtlasElement getElement()
	{
		if (baseSprite == null)
		{
			return null;
		}
		return baseSprite.element;
	}

	public string getSpriteString()
	{
		return spriteString;
	}

	public void Redraw(bool shouldForceDirty, bool shouldUpdateDepth)
	{
		if (baseSprite != null)
		{
			baseSprite.Redraw(shouldForceDirty, shouldUpdateDepth);
		}
	}

	/// <summary>
	/// Tints the base sprite; the colour is kept for a base sprite made later.
	/// </summary>
	public void setColor(Color c)
	{
		color = c;
		if (baseSprite != null)
		{
			baseSprite.color = c;
		}
	}

	public Color currentColor()
	{
		return color;
	}

	public void setShader(FShader shader)
	{
		if (baseSprite != null)
		{
			baseSprite.shader = shader;
		}
	}

	public FShader GetShader()
	{
		if (baseSprite == null)
		{
			return null;
		}
		return baseSprite.shader;
	}

	public void setBaseAlpha(float a)
	{
		if (baseSprite != null)
		{
			baseSprite.alpha = a;
		}
	}

	public float getBaseAlpha()
	{
		if (baseSprite == null)
		{
			return 0f;
		}
		return baseSprite.alpha;
	}

	public void setBaseRotation(float r)
	{
		if (baseSprite != null)
		{
			baseSprite.rotation = r;
		}
	}

	public void setScaleX(float s)
	{
		if (baseSprite != null)
		{
			baseSprite.scaleX = s;
		}
	}

	/// <summary>
	/// Shows or hides only the base sprite; children keep their own visibility. Objects drawn from
	/// parts keep a hidden base sprite for their size.
	/// </summary>
	public void setIsVisible(bool visible)
	{
		if (baseSprite != null)
		{
			baseSprite.isVisible = visible;
		}
	}

	/// <summary>
	/// Shifts the base sprite inside this container by x and y, adding to any earlier shift.
	/// </summary>
	public void manuallyMoveBaseSpriteInContainer(float x, float y)
	{
		if (baseSprite != null)
		{
			baseSprite.x += x;
			baseSprite.y += y;
		}
		movedX += x;
		movedY += y;
	}

	/// <summary>
	/// Puts the base sprite at x, y inside this container.
	/// </summary>
	public void setAbsoluteBaseSpritePositionIncontainter(float x, float y)
	{
		if (baseSprite != null)
		{
			baseSprite.x = x;
			baseSprite.y = y;
		}
		movedX = x;
		movedY = y;
	}

	public Vector2 position()
	{
		return new Vector2(x, y);
	}

	/// <summary>
	/// Where the base sprite's centre stands from the position: adjX and adjY.
	/// </summary>
	public Vector2 GetAdjustedPosition()
	{
		return new Vector2(adjX, adjY);
	}

	/// <summary>
	/// The base sprite's box in the container's space, centred on the position.
	/// </summary>
	public Rect boundingBox()
	{
		return new Rect(x - width / 2f, y - height / 2f, width, height);
	}

	/// <summary>
	/// The box the base sprite covers once moved by adjX and adjY: for a ship, its interior map,
	/// which begins at the position.
	/// </summary>
	public Rect ADJboundingBox()
	{
		return new Rect(x + adjX - width / 2f, y + adjY - height / 2f, width, height);
	}

	/// <summary>
	/// True when the segment from a to b touches the bounding box: an end inside it, or a crossing
	/// of one of its four edges.
	/// </summary>
	public bool gotLineIntersection(Vector2 a, Vector2 b)
	{
		Rect r = boundingBox();
		if (r.Contains(a) || r.Contains(b))
		{
			return true;
		}
		Vector2 bottomLeft = new Vector2(r.xMin, r.yMin);
		Vector2 bottomRight = new Vector2(r.xMax, r.yMin);
		Vector2 topLeft = new Vector2(r.xMin, r.yMax);
		Vector2 topRight = new Vector2(r.xMax, r.yMax);
		return segmentsCross(a, b, bottomLeft, bottomRight) || segmentsCross(a, b, bottomRight, topRight) || segmentsCross(a, b, topRight, topLeft) || segmentsCross(a, b, topLeft, bottomLeft);
	}

	private bool segmentsCross(Vector2 p1, Vector2 p2, Vector2 q1, Vector2 q2)
	{
		float d1 = cross(q2 - q1, p1 - q1);
		float d2 = cross(q2 - q1, p2 - q1);
		float d3 = cross(p2 - p1, q1 - p1);
		float d4 = cross(p2 - p1, q2 - p1);
		if (((d1 > 0f && d2 < 0f) || (d1 < 0f && d2 > 0f)) && ((d3 > 0f && d4 < 0f) || (d3 < 0f && d4 > 0f)))
		{
			return true;
		}
		return (d1 == 0f && onSegment(q1, q2, p1)) || (d2 == 0f && onSegment(q1, q2, p2)) || (d3 == 0f && onSegment(p1, p2, q1)) || (d4 == 0f && onSegment(p1, p2, q2));
	}

	private float cross(Vector2 a, Vector2 b)
	{
		return a.x * b.y - a.y * b.x;
	}

	private bool onSegment(Vector2 a, Vector2 b, Vector2 p)
	{
		return p.x >= Mathf.Min(a.x, b.x) && p.x <= Mathf.Max(a.x, b.x) && p.y >= Mathf.Min(a.y, b.y) && p.y <= Mathf.Max(a.y, b.y);
	}
}
