// Replacement for the Futile 2D scene-graph library (a small working stand-in written from the game's calls):
// a sprite that draws lines. Nothing is drawn: it only keeps the lines it is given and their style.
using System.Collections.Generic;
using UnityEngine;

public enum FTDrawingCapStyle
{
	NONE,
	ROUND,
	SQUARE,
	TRIANGLE,
	ARROW
}

public enum FTDrawingJointStyle
{
	BEVEL,
	ROUND,
	MITER
}

public class FDrawingSprite : FSprite
{
	/// <summary>One line: its points in this sprite's space, and the style it was started with.</summary>
	public class DrawingLine
	{
		public List<Vector2> points = new List<Vector2>();
		public Color color;
		public float thickness;
		public FTDrawingCapStyle capStyle;
		public FTDrawingJointStyle jointStyle;
		public bool closed;
	}

	public List<DrawingLine> lines = new List<DrawingLine>();
	private DrawingLine _current;
	private Color _lineColor = Color.white;
	private float _lineThickness = 1f;
	private FTDrawingCapStyle _capStyle = FTDrawingCapStyle.NONE;
	private FTDrawingJointStyle _jointStyle = FTDrawingJointStyle.BEVEL;

	public FDrawingSprite() : base("Futile_White")
	{
	}

	public FDrawingSprite(string elementName) : base(elementName)
	{
	}

	public void SetLineColor(Color color)
	{
		_lineColor = color;
	}

	public void SetLineThickness(float thickness)
	{
		_lineThickness = thickness;
	}

	public void SetLineCapStyle(FTDrawingCapStyle capStyle)
	{
		_capStyle = capStyle;
	}

	public void SetLineJointStyle(FTDrawingJointStyle jointStyle)
	{
		_jointStyle = jointStyle;
	}

	/// <summary>Starts a new line at the point.</summary>
	public void MoveTo(float x, float y)
	{
		_current = new DrawingLine();
		_current.color = _lineColor;
		_current.thickness = _lineThickness;
		_current.capStyle = _capStyle;
		_current.jointStyle = _jointStyle;
		_current.points.Add(new Vector2(x, y));
		lines.Add(_current);
	}

	/// <summary>Continues the current line (or starts one at the point when there is none).</summary>
	public void LineTo(float x, float y)
	{
		if (_current == null)
		{
			MoveTo(x, y);
			return;
		}
		_current.points.Add(new Vector2(x, y));
	}

	/// <summary>Closes the current line back to its first point.</summary>
	public void Loop()
	{
		if (_current != null) _current.closed = true;
	}

	/// <summary>Futile turns the lines into its mesh here; nothing is drawn, so the lines stay as they are.</summary>
	public void Flush()
	{
	}

	public void Clear()
	{
		lines.Clear();
		_current = null;
	}

	/// <summary>Drops the border lines; none are kept apart from the lines, so nothing changes.</summary>
	public void ClearBorders()
	{
	}
}
