/// <summary>
/// The underground level of planet Xiwang queues the six shared atlases and registers eight rooms,
/// xiwang_underground_1 to xiwang_underground_8, at indices 0 to 7. Room 1 gets a fog pair and a
/// back1 layer, and room 8 gets a fog pair. No drop list entries are added in this constructor.
/// </summary>
public class XiwangUnderground : Level
{
	public XiwangUnderground ()
	{
		mapName="xiwang_underground";
		planet = "Xiwang";
		musicString = "human_ambient";
		
		setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		setAtlasesToUse("Atlases/","tileset_human");
		setAtlasesToUse("Atlases/","images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/","images_stationsitems");
		Area area=new Area();
		area.getDataForLater("Levels/","xiwang_underground_1.tmx","sky1",true,true);
		ParallaxNode fogplayerNode=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,0f);
		area.parallaxLayers.addNodeToManager(fogplayerNode);
		ParallaxNode fogplayerNode2=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,960f);
		area.parallaxLayers.addNodeToManager(fogplayerNode2);
		fogplayerNode.followIndex=1;
		fogplayerNode2.followIndex=0;
		addAnArea(area);

		// This layer is attached after addAnArea, but the list holds the same Area, so the order
		// makes no difference.
		ParallaxNode backPlayerNode=new ParallaxNode("back1",true,false,false,0f,1f,false,0f);
		area.parallaxLayers.addNodeToManager(backPlayerNode);

		Area area2=new Area();
		// Rooms 2 to 7 pass an empty background name and get no parallax nodes.
		area2.getDataForLater("Levels/","xiwang_underground_2.tmx",string.Empty,true,true);
		addAnArea(area2);
		
		Area area3=new Area();
		area3.getDataForLater("Levels/","xiwang_underground_3.tmx",string.Empty,true,true);
		addAnArea(area3);
		
		Area area4=new Area();
		area4.getDataForLater("Levels/","xiwang_underground_4.tmx",string.Empty,true,true);
		addAnArea(area4);
		
		Area area5=new Area();
		area5.getDataForLater("Levels/","xiwang_underground_5.tmx",string.Empty,true,true);
		addAnArea(area5);
		
		Area area6=new Area();
		area6.getDataForLater("Levels/","xiwang_underground_6.tmx",string.Empty,true,true);
		addAnArea(area6);
		
		Area area7=new Area();
		area7.getDataForLater("Levels/","xiwang_underground_7.tmx",string.Empty,true,true);
		addAnArea(area7);

		Area area8=new Area();
		// Room 8 also passes an empty background but still gets a fog pair.
		area8.getDataForLater("Levels/","xiwang_underground_8.tmx",string.Empty,true,true);
		ParallaxNode fogplayerNode3=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,0f);
		area8.parallaxLayers.addNodeToManager(fogplayerNode3);
		ParallaxNode fogplayerNode4=new ParallaxNode("fogpara",false,true,true,0.2f,0.9f,false,960f);
		area8.parallaxLayers.addNodeToManager(fogplayerNode4);
		fogplayerNode3.followIndex=1;
		fogplayerNode4.followIndex=0;
		addAnArea(area8);
	}
}
