/*
 * Exteris level setup: registers six atlas and background sources, then builds two areas side by
 * side on row 0, at Xorder 0 and 1, each queued with its exteris tmx file and extalien.
 */
using UnityEngine;

public class Exteris : Level 
{

	public Exteris ()
	{
		setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		setAtlasesToUse("Atlases/","tileset_exteris");
		setAtlasesToUse("Atlases/","images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/","images_stationsitems");

		Area stage1 = new Area();

		stage1.Xorder = 0; stage1.Yorder = 0;

		stage1.getDataForLater("Levels/","exteris_1.tmx","extalien",true,true);
		addAnArea(stage1);
		
		Area stage2 = new Area();
		stage2.Xorder = 1; stage2.Yorder = 0;
		stage2.getDataForLater("Levels/","exteris_2.tmx","extalien",true,true);
		addAnArea(stage2);
		
		
		mapName = "exteris";

	}
		
}
