using UnityEngine;

/// <summary>
/// Rubber-band box for selecting crew: it spans from startPoint, where the drag began, to the
/// latest point given to update, both in the space of the container it is added to. It becomes
/// active once the drag is a few points wide or tall, so holding the button still selects nothing.
/// cleared is left for the crew manager, which sets it once the old selection has been dropped.
/// </summary>
public class DragSelectBox : FContainer
{
	public Vector2 startPoint;
	public bool active;
	public bool cleared;

	private Vector2 endPoint;
	private FDrawingSprite outline;

	/// <summary>
	/// Points the pointer must move before the box counts as a drag.
	/// </summary>
	private float minimumDrag = 2f;

	public DragSelectBox(Vector2 start) : base()
	{
		startPoint = start;
		endPoint = start;
	}

	/// <summary>
	/// Stretches the box to v and redraws it.
	/// </summary>
	public void update(Vector2 v)
	{
		endPoint = v;
		if (!active && (Mathf.Abs(endPoint.x - startPoint.x) >= minimumDrag || Mathf.Abs(endPoint.y - startPoint.y) >= minimumDrag))
		{
			active = true;
		}
		if (outline != null)
		{
			outline.RemoveFromContainer();
		}
		outline = new FDrawingSprite("16x16white");
		outline.SetLineThickness(1);
		outline.SetLineColor(HexToColor(DBlime()));
		outline.MoveTo(startPoint.x, startPoint.y);
		outline.LineTo(endPoint.x, startPoint.y);
		outline.LineTo(endPoint.x, endPoint.y);
		outline.LineTo(startPoint.x, endPoint.y);
		outline.Loop();
		AddChild(outline);
	}

	/// <summary>
	/// The box in its container's space, whichever way it was dragged.
	/// </summary>
	public Rect boundingBox()
	{
		float left = Mathf.Min(startPoint.x, endPoint.x);
		float bottom = Mathf.Min(startPoint.y, endPoint.y);
		return new Rect(left, bottom, Mathf.Abs(endPoint.x - startPoint.x), Mathf.Abs(endPoint.y - startPoint.y));
	}

	/// <summary>
	/// Takes the box off screen at the end of the drag.
	/// </summary>
	public void clear()
	{
		RemoveAllChildren();
		outline = null;
		active = false;
		RemoveFromContainer();
	}
}
