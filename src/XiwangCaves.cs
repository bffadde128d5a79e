/*
 * Xiwang caves level setup: sets mapName, planet and music, registers six atlas sources with the
 * human tileset, and builds nine areas with no grid coordinates, each queued from its xiwang_caves
 * tmx file. Stage1 gets a fogpara pair and a back1 node; stages 5 and 8 get back1 only. Every area
 * keeps default visibility and passes true for both flags.
 */
using UnityEngine;

public class XiwangCaves : Level
{
		
	public  XiwangCaves ()
	{
		// The level is registered under mapName xiwang_hills even though its tmx files are named
		// xiwang_caves.
		mapName = "xiwang_hills";
		planet = "Xiwang";
		musicString = "human_ambient";
		setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		setAtlasesToUse("Atlases/","tileset_human");
		setAtlasesToUse("Atlases/","images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/","images_stationsitems");
		
		Area stage1 = new Area();

		stage1.getDataForLater("Levels/","xiwang_caves_1.tmx","sky1",true,true);
		ParallaxNode pn2 = new ParallaxNode("fogpara",false,true,true,.2f,.9f,false,0);
		stage1.parallaxLayers.addNodeToManager(pn2);
		ParallaxNode pn1 = new ParallaxNode("fogpara",false,true,true,.2f,.9f,false,960);
		stage1.parallaxLayers.addNodeToManager(pn1);
		pn2.followIndex = 1;
		pn1.followIndex = 0;
		addAnArea(stage1);
			
		// On stage1 the back1 node enters the manager after both fog layers and after addAnArea,
		// so it comes last in that manager's order.
		ParallaxNode b2stage1 = new ParallaxNode("back1",true,false,false,0,1f,false,0);
		stage1.parallaxLayers.addNodeToManager(b2stage1);
		
		Area stage2 = new Area();

		// Stages 2 to 9 pass string.Empty as the third argument; only stage1 names one, sky1.
		stage2.getDataForLater("Levels/","xiwang_caves_2.tmx",string.Empty,true,true);

		addAnArea(stage2);
				
		Area stage3 = new Area();

		stage3.getDataForLater("Levels/","xiwang_caves_3.tmx",string.Empty,true,true);
		addAnArea(stage3);
		
		Area stage4 = new Area();

		stage4.getDataForLater("Levels/","xiwang_caves_4.tmx",string.Empty,true,true);
		addAnArea(stage4);
		
		Area stage5 = new Area();

		stage5.getDataForLater("Levels/","xiwang_caves_5.tmx",string.Empty,true,true);
		addAnArea(stage5);
		
		// Stage5 and stage8 each get one back1 node and no fog pair.
		ParallaxNode b2stage5 = new ParallaxNode("back1",true,false,false,0,1f,false,0);
		stage5.parallaxLayers.addNodeToManager(b2stage5);
		
		Area stage6 = new Area();

		stage6.getDataForLater("Levels/","xiwang_caves_6.tmx",string.Empty,true,true);
		addAnArea(stage6);
		
		Area stage7 = new Area();

		stage7.getDataForLater("Levels/","xiwang_caves_7.tmx",string.Empty,true,true);
		addAnArea(stage7);
		
		Area stage8 = new Area();

		stage8.getDataForLater("Levels/","xiwang_caves_8.tmx",string.Empty,true,true);
		addAnArea(stage8);
		
		ParallaxNode b2stage8 = new ParallaxNode("back1",true,false,false,0,1f,false,0);
		stage8.parallaxLayers.addNodeToManager(b2stage8);
		
		Area stage9 = new Area();

		stage9.getDataForLater("Levels/","xiwang_caves_9.tmx",string.Empty,true,true);
		addAnArea(stage9);
	
	
	}
}
