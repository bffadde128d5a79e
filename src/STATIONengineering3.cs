/// <summary>
/// Configures an engineering station named MKIII with modifier 3, stationLevel 2 and power cost 2;
/// its five looping frames come from the station_human_engineering3_ atlas prefix, and its icon key
/// is icon_engineering3.
/// </summary>
public class STATIONengineering3 :Stations
{
	public STATIONengineering3()
	{

		soundString = "engstation";
		saveString = "station_engineering_huaman_three";
		inventoryItemString = "inventory_station_engineering_huaman_three";
		setupAnimationAndImage("station_human_engineering3_", 5, true);
		hoverInfo = "Engineering MKIII";
		name = "Engineering MKIII";
		
		information = "Scotty in a bottle. Dramatically increases repair speeds, and enables faster auto repair. Req. 2 energy";
		modifier = 3f;
		
		isEngineering = true;
		
		stationLevel =2;
		powerCost = 2;
		iconString = "icon_engineering3";
	}
}
