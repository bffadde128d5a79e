/// <summary>
/// Configures a level-1 navigation station with modifier 0 and power cost 1, so getFullModifiers
/// returns only whatever crewman modifier was set through setUserModifier.
/// </summary>
public class STATIONnavigation1_human :Stations
{
	public STATIONnavigation1_human()
	{

		soundString = "navStation";
		saveString = "station_navigation_huaman_one";
		inventoryItemString = "inventory_station_navigation_huaman_one";
		setupAnimationAndImage("station_navigation0_", 5, true);
		hoverInfo = "Navigation";
		name = "Navigation";

		
		information = "Subspace navigation device. Allows your fleet to travel. Increases engine speed slightly. Req. 1 energy";
		modifier = 0f;
		
		isNavigation = true;

		stationLevel =1;
		powerCost = 1;
		iconString = "icon_navigation1";
	}
}
