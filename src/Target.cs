/*
 * Draws a one-pixel outline around a w by h area as four lines in the given color, sizes itself
 * w+2 by h+2 and attaches itself to parent.
 */
using UnityEngine;


public class Target : CRobject
{
	public Target (CRobject parent,float w, float h, Color color)
	{
		width  = w + 2f;
		height = h + 2f;
		
		var rem = new FDrawingSprite("10x10");
		rem.SetLineThickness(1f);
		rem.SetLineColor(color);
		// Each line sits half a pixel outside the area, and the ends reach 1 past it so the
		// corners close; with w 10 and h 6, the top line runs from x -6 to 6 at y 3.5.
		rem.MoveTo(-(w/2) - 1,  (h/2) + .5f);
		rem.LineTo( (w/2) + 1,  (h/2) + .5f);
		AddChild(rem);
		
		var rem2 = new FDrawingSprite("10x10");
		rem2.SetLineThickness(1f);
		rem2.SetLineColor(color);
		rem2.MoveTo(-(w/2) - 1,  -(h/2) - .5f);
		rem2.LineTo( (w/2) + 1,  -(h/2) - .5f);
		AddChild(rem2);
		
		var rem3 = new FDrawingSprite("10x10");
		rem3.SetLineThickness(1f);
		rem3.SetLineColor(color);
		rem3.MoveTo(  (w/2) + .5f,  (h/2) + 1);
		rem3.LineTo(  (w/2) + .5f,  -(h/2) - 1);
		AddChild(rem3);
		
		var rem4 = new FDrawingSprite("10x10");
		rem4.SetLineThickness(1f);
		rem4.SetLineColor(color);
		rem4.MoveTo( -(w/2) - .5f,  (h/2) + 1);
		rem4.LineTo( -(w/2) - .5f,  -(h/2) - 1);
		AddChild(rem4);
		
		parent.AddChild(this);
		
	}
}
