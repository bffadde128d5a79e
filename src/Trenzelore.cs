/*
 * Builds a fixed starting system with one drop zone that loads the tutorial level. It then
 * overrides the position to (-20, 20), replacing the y of 5 passed to setup, points
 * highlightSprite at a new sm_unknown sprite and gives the system a blue background star.
 */
using System.Collections.Generic;

public class Trenzelore : CRStarSystem
{
	public Trenzelore()
	{
		hoverInfo = "Trenzalore";
		dropZone r = new dropZone();
		r.setSprite("dropzone");
		r.name = "Crash Landing";
		r.setLabel("Crash Landing");
		r.levelToGenerate = "tutorialLevel";
		r.x = 0;
		r.y = 0;
		List<dropZone> dd = new List<dropZone>();
		dd.Add(r);
		manuallySetupSystem("0x0","Trenzalore","blue","planet_barren_trenzalore",-20.0f,5.0f,
			             "Trenzalore - This system is unpopulated and generally not included in most starmaps",1,dd,string.Empty,string.Empty);
		dropPoints = dd;
		setSprite("stars_blue");
		x = -20;
		y = 20;
		highlightSprite = new FSprite("sm_unknown");
		AddChild(highlightSprite);
		highlightSprite.isVisible = false;
		AddChild (highlightSprite);
		bgstar = new BGStar();
		bgstar.setSprite("stars_bigblue");
	}
}
