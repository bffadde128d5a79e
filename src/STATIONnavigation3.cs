/// <summary>
/// Configures a level-3 navigation station with modifier 100 and power cost 2, and, unlike the
/// lower navigation levels, sets givesFleetBonus on the base class.
/// </summary>
public class STATIONnavigation3 :Stations
{
	public STATIONnavigation3()
	{

		soundString = "navStation";
		saveString = "station_navigation_huaman_three";
		inventoryItemString = "inventory_station_navigation_huaman_three";
		setupAnimationAndImage("station_navigation3_", 5, true);
		hoverInfo = "Navigation MKIII";
		givesFleetBonus = true;
		name = "Navigation MKIII";
		
		information = "Pedal to the metal. Allows your fleet to travel. Increases entire fleet engine speed dramatically. Req. 2 energy";
		modifier = 100f;
		
		isNavigation = true;
		
		stationLevel = 3;
		powerCost = 2;
		iconString = "icon_navigation3";
	}
}
