/// <summary>
/// Configures a level-1 sleep station with modifier 0.125 and power cost 1; passing false to
/// setupAnimationAndImage sets animateOnce, so its frames play through once per use.
/// </summary>
public class STATIONsleep1_human :Stations
{
	public STATIONsleep1_human()
	{

		soundString = "unit_sleep_01";
		saveString = "station_sleep_huaman_one";
		inventoryItemString = "inventory_station_sleep_huaman_one";
		setupAnimationAndImage("station_sleep0_", 5, false);
		hoverInfo = "Sleep";
		name = "Stasis Tube";

		
		information = "Lightly chilled. Slowly refreshes a sleepy crewmen. Req. 1 energy";
		modifier = 0.125f;
		isSleep = true;
		
		stationLevel = 1;
		powerCost = 1;

		coversPlayer = true;
		idlePlayer = true;
		
		iconString = "icon_sleep1";
	}

}
