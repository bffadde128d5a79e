/// <summary>
/// Zephyr queues the six shared atlases and registers three beachbg rooms with no parallax nodes.
/// It never sets musicString or planet, so both keep their empty defaults from Level.
/// </summary>
public class Zephyr : Level
{
	public Zephyr ()
	{
		mapName="zephyr";
	
		setAtlasesToUse("Atlases/","sprites_enemyPlanet");
		setAtlasesToUse("Atlases/","tileset_human");
		setAtlasesToUse("Atlases/","images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/","images_stationsitems");
		Area area=new Area();
		area.getDataForLater("Levels/","zephyr_1.tmx","beachbg",true,true);
		addAnArea(area);
		
		Area area2=new Area();
		area2.getDataForLater("Levels/","zephyr_2.tmx","beachbg",true,true);
		addAnArea(area2);

		Area area3=new Area();
		// Only the third room passes false as the last argument.
		area3.getDataForLater("Levels/","zephyr_3.tmx","beachbg",true,false);
		
		addAnArea(area3);

	}
}
