/// <summary>
/// Builds the Sakari_Home map in its constructor by setting inherited PlanetMap fields for map
/// file, music, level, planet art and six atlases. It adds one background parallax node and two
/// "cloudpara" nodes that differ only in their last argument, 0 and 960. After adding those nodes
/// it gives them followIndex 2 and 1. It also sets noCrash and noRandomMusic to true and fills an
/// eight-entry loot list.
/// </summary>
public class Sakari_Home : PlanetMap {

    public Sakari_Home () {
		backgroundstring = "sky2";
		mapToGenerate = "sakari_home.tmx";
		musicString = "planet_sakari";
		level = "sakari_home";
		planetString = "planet_mclass_minorcontinents";

		stationString = "";
		
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_colony");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		
		saveString = "sakari_home";
		noCrash = true;
		
		ParallaxNode p = new ParallaxNode("back2",true,false,false,0,1,true,0);
		parallaxLayers.addNodeToManager(p);
		ParallaxNode p2 = new ParallaxNode("cloudpara",false,true,true,0.2f,0.9f,false,0);
		ParallaxNode p3 = new ParallaxNode("cloudpara",false,true,true,0.2f,0.9f,false,960);
		parallaxLayers.addNodeToManager(p2);
		parallaxLayers.addNodeToManager(p3);
		p2.followIndex = 2;
		p3.followIndex=1;
		
		noRandomMusic= true;

        lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("ammo");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
		lootList.Add("healthpack");
	}

}
