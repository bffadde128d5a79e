// Replacement for the Futile 2D scene-graph library (a small working stand-in written from the game's calls):
// a node showing one atlas element. Its size is the element's size times its scale; colour and shader are
// kept; the element is centred on the sprite's position. Nothing is drawn.
using System;
using UnityEngine;

public class FSprite : FNode
{
	protected FAtlasElement _element;
	protected Color _color = Color.white;
	protected float _anchorX = 0.5f;
	protected float _anchorY = 0.5f;
	protected FShader _shader = FShader.Basic;
	protected FFacetType _facetType = FFacetType.Quad;

	/// <summary>For subclasses that call Init themselves.</summary>
	protected FSprite() : base()
	{
	}

	public FSprite(string elementName) : base()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName(elementName), 1);
	}

	public FSprite(FAtlasElement element) : base()
	{
		Init(FFacetType.Quad, element, 1);
	}

	public virtual void Init(FFacetType facetType, FAtlasElement element, int numberOfFacetsNeeded)
	{
		_facetType = facetType;
		_element = element;
	}

	public FAtlasElement element
	{
		get { return _element; }
		set { _element = value; }
	}

	/// <summary>Futile rebuilds the sprite's mesh here; nothing is drawn, so there is nothing to rebuild.</summary>
	public virtual void Redraw(bool shouldForceDirty, bool shouldUpdateDepth)
	{
	}

	public Color color { get { return _color; } set { _color = value; } }

	public FShader shader { get { return _shader; } set { _shader = value; } }

	/// <summary>The element's rect in this sprite's space (unscaled), placed by the anchor.</summary>
	internal Rect textureRect
	{
		get
		{
			float w = _element != null ? _element.sourceSize.x : 0f;
			float h = _element != null ? _element.sourceSize.y : 0f;
			return new Rect(-_anchorX * w, -_anchorY * h, w, h);
		}
	}

	/// <summary>Element width times scaleX; setting it changes scaleX.</summary>
	public virtual float width
	{
		get { return _scaleX * textureRect.width; }
		set { _scaleX = value / textureRect.width; }
	}

	public virtual float height
	{
		get { return _scaleY * textureRect.height; }
		set { _scaleY = value / textureRect.height; }
	}
}

/// <summary>A sprite that shows part of its element: the wipe amounts (0..1) are kept.</summary>
public class FWipeSprite : FSprite
{
	private float _wipeTopAmount = 1f;
	private float _wipeBottomAmount = 1f;
	private float _wipeLeftAmount = 1f;
	private float _wipeRightAmount = 1f;

	public FWipeSprite(string elementName) : base(elementName)
	{
	}

	public float wipeTopAmount { get { return _wipeTopAmount; } set { _wipeTopAmount = Math.Max(0f, Math.Min(1f, value)); } }
	public float wipeBottomAmount { get { return _wipeBottomAmount; } set { _wipeBottomAmount = Math.Max(0f, Math.Min(1f, value)); } }
	public float wipeLeftAmount { get { return _wipeLeftAmount; } set { _wipeLeftAmount = Math.Max(0f, Math.Min(1f, value)); } }
	public float wipeRightAmount { get { return _wipeRightAmount; } set { _wipeRightAmount = Math.Max(0f, Math.Min(1f, value)); } }
}

/// <summary>How a sprite's quads are made; only quads are used.</summary>
public class FFacetType
{
	public static readonly FFacetType Quad = new FFacetType("Quad");

	public string name;

	private FFacetType(string name)
	{
		this.name = name;
	}
}

/// <summary>The blend a sprite is drawn with; only kept, as nothing is drawn.</summary>
public class FShader
{
	public static readonly FShader Basic = new FShader("Basic");
	public static readonly FShader Additive = new FShader("Additive");
	public static readonly FShader SolidColored = new FShader("SolidColored");

	public string name;

	private FShader(string name)
	{
		this.name = name;
	}
}
