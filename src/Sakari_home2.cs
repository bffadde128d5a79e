/// <summary>
/// Builds the Sakari_home2 map in its constructor by setting inherited PlanetMap fields. It reuses
/// Sakari_Home's level "sakari_home", background and parallax setup, but plays the sad Sakari
/// track. It sets usesFoW to false and leaves noCrash and noRandomMusic unset. The two cloud nodes
/// differ only in their last argument, 0 and 960, and get followIndex 2 and 1 after being added.
/// </summary>
public class Sakari_home2 : PlanetMap {

    public Sakari_home2 () {
		backgroundstring = "sky2";
		mapToGenerate = "sakari_home2.tmx";
		musicString = "planet_sakari-sad";
		level = "sakari_home";
		planetString = "planet_mclass_minorcontinents";
		stationString = "";
		
		setAtlasesToUse("Atlases/", "sprites_enemyPlanet");
		setAtlasesToUse("Atlases/", "tileset_colony");
		setAtlasesToUse("Atlases/", "images_planetItems");
		setAtlasesToUse("Backgrounds/","humanbackgrounds");
		setAtlasesToUse("Backgrounds/","humanparallax");
		setAtlasesToUse("Atlases/", "images_stationsitems");
		
		ParallaxNode p = new ParallaxNode("back2",true,false,false,0,1,true,0);
		parallaxLayers.addNodeToManager(p);
		ParallaxNode p2 = new ParallaxNode("cloudpara",false,true,true,0.2f,0.9f,false,0);
		ParallaxNode p3 = new ParallaxNode("cloudpara",false,true,true,0.2f,0.9f,false,960);
		parallaxLayers.addNodeToManager(p2);
		parallaxLayers.addNodeToManager(p3);
		p2.followIndex = 2;
		p3.followIndex=1;
		
		saveString = "sakari_home2";
		usesFoW = false;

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
