/*
 * Four Level subclasses for the planet Sakari. Two colony levels and the plains set mapName,
 * planet and music up front, share six atlas sources built around the colony tileset, and build
 * their areas without grid coordinates, adding a back2 node and a crossed pair of cloudpara layers
 * to some of them. Sakari itself uses the human tileset, attaches an item objective, hides every
 * area after the first, and gives every area the same drop list once all fourteen are built.
 */
using UnityEngine;

/// <summary>
/// Five-area colony level; stages 1, 2 and 5 get the back2 node and cloud pair, stages 3 and 4 get
/// no layers.
/// </summary>
public class sakaricolonya : Level
{
	
	public sakaricolonya ()
	{
		// mapName, planet and musicString are set first, before any area exists.
		mapName = "sakari_colony_a";
		planet = "Sakari";
		musicString = "planet1_loop";
		setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		setAtlasesToUse("Atlases/","tileset_colony");
		setAtlasesToUse("Atlases/","images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/","images_stationsitems");
				
		// No Xorder or Yorder is set on these areas, so each keeps whatever value Area gives those
		// fields by default.
		Area stage1 = new Area();

		stage1.getDataForLater("Levels/","sakari_colonya_1.tmx","sky2",true,true);
		addAnArea(stage1);
		
		// back2 uses a different argument pattern from the cloud layers: true, false, false with 0
		// and 1f, where the clouds pass false, true, true with .2f and .9f.
		ParallaxNode b2 = new ParallaxNode("back2",true,false,false,0,1f,false,0);
		stage1.parallaxLayers.addNodeToManager(b2);		
		
		// Cloud pair differing only in the last argument, 0 and 960, with followIndex crossed as 1
		// and 0; the back2 node sits in the same manager ahead of them.
		ParallaxNode pn2 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,0);
		stage1.parallaxLayers.addNodeToManager(pn2);
		ParallaxNode pn1 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,960);
		stage1.parallaxLayers.addNodeToManager(pn1);
		pn2.followIndex = 1;
		pn1.followIndex = 0;
		
		
		Area stage2 = new Area();

		stage2.getDataForLater("Levels/","sakari_colonya_2.tmx","sky2",true,true);
		addAnArea(stage2);
	
		
		// Stage2 repeats stage1's three layers with new ParallaxNode instances rather than reusing
		// stage1's nodes.
		ParallaxNode b2stage2 = new ParallaxNode("back2",true,false,false,0,1f,false,0);
		
		stage2.parallaxLayers.addNodeToManager(b2stage2);	
		
		ParallaxNode pn2stage2 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,0);
		stage2.parallaxLayers.addNodeToManager(pn2stage2);
		ParallaxNode pn1stage2 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,960);
		stage2.parallaxLayers.addNodeToManager(pn1stage2);
		pn2stage2.followIndex = 1;
		pn1stage2.followIndex = 0;
		
		// Stages 3 and 4 are queued the same way as the others but receive no parallax layers.
		Area stage3 = new Area();

		stage3.getDataForLater("Levels/","sakari_colonya_3.tmx","sky2",true,true);
		addAnArea(stage3);
		
		Area stage4 = new Area();

		stage4.getDataForLater("Levels/","sakari_colonya_4.tmx","sky2",true,true);
		addAnArea(stage4);
		
		Area stage5 = new Area();

		stage5.getDataForLater("Levels/","sakari_colonya_5.tmx","sky2",true,true);
		addAnArea(stage5);
		
		// Stage5 receives the same back2 node and cloud pair as stages 1 and 2.
		ParallaxNode b2stage5 = new ParallaxNode("back2",true,false,false,0,1f,false,0);
		stage5.parallaxLayers.addNodeToManager(b2stage5);	
		
		ParallaxNode pn2stage5 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,0);
		stage5.parallaxLayers.addNodeToManager(pn2stage5);
		ParallaxNode pn1stage5 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,960);
		stage5.parallaxLayers.addNodeToManager(pn1stage5);
		pn2stage5.followIndex = 1;
		pn1stage5.followIndex = 0;
		
	}
}

/// <summary>
/// Seven-area colony level with the same header values and atlases as sakaricolonya; stages 1, 2, 3
/// and 6 get back2 and the cloud pair, stages 4, 5 and 7 none.
/// </summary>
public class sakaricolonyb : Level
{
	
	public sakaricolonyb ()
	{
		mapName = "sakari_colony_b";
		planet = "Sakari";
		musicString = "planet1_loop";
		setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		setAtlasesToUse("Atlases/","tileset_colony");
		setAtlasesToUse("Atlases/","images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/","images_stationsitems");
		
		Area stage1 = new Area();

		// Each area reads its own sakari_colonyb tmx file, numbered 1 to 7 in the order the areas
		// are added.
		stage1.getDataForLater("Levels/","sakari_colonyb_1.tmx","sky2",true,true);
		addAnArea(stage1);
		
		ParallaxNode b2 = new ParallaxNode("back2",true,false,false,0,1f,false,0);
		stage1.parallaxLayers.addNodeToManager(b2);		
		
		ParallaxNode pn2 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,0);
		stage1.parallaxLayers.addNodeToManager(pn2);
		ParallaxNode pn1 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,960);
		stage1.parallaxLayers.addNodeToManager(pn1);
		pn2.followIndex = 1;
		pn1.followIndex = 0;
		
		
		Area stage2 = new Area();

		stage2.getDataForLater("Levels/","sakari_colonyb_2.tmx","sky2",true,true);
		addAnArea(stage2);
		
		ParallaxNode b2stage2 = new ParallaxNode("back2",true,false,false,0,1f,false,0);
		stage2.parallaxLayers.addNodeToManager(b2stage2);
		
		ParallaxNode pn2stage2 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,0);
		stage2.parallaxLayers.addNodeToManager(pn2stage2);
		ParallaxNode pn1stage2 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,960);
		stage2.parallaxLayers.addNodeToManager(pn1stage2);
		pn2stage2.followIndex = 1;
		pn1stage2.followIndex = 0;
		
		Area stage3 = new Area();

		stage3.getDataForLater("Levels/","sakari_colonyb_3.tmx","sky2",true,true);
		addAnArea(stage3);
		
		// Stage3 gets the full three-node set, the same as stages 1 and 2.
		ParallaxNode b2stage3 = new ParallaxNode("back2",true,false,false,0,1f,false,0);
		stage3.parallaxLayers.addNodeToManager(b2stage3);		
		
		ParallaxNode pn2stage3 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,0);
		stage3.parallaxLayers.addNodeToManager(pn2stage3);
		ParallaxNode pn1stage3 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,960);
		stage3.parallaxLayers.addNodeToManager(pn1stage3);
		pn2stage3.followIndex = 1;
		pn1stage3.followIndex = 0;
		
		Area stage4 = new Area();

		// Stages 4 and 5 are added with no parallax layers.
		stage4.getDataForLater("Levels/","sakari_colonyb_4.tmx","sky2",true,true);
		addAnArea(stage4);

		Area stage5 = new Area();

		stage5.getDataForLater("Levels/","sakari_colonyb_5.tmx","sky2",true,true);
		addAnArea(stage5);
		
		Area stage6 = new Area();

		stage6.getDataForLater("Levels/","sakari_colonyb_6.tmx","sky2",true,true);
		addAnArea(stage6);
		
		// Stage6 repeats the three-node set from stages 1 to 3.
		ParallaxNode b2stage6 = new ParallaxNode("back2",true,false,false,0,1f,false,0);
		stage6.parallaxLayers.addNodeToManager(b2stage6);	
		
		ParallaxNode pn2stage6 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,0);
		stage6.parallaxLayers.addNodeToManager(pn2stage6);
		ParallaxNode pn1stage6 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,960);
		stage6.parallaxLayers.addNodeToManager(pn1stage6);
		pn2stage6.followIndex = 1;
		pn1stage6.followIndex = 0;
		
		// This room is set up and passed to addAnArea like the others.
		Area stage7 = new Area();

		stage7.getDataForLater("Levels/","sakari_colonyb_7.tmx","sky2",true,true);
		addAnArea(stage7);
		
	}	
 }

/// <summary>
/// Single-area level sharing the colony tileset, atlases and Sakari music with the colony levels.
/// </summary>
public class sakariplains : Level
{
	public sakariplains ()
	{
		mapName = "sakari_plains";
		planet = "Sakari";
		musicString = "planet1_loop";
		setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		setAtlasesToUse("Atlases/","tileset_colony");
		setAtlasesToUse("Atlases/","images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/","images_stationsitems");
		
		Area stage1 = new Area();

		stage1.getDataForLater("Levels/","sakari_plains_1.tmx","sky2",true,true);
		// Here back2 is added to the manager before addAnArea and the cloud pair after it, whereas
		// the colony levels add back2 after addAnArea.
		ParallaxNode b2 = new ParallaxNode("back2",true,false,false,0,1f,false,0);
		stage1.parallaxLayers.addNodeToManager(b2);	
		addAnArea(stage1);
		
		ParallaxNode pn2 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,0);
		stage1.parallaxLayers.addNodeToManager(pn2);
		ParallaxNode pn1 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,960);
		stage1.parallaxLayers.addNodeToManager(pn1);
		pn2.followIndex = 1;
		pn1.followIndex = 0;
	}	
}

/// <summary>
/// Main Sakari level with fourteen areas, sakari_1 to sakari_14; unlike the three levels above it
/// loads tileset_human and never sets planet.
/// </summary>
public class Sakari : Level 
{

	public Sakari ()
	{
		musicString = "planet1_loop";
		setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		setAtlasesToUse("Atlases/","tileset_human");
		setAtlasesToUse("Atlases/","images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/","images_stationsitems");
		// Item objective identical to Primus's, same name interstellariav1 and text, filled in
		// before hasObjective is set.
		objective = new levelObjective();
		objective.getItem = true;
		objective.objectiveName = "interstellariav1";
		objective.objectiveText = "Find an upgrade to your starmap";
		hasObjective = true;
		
		Area stage1 = new Area();

		stage1.getDataForLater("Levels/","sakari_1.tmx","sky2",true,true);
		addAnArea(stage1);
		
		ParallaxNode pn2 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,0);
		stage1.parallaxLayers.addNodeToManager(pn2);
		ParallaxNode pn1 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,960);
		stage1.parallaxLayers.addNodeToManager(pn1);
		pn2.followIndex = 1;
		pn1.followIndex = 0;
		
		
		// From stage2 on, each area has isVisible set false before addAnArea; stage1 keeps the
		// default.
		Area stage2 = new Area();
		stage2.getDataForLater("Levels/","sakari_2.tmx","sky2",true,false);
		stage2.isVisible = false;
		addAnArea(stage2);
		
		Area stage3 = new Area();
		stage3.getDataForLater("Levels/","sakari_3.tmx",string.Empty,true,false);
		stage3.isVisible = false;
		addAnArea(stage3);
		
		Area stage4 = new Area();
		// Stage4 and stage14 are the only Sakari areas passing false for both trailing flags.
		stage4.getDataForLater("Levels/","sakari_4.tmx",string.Empty,false,false);
		stage4.isVisible = false;
		addAnArea(stage4);
		
		Area stage5 = new Area();
		stage5.getDataForLater("Levels/","sakari_5.tmx",string.Empty,true,false);
		stage5.isVisible = false;
		addAnArea(stage5);
		
		Area stage6 = new Area();
		stage6.getDataForLater("Levels/","sakari_6.tmx","sky2",true,true);
		stage6.isVisible = false;
		addAnArea(stage6);
		
		// Like stage1, stage6 and later stage11 get the crossed cloud pair without any back2 node.
		ParallaxNode pn_stage6 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,0);
		stage6.parallaxLayers.addNodeToManager(pn_stage6);
		ParallaxNode pn1_stage6 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,960);
		stage6.parallaxLayers.addNodeToManager(pn1_stage6);
		pn_stage6.followIndex = 1;
		pn1_stage6.followIndex = 0;
		
		Area stage7 = new Area();
		// Stage7 passes string.Empty as the third argument yet true for both flags, the only area
		// in this level with that mix.
		stage7.getDataForLater("Levels/","sakari_7.tmx",string.Empty,true,true);
		stage7.isVisible = false;
		addAnArea(stage7);
		
		Area stage8 = new Area();
		stage8.getDataForLater("Levels/","sakari_8.tmx","sky2",true,false);
		stage8.isVisible = false;
		addAnArea(stage8);
		
		Area stage9 = new Area();
		stage9.getDataForLater("Levels/","sakari_9.tmx","sky2",true,false);
		stage9.isVisible = false;
		addAnArea(stage9);
		
		Area stage10 = new Area();
		stage10.getDataForLater("Levels/","sakari_10.tmx","sky2",true,false);
		stage10.isVisible = false;
		addAnArea(stage10);
		
		Area stage11 = new Area();
		stage11.getDataForLater("Levels/","sakari_11.tmx","sky2",true,true);
		stage11.isVisible = false;
		addAnArea(stage11);
	
		ParallaxNode pn_stage11 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,0);
		stage11.parallaxLayers.addNodeToManager(pn_stage11);
		ParallaxNode pn1_stage11 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,960);
		stage11.parallaxLayers.addNodeToManager(pn1_stage11);
		pn_stage11.followIndex = 1;
		pn1_stage11.followIndex = 0;
		
		Area stage12 = new Area();
		stage12.getDataForLater("Levels/","sakari_12.tmx",string.Empty,true,false);
		stage12.isVisible = false;
		addAnArea(stage12);
		
		Area stage13 = new Area();
		stage13.getDataForLater("Levels/","sakari_13.tmx",string.Empty,true,false);
		stage13.isVisible = false;
		addAnArea(stage13);
		
		Area stage14 = new Area();
		stage14.getDataForLater("Levels/","sakari_14.tmx",string.Empty,false,false);
		stage14.isVisible = false;
		addAnArea(stage14);
		
		// mapName is assigned only after all fourteen areas are built, at the end of the
		// constructor.
		mapName = "sakari";
		
		// Runs after every area is added and mapName is set; each area in maps gets six ammo, six
		// healthpack and one each of the six standard armor and spacesuit pieces, the same 18
		// names Primus uses.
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
			
			a.dropList.Add("drop_standardarmor_head");
			a.dropList.Add("drop_standardarmor_chest");
			a.dropList.Add("drop_standardarmor_legs");
			a.dropList.Add("drop_spacesuit_head");
			a.dropList.Add("drop_spacesuit_chest");
			a.dropList.Add("drop_spacesuit_legs");
		}
		
	}
	
	
}
