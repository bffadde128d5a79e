/// <summary>
/// The Xiwang level queues six atlases and registers seventeen rooms built from xiwang_1 to
/// xiwang_18, with no xiwang_12. It adds paired fog parallax nodes to the rooms from xiwang_2 and
/// xiwang_8. Once all rooms are registered, it adds the same fifteen drop entries to every room's
/// drop list. Rooms land in maps in the order they are added, and exits address them by that
/// position.
/// </summary>
public class Xiwang : Level
{
	public Xiwang ()
	{
		mapName="xiwang";
		musicString = "human_ambient";
		setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		setAtlasesToUse("Atlases/","tileset_human");
		setAtlasesToUse("Atlases/","images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/","images_stationsitems");
		Area area=new Area();
		area.getDataForLater("Levels/","xiwang_1.tmx","sky1",true,true);
		ParallaxNode fogplayerNode=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,0f);
		ParallaxNode fogplayerNode2=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,960f);
		fogplayerNode.followIndex=1;
		fogplayerNode2.followIndex=0;
		addAnArea(area);

		
		// The rooms with a sky1 background pass true for both final arguments. The cave1 rooms
		// pass true and then false.
		Area area2=new Area();
		area2.getDataForLater("Levels/","xiwang_2.tmx","sky1",true,true);
		// The two fog nodes differ only in their last argument, 0 versus 960, and get followIndex
		// 1 and 0.
		ParallaxNode fogplayerNode3=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,0f);
		area2.parallaxLayers.addNodeToManager(fogplayerNode3);
		ParallaxNode fogplayerNode4=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,960f);
		area2.parallaxLayers.addNodeToManager(fogplayerNode4);
		fogplayerNode3.followIndex=1;
		fogplayerNode4.followIndex=0;
		addAnArea(area2);
		
		Area area3=new Area();
		area3.getDataForLater("Levels/","xiwang_3.tmx","cave1",true,false);
		addAnArea(area3);
		
		Area area4=new Area();
		area4.getDataForLater("Levels/","xiwang_4.tmx","cave1",true,false);
		addAnArea(area4);
		
		Area area5=new Area();
		area5.getDataForLater("Levels/","xiwang_5.tmx","cave1",true,false);
		addAnArea(area5);
		
		Area area6=new Area();
		area6.getDataForLater("Levels/","xiwang_6.tmx","cave1",true,false);
		addAnArea(area6);
		
		Area area7=new Area();
		area7.getDataForLater("Levels/","xiwang_7.tmx","cave1",true,false);
		addAnArea(area7);

		Area area8=new Area();
		area8.getDataForLater("Levels/","xiwang_8.tmx","sky1",true,true);
		// This room is registered before its fog nodes are attached. The list holds the same Area
		// object, so the nodes still reach it.
		addAnArea(area8);
		ParallaxNode fogplayerNode5=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,0f);
		area8.parallaxLayers.addNodeToManager(fogplayerNode5);
		ParallaxNode fogplayerNode6=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,960f);
		area8.parallaxLayers.addNodeToManager(fogplayerNode6);
		fogplayerNode5.followIndex=1;
		fogplayerNode6.followIndex=0;

		Area area9=new Area();
		area9.getDataForLater("Levels/","xiwang_9.tmx","cave1",true,false);
		addAnArea(area9);
		
		Area area10=new Area();
		area10.getDataForLater("Levels/","xiwang_10.tmx","cave1",true,false);
		addAnArea(area10);
		
		Area area11=new Area();
		area11.getDataForLater("Levels/","xiwang_11.tmx","cave1",true,false);
		addAnArea(area11);
		
		// With no xiwang_12, files from xiwang_13 on sit at an index two less than their number;
		// for example, xiwang_13 is maps[11].
		Area area13=new Area();
		area13.getDataForLater("Levels/","xiwang_13.tmx","cave1",true,false);
		addAnArea(area13);
		
		Area area14=new Area();
		area14.getDataForLater("Levels/","xiwang_14.tmx","cave1",true,false);
		addAnArea(area14);
		
		Area area15=new Area();
		area15.getDataForLater("Levels/","xiwang_15.tmx","cave1",true,false);
		addAnArea(area15);
		
		Area area16=new Area();
		// Rooms 16 to 18 pass an empty background name.
		area16.getDataForLater("Levels/","xiwang_16.tmx",string.Empty,true,false);
		addAnArea(area16);
		
		Area area17=new Area();
		area17.getDataForLater("Levels/","xiwang_17.tmx",string.Empty,true,false);
		addAnArea(area17);
		
		Area area18=new Area();
		area18.getDataForLater("Levels/","xiwang_18.tmx",string.Empty,true,false);
		addAnArea(area18);
		
		// This runs after every addAnArea call, so it reaches all seventeen rooms. Each room gets
		// 6 ammo, 6 healthpack and one head, chest and legs armour piece, added in that order.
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
			
			anArea.dropList.Add("drop_wildarmor_head");
			anArea.dropList.Add("drop_wildarmor_chest");
			anArea.dropList.Add("drop_wildarmor_legs");

		}
	}

}
