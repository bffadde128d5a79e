/// <summary>
/// Configures a level-2 navigation station with modifier 55 and power cost 2; isNavigation makes
/// the base class pick the map cursor and the navigation icon.
/// </summary>
public class STATIONnavigation2_human: Stations
{
	public STATIONnavigation2_human()
	{

		soundString = "navStation";
		saveString = "station_navigation_huaman_two";
		inventoryItemString = "inventory_station_navigation_huaman_two";
		setupAnimationAndImage("station_navigation1_", 5, true);
		hoverInfo = "Navigation MKII";
		name = "Navigation MKII";
		
		information = "Navigation is math and maps. Allows your fleet to travel. Increases engine speed. Req. 2 energy";
		modifier = 55f;
		
		isNavigation = true;
		
		stationLevel = 2;
		powerCost = 2;
		iconString = "icon_navigation2";
	}
}
