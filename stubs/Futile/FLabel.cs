// Replacement for the Futile 2D scene-graph library (a small working stand-in written from the game's calls):
// a text label. Its text is measured from its font (the placeholder font: every character one advance wide,
// every line one line high); textRect is in the label's own space, unscaled, placed by the anchor, which the
// alignment sets (Left: the text starts at x, Right: it ends at x, Center: it is centred on x). Nothing is drawn.
using System.Text.RegularExpressions;
using UnityEngine;

public enum FLabelAlignment
{
	Center,
	Left,
	Right
}

public class FLabel : FNode
{
	protected FFont _font;
	protected string _text;
	protected Color _color = Color.white;
	protected FLabelAlignment _alignment = FLabelAlignment.Center;
	protected float _anchorX = 0.5f;
	protected float _anchorY = 0.5f;

	public FLabel(string fontName, string text) : base()
	{
		_font = Futile.atlasManager.GetFontWithName(fontName);
		_text = text ?? string.Empty;
	}

	public virtual string text
	{
		get { return _text; }
		set { _text = value ?? string.Empty; }
	}

	public Color color { get { return _color; } set { _color = value; } }

	public FLabelAlignment alignment
	{
		get { return _alignment; }
		set
		{
			_alignment = value;
			if (value == FLabelAlignment.Left) _anchorX = 0f;
			else if (value == FLabelAlignment.Right) _anchorX = 1f;
			else _anchorX = 0.5f;
		}
	}

	/// <summary>The text's bounds in this label's space: longest line times the advance, lines times the line height.</summary>
	public Rect textRect
	{
		get
		{
			if (_text.Length == 0) return new Rect(0f, 0f, 0f, 0f);
			string[] lines = _text.Split('\n');
			int longest = 0;
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].Length > longest) longest = lines[i].Length;
			}
			float w = longest * _font.advance;
			float h = lines.Length * _font.lineHeight;
			return new Rect(-_anchorX * w, -_anchorY * h, w, h);
		}
	}
}

/// <summary>
/// A label whose richText may hold colour tags: "[#rrggbb]" starts a colour and "[-]" ends it. The tags
/// are kept in richText and left out of text (and so out of the measured size).
/// </summary>
public class FLabelColorized : FLabel
{
	private static readonly Regex ColorTag = new Regex(@"\[#?[0-9a-fA-F]{6}([0-9a-fA-F]{2})?\]|\[-\]");

	private string _richText = string.Empty;

	public FLabelColorized(string fontName, string text) : base(fontName, string.Empty)
	{
		richText = text;
	}

	public string richText
	{
		get { return _richText; }
		set
		{
			_richText = value ?? string.Empty;
			_text = ColorTag.Replace(_richText, string.Empty);
		}
	}

	public override string text
	{
		get { return _text; }
		set { richText = value; }
	}
}
