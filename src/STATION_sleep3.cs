/// <summary>
/// Configures a sleep station at level 3 with modifier 0.4 and power cost 3, a looping five-frame
/// animation, and flags that make it cover and idle its user.
/// </summary>
public class STATION_sleep3 :Stations
{
	public STATION_sleep3()
	{
		
		soundString = "unit_sleep_02";
		
		saveString = "station_sleep_huaman_three";
		inventoryItemString = "inventory_station_sleep_huaman_three";
		setupAnimationAndImage("station_sleep3_", 5, true);
		hoverInfo = "Sleep III";
		name = "Stasis Tube mkIII";
		
		information = "Cold activated can. Almost instantly refreshes a sleepy crewmen. Req. 3 energy";
		modifier = 0.4f;
		isSleep = true;
		
		stationLevel = 3;
		powerCost = 3;
		
		coversPlayer = true;
		idlePlayer = true;
		
		iconString = "icon_sleep3";
	}
}
