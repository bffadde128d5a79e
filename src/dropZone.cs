/*
 * A clickable landing point on a planet map with a text label. Hover and click states switch it
 * between a dim and a highlighted image and between grey and yellow colours.
 */
using UnityEngine;


public class dropZone : CRobject
{
	public string levelToGenerate;
	public string name;
	private FLabel label;
	private FAtlasElement hightlight;
	private FAtlasElement dim;
	public dropZone()
	{
		// Both images are looked up once, so state changes only swap elements.
		hightlight = Futile.atlasManager.GetElementWithName("dropzoneh");
		dim = Futile.atlasManager.GetElementWithName("dropzone");
	}

	public void clicked()
	{
		setColor(HexToColor(DByellow()));
		// The image switches only when a label exists; the colour changes either way.
		if(label != null)
		{
			label.color = HexToColor (DByellow ());
			this.setElement(hightlight);
		}
	}

	public void setLabel(string str)
	{
		label = new FLabel("emulogic", str);
		label.scale = 0.5f;
		// Sits above the sprite by half its height plus half the text height, less 4.
		label.y += (height / 2.0f) + (label.textRect.height / 2.0f) - 4.0f;
		FLabel s = new FLabel("emulogic", str);
		FLabel a = new FLabel("emulogic", str);
		FLabel r = new FLabel("emulogic", str);
		FLabel e = new FLabel("emulogic", str);
		s.scale = 0.5f;
		a.scale = 0.5f;
		r.scale = 0.5f;
		e.scale = 0.5f;
		s.color = Color.black;
		a.color = Color.black;
		r.color = Color.black;
		e.color = Color.black;
		s.y = label.y;
		a.y = label.y;
		r.y = label.y;
		e.y = label.y;
		// Four black copies, offset one unit up, down, right and left and added before the main
		// label, form an outline around it.
		s.y = s.y + 1;
		a.y = a.y - 1;
		r.x = r.x + 1;
		e.x = e.x - 1;
		AddChild(s);
		AddChild(a);
		AddChild(r);
		AddChild(e);
		AddChild(label);
		label.color = HexToColor(DBdarkgrey());
	}

	public void update()
	{

	}

	public void Hover()
	{
		// The colour check makes the sound play once per hover rather than every frame; setLabel
		// must have run first.
		if(currentColor() != HexToColor (DByellow()))
		{
			CRSoundManager.playSoundEffect("hoveroption");
			setColor(HexToColor (DByellow()));
			label.color = HexToColor (DByellow());
			setElement(hightlight);
		}
	}

	public void Unhover()
	{
		if(currentColor() != Color.white)
		{
			setColor(Color.white);
			label.color = HexToColor(DBdarkgrey());
			setElement(dim);
		}
	}

	public void unclick()
	{
		setColor(Color.white);
		if(label != null)
		{
			label.color = HexToColor(DBdarkgrey());
			this.setElement(dim);
		}
	}
}
