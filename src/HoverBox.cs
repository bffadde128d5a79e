/*
 * Draws a box centred on its origin: a black bar h tall and w wide, framed by four one-pixel lines
 * in the DBblue color. The public width and height give the outer size, including that frame.
 */
using UnityEngine;

public class HoverBox : FContainer {
	public float width;
	public float height;
	public HoverBox(float w, float h){
		// One pixel of frame is added on each side, so w of 100 gives a width of 102.
		width = w+2;
		height = h+2;
		FDrawingSprite flower3 = new FDrawingSprite("10x10");
		flower3.SetLineThickness(h);
		flower3.SetLineColor(HexToColor(DBblack()));
        flower3.MoveTo(-w/2,0);
        flower3.LineTo(w/2,0);
		AddChild(flower3);
		FDrawingSprite flower2 = new FDrawingSprite("10x10");
		flower2.SetLineThickness(1);
		flower2.SetLineColor(HexToColor(DBblue()));
        // The half-pixel offset puts this one-pixel line just outside the edge of the bar.
        flower2.MoveTo(-w/2-1,h/2+.5f);
        flower2.LineTo(w/2+1,h/2+.5f);
		AddChild(flower2);

		FDrawingSprite flower = new FDrawingSprite("10x10");
		flower.SetLineThickness(1);
		flower.SetLineColor(HexToColor(DBblue()));
        flower.MoveTo(-w/2-1,-h/2-.5f);
        flower.LineTo(w/2+1,-h/2-.5f);
		AddChild(flower);

		FDrawingSprite flower4 = new FDrawingSprite("10x10");
		flower4.SetLineThickness(1);
		flower4.SetLineColor(HexToColor(DBblue()));
        flower4.MoveTo(w/2+.5f,h/2+1);
        flower4.LineTo(w/2+.5f,-h/2-1);
		AddChild(flower4);

		FDrawingSprite flower5 = new FDrawingSprite("10x10");
		flower5.SetLineThickness(1);
		flower5.SetLineColor(HexToColor(DBblue()));
        flower5.MoveTo(-w/2-.5f,h/2+1);
        flower5.LineTo(-w/2-.5f,-h/2-1);
		AddChild(flower5);

	}
}
