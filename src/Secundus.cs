/*
 * Secundus level setup: registers six atlas and background sources, then builds thirteen areas on
 * an Xorder/Yorder grid, each queued with a secondus tmx file. Only stage1 stays at default
 * visibility and gets layers, a crossed pair of fogpara nodes. After mapName is set, every area in
 * maps receives ammo, healthpack and wild armor drops.
 */
using UnityEngine;

public class Secundus : Level 
{

	public Secundus ()
	{
		setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		setAtlasesToUse("Atlases/","tileset_human");
		setAtlasesToUse("Atlases/","images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/","images_stationsitems");
		Area stage1 = new Area();

		// Grid layout: stage1 at (0,0), stages 2 to 5 stacked in column 1 on rows 0 to 3, stage6
		// at (1,-1), stages 7 and 8 on row -2, and the rest in columns 4 and 5.
		stage1.Xorder = 0; stage1.Yorder = 0;

		// The fog layers are set up and added before addAnArea, the reverse of Primus's order;
		// they differ only in the final argument, 0 and 960, with followIndex crossed as 1 and 0.
		stage1.getDataForLater("Levels/","secondus_1.tmx","sky1",true,true);
		ParallaxNode pn2 = new ParallaxNode("fogpara",false,true,true,.2f,.9f,false,0);
		stage1.parallaxLayers.addNodeToManager(pn2);
		ParallaxNode pn1 = new ParallaxNode("fogpara",false,true,true,.2f,.9f,false,960);
		stage1.parallaxLayers.addNodeToManager(pn1);
		pn2.followIndex = 1;
		pn1.followIndex = 0;
		addAnArea(stage1);
		
		Area stage2 = new Area();
		stage2.Xorder = 1; stage2.Yorder = 0;
		stage2.getDataForLater("Levels/","secondus_2.tmx","cave1",true,false);
		stage2.isVisible = false;
		addAnArea(stage2);
		
		Area stage3 = new Area();
		stage3.Xorder = 1; stage3.Yorder = 1;
		stage3.getDataForLater("Levels/","secondus_3.tmx",string.Empty,true,false);
		stage3.isVisible = false;
		addAnArea(stage3);
		
		Area stage4 = new Area();
		stage4.Xorder = 1; stage4.Yorder = 2;
		stage4.getDataForLater("Levels/","secondus_4.tmx",string.Empty,true,false);
		stage4.isVisible = false;
		addAnArea(stage4);
		
		Area stage5 = new Area();
		stage5.Xorder = 1; stage5.Yorder = 3;
		stage5.getDataForLater("Levels/","secondus_5.tmx",string.Empty,true,false);
		stage5.isVisible = false;
		addAnArea(stage5);
		
		Area stage6 = new Area();
		// Yorder can be negative: stage6 at -1 and stages 7 and 8 at -2 lie on the opposite side
		// of row 0 from stages 3 to 5.
		stage6.Xorder = 1; stage6.Yorder = -1;
		stage6.getDataForLater("Levels/","secondus_6.tmx",string.Empty,true,false);
		stage6.isVisible = false;
		addAnArea(stage6);
		
		Area stage7 = new Area();
		stage7.Xorder = 2; stage7.Yorder = -2;
		stage7.getDataForLater("Levels/","secondus_7.tmx",string.Empty,true,false);
		stage7.isVisible = false;
		addAnArea(stage7);
		
		Area stage8 = new Area();
		stage8.Xorder = 3; stage8.Yorder = -2;
		// Stage8 is the only Secundus area passing false for both trailing flags.
		stage8.getDataForLater("Levels/","secondus_8.tmx",string.Empty,false,false);
		stage8.isVisible = false;
		addAnArea(stage8);
		
		Area stage9 = new Area();
		stage9.Xorder = 4; stage9.Yorder = 1;
		stage9.getDataForLater("Levels/","secondus_9.tmx","cave1",true,false);
		stage9.isVisible = false;
		addAnArea(stage9);
		
		Area stage10 = new Area();
		stage10.Xorder = 4; stage10.Yorder = 0;
		stage10.getDataForLater("Levels/","secondus_10.tmx",string.Empty,true,false);
		stage10.isVisible = false;
		addAnArea(stage10);
		
		Area stage11 = new Area();
		stage11.Xorder = 4; stage11.Yorder = 1;
		stage11.getDataForLater("Levels/","secondus_11.tmx","cave1",true,true);
		stage11.isVisible = false;
		addAnArea(stage11);
		
		Area stage12 = new Area();
		stage12.Xorder = 4; stage12.Yorder = 2;
		// Stages 11 and 12 are the only areas after stage1 passing true for both flags.
		stage12.getDataForLater("Levels/","secondus12.tmx","sky1",true,true);
		stage12.isVisible = false;
		addAnArea(stage12);
		
		Area stage13 = new Area();
		stage13.Xorder = 5; stage13.Yorder = 2;
		stage13.getDataForLater("Levels/","secondus_13.tmx",string.Empty,true,false);
		stage13.isVisible = false;
		addAnArea(stage13);
		
		mapName = "secundus";
		
		// Each area gets 15 names: six ammo and six healthpack in the same pattern as Primus, then
		// one head, chest and legs piece of wild armor in place of the standard armor and
		// spacesuit sets.
		foreach (Area a in maps)
		{
			a.dropList.Add("ammo");
			a.dropList.Add("ammo");
			a.dropList.Add("ammo");
			a.dropList.Add("healthpack");
			a.dropList.Add("healthpack");
			a.dropList.Add("healthpack");
			a.dropList.Add("ammo");
			a.dropList.Add("ammo");
			a.dropList.Add("ammo");
			a.dropList.Add("healthpack");
			a.dropList.Add("healthpack");
			a.dropList.Add("healthpack");
			a.dropList.Add("drop_wildarmor_head");
			a.dropList.Add("drop_wildarmor_chest");
			a.dropList.Add("drop_wildarmor_legs");
		}
	}
		
}
