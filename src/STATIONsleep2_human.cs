/// <summary>
/// Configures a level-2 sleep station with modifier 0.25 and power cost 2 that covers and idles its
/// user and, through the false loop argument, animates only once per use.
/// </summary>
public class STATIONsleep2_human :Stations
{
	public STATIONsleep2_human()
	{

		soundString = "unit_sleep_02";
		saveString = "station_sleep_huaman_two";
		inventoryItemString = "inventory_station_sleep_huaman_two";
		setupAnimationAndImage("station_sleep1_", 5, false);
		hoverInfo = "Sleep MKII";
		name = "Stasis Tube MKII";

		
		information = "Please dont store frozen foods in the tube. Quickly refreshes a sleepy crewmen. Req. 2 energy";
		modifier = 0.25f;
		isSleep = true;
		
		stationLevel = 2;
		powerCost = 2;

		coversPlayer = true;
		idlePlayer = true;
		
		iconString = "icon_sleep2";
	}

}
