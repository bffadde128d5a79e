/// <summary>
/// The hills level of planet Xiwang queues the same six atlases as the other levels here and
/// registers five rooms from xiwang_hills_1 to xiwang_hills_5, at indices 0 to 4. Rooms 1, 2, 4 and
/// 5 get a fog pair and a single back1 layer. Room 3 gets no parallax nodes. Every room then
/// receives the same 29 drop entries.
/// </summary>
public class XiwangHills : Level
{
	public XiwangHills ()
	{
		mapName="xiwang_hills";
		planet = "Xiwang";
		musicString = "human_ambient";
		setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		setAtlasesToUse("Atlases/","tileset_human");
		setAtlasesToUse("Atlases/","images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/","images_stationsitems");
		Area area=new Area();
		area.getDataForLater("Levels/","xiwang_hills_1.tmx","sky1",true,true);
		ParallaxNode fogplayerNode=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,0f);
		// Fog nodes are added to the room's parallax manager one by one, and then the pair gets
		// followIndex 1 and 0.
		area.parallaxLayers.addNodeToManager(fogplayerNode);
		ParallaxNode fogplayerNode2=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,960f);
		area.parallaxLayers.addNodeToManager(fogplayerNode2);
		fogplayerNode.followIndex=1;
		fogplayerNode2.followIndex=0;
		// Unlike the fog pair, the back1 layer is added on its own and gets no followIndex.
		ParallaxNode backPlayerNode1=new ParallaxNode("back1",true,false,false,0f,1f,false,0f);
		area.parallaxLayers.addNodeToManager(backPlayerNode1);
		addAnArea(area);

		
		Area area2=new Area();
		area2.getDataForLater("Levels/","xiwang_hills_2.tmx","sky1",true,true);
		ParallaxNode fogplayerNode3=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,0f);
		area2.parallaxLayers.addNodeToManager(fogplayerNode3);
		ParallaxNode fogplayerNode4=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,960f);
		area2.parallaxLayers.addNodeToManager(fogplayerNode4);
		fogplayerNode3.followIndex=1;
		fogplayerNode4.followIndex=0;
		// area2 is registered before its back layer is attached. Because it is the same object, it
		// still ends up with that layer.
		addAnArea(area2);
		ParallaxNode backPlayerNode=new ParallaxNode("back1",true,false,false,0f,1f,false,0f);
		area2.parallaxLayers.addNodeToManager(backPlayerNode);
		
		Area area3=new Area();
		// Room 3 passes an empty background name and gets no parallax nodes.
		area3.getDataForLater("Levels/","xiwang_hills_3.tmx",string.Empty,true,true);
		addAnArea(area3);
		
		Area area4=new Area();
		area4.getDataForLater("Levels/","xiwang_hills_4.tmx","sky1",true,true);
		ParallaxNode fogplayerNode5=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,0f);
		area4.parallaxLayers.addNodeToManager(fogplayerNode5);
		ParallaxNode fogplayerNode6=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,960f);
		area4.parallaxLayers.addNodeToManager(fogplayerNode6);
		fogplayerNode5.followIndex=1;
		fogplayerNode6.followIndex=0;
		addAnArea(area4);
		ParallaxNode backPlayerNode4=new ParallaxNode("back1",true,false,false,0f,1f,false,0f);
		area4.parallaxLayers.addNodeToManager(backPlayerNode4);
		
		Area area5=new Area();
		area5.getDataForLater("Levels/","xiwang_hills_5.tmx","sky1",true,true);
		// Only this fog pair passes true as the seventh argument. All other fog nodes in these
		// levels pass false.
		ParallaxNode fogplayerNode7=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,true,0f);
		area5.parallaxLayers.addNodeToManager(fogplayerNode7);
		ParallaxNode fogplayerNode8=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,true,960f);
		area5.parallaxLayers.addNodeToManager(fogplayerNode8);
		fogplayerNode7.followIndex=1;
		fogplayerNode8.followIndex=0;
		addAnArea(area5);
		
		ParallaxNode backPlayerNode5=new ParallaxNode("back1",true,false,false,0f,1f,false,0f);
		area5.parallaxLayers.addNodeToManager(backPlayerNode5);

		// This runs once all five rooms are added. Each room gets 12 ammo, 12 healthpack, one head
		// armour piece, two chest pieces and two legs pieces, 29 entries in all.
		foreach(Area anArea in maps){
			anArea.dropList.Add("ammo");
			anArea.dropList.Add("ammo");
			anArea.dropList.Add("ammo");
			anArea.dropList.Add("healthpack");
			anArea.dropList.Add("healthpack");
			anArea.dropList.Add("healthpack");
			
			anArea.dropList.Add("ammo");
			anArea.dropList.Add("ammo");
			anArea.dropList.Add("ammo");
			anArea.dropList.Add("healthpack");
			anArea.dropList.Add("healthpack");
			anArea.dropList.Add("healthpack");
			
			anArea.dropList.Add("ammo");
			anArea.dropList.Add("ammo");
			anArea.dropList.Add("ammo");
			anArea.dropList.Add("healthpack");
			anArea.dropList.Add("healthpack");
			anArea.dropList.Add("healthpack");
			
			anArea.dropList.Add("ammo");
			anArea.dropList.Add("ammo");
			anArea.dropList.Add("ammo");
			anArea.dropList.Add("healthpack");
			anArea.dropList.Add("healthpack");
			anArea.dropList.Add("healthpack");
			
			anArea.dropList.Add("drop_wildarmor_head");
			anArea.dropList.Add("drop_wildarmor_chest");
			anArea.dropList.Add("drop_wildarmor_legs");
			anArea.dropList.Add("drop_wildarmor_chest");
			anArea.dropList.Add("drop_wildarmor_legs");
		}
	}
}
