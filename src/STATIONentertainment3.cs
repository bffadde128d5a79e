/// <summary>
/// Configures an entertainment station with modifier 0.5, stationLevel 2 and power cost 3; it does
/// not assign sounds, keeps tv as soundString and reuses the icon_entertainment2 icon key.
/// </summary>
public class STATIONentertainment3 :Stations
{
	public STATIONentertainment3()
	{

		soundString = "tv";
		saveString = "station_entertainment_huaman_three";
		inventoryItemString = "inventory_station_entertainment_huaman_three";
		setupAnimationAndImage("station_entertainment3_", 5, true);
		hoverInfo = "Entertainment MKIII";
		name = "Virtual Console";
		
		information = "Simulates 3d space in painful red lines. Almost instantly entertains a bored crewmen. Req. 3 energy";
		modifier = 0.5f;
		isEntertainment = true;
		
		stationLevel = 2;
		powerCost = 3;
		iconString = "icon_entertainment2";
	}
}
