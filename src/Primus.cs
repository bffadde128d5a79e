/*
 * Primus level setup: registers six atlas and background sources, attaches an item objective, and
 * builds six areas on an Xorder/Yorder grid, each queued with a primus tmx file. Only the first
 * area keeps isVisible at its default; the rest are set false. Stages 1, 4 and 5 get cloud
 * parallax layers. After mapName is set, every area in maps receives the same drop list.
 */
using UnityEngine;

public class Primus : Level 
{

	public Primus ()
	{
		setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		setAtlasesToUse("Atlases/","tileset_human");
		setAtlasesToUse("Atlases/","images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/","images_stationsitems");
		// The objective is filled in before hasObjective is set, giving an item goal named
		// interstellariav1 with its player-facing text.
		objective = new levelObjective();
		objective.getItem = true;
		objective.objectiveName = "interstellariav1";
		objective.objectiveText = "Find an upgrade to your starmap";
		hasObjective = true;
		
		Area stage1 = new Area();

		stage1.Xorder = 0; stage1.Yorder = 0;

		stage1.getDataForLater("Levels/","primus_1.tmx","sky2",true,true);
		addAnArea(stage1);
		
		ParallaxNode b2 = new ParallaxNode("back2",true,false,false,0,1f,false,0);
		b2.x = 0;
		
		// Two cloudpara layers identical except for the final argument, 0 and 960; their
		// followIndex values are crossed, 1 for the first and 0 for the second.
		ParallaxNode pn2 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,0);
		stage1.parallaxLayers.addNodeToManager(pn2);
		ParallaxNode pn1 = new ParallaxNode("cloudpara",false,true,true,.2f,.9f,false,960);
		stage1.parallaxLayers.addNodeToManager(pn1);
		pn2.followIndex = 1;
		pn1.followIndex = 0;
		
		
		Area stage2 = new Area();
		// The grid steps diagonally, stage2 at (1,1) and stage3 at (2,2), then stages 4 and 5 run
		// along row 2 at columns 3 and 4.
		stage2.Xorder = 1; stage2.Yorder = 1;
		stage2.getDataForLater("Levels/","primus_2.tmx",string.Empty,true,false);
		stage2.isVisible = false;
		addAnArea(stage2);
		
		Area stage3 = new Area();
		stage3.Xorder = 2; stage3.Yorder = 2;
		stage3.getDataForLater("Levels/","primus_3.tmx",string.Empty,true,false);
		stage3.isVisible = false;
		addAnArea(stage3);
		
		Area stage4 = new Area();
		stage4.Xorder = 3; stage4.Yorder = 2;
		stage4.getDataForLater("Levels/","primus_4.tmx","sky2",true,true);
		stage4.isVisible = false;
		addAnArea(stage4);
		
		// Same crossed layer pair as stage1, but with .5f instead of .2f in the fifth argument.
		ParallaxNode pn_stage4 = new ParallaxNode("cloudpara",false,true,true,.5f,.9f,false,0);
		stage4.parallaxLayers.addNodeToManager(pn_stage4);
		ParallaxNode pn1_stage4 = new ParallaxNode("cloudpara",false,true,true,.5f,.9f,false,960);
		stage4.parallaxLayers.addNodeToManager(pn1_stage4);
		pn_stage4.followIndex = 1;
		pn1_stage4.followIndex = 0;
		
		Area stage5 = new Area();
		stage5.Xorder = 4; stage5.Yorder = 2;
		stage5.getDataForLater("Levels/","primus_5.tmx","sky2",true,true);
		stage5.isVisible = false;
		addAnArea(stage5);

		ParallaxNode pn_stage5 = new ParallaxNode("cloudpara",false,true,true,.5f,.9f,false,0);
		stage5.parallaxLayers.addNodeToManager(pn_stage5);
		ParallaxNode pn1_stage5 = new ParallaxNode("cloudpara",false,true,true,.5f,.9f,false,960);
		stage5.parallaxLayers.addNodeToManager(pn1_stage5);
		
		Area stage6 = new Area();

		stage6.Xorder = 4; stage6.Yorder = 2;
		stage6.getDataForLater("Levels/","primus_6.tmx",string.Empty,false,false);
		stage6.isVisible = false;
		addAnArea(stage6);
		
		mapName = "primus";
		
		// Each area gets 18 names: six ammo and six healthpack from the repeated lines, then one
		// head, chest and legs piece each of standard armor and spacesuit.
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
