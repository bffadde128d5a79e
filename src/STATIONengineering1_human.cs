/// <summary>
/// Configures a level-1 engineering station with modifier 1 and power cost 1; isEngineering makes
/// the base class show the gear cursor and engineering icon, and frames loop.
/// </summary>
public class STATIONengineering1_human :Stations
{
	public STATIONengineering1_human()
	{

		soundString = "engstation";
		saveString = "station_engineering_huaman_one";
		inventoryItemString = "inventory_station_engineering_huaman_one";
		setupAnimationAndImage("station_engineering0_", 5, true);
		hoverInfo = "Engineering";
		name = "Engineering";

		
		information = "Monitors ship status. Slightly increases repair speeds, and enables a slow auto repair. Req. 1 energy";
		modifier = 1f;
		
		isEngineering = true;
		
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_engineering1";
	}
}
