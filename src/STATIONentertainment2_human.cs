/// <summary>
/// Configures a level-2 entertainment station with modifier 0.25 and power cost 2, twice the
/// level-1 modifier of 0.125; it also fills sounds with four keys, while soundString stays the
/// shared tv key.
/// </summary>
public class STATIONentertainment2_human :Stations
{
	public STATIONentertainment2_human()
	{

		soundString = "tv";
		saveString = "station_entertainment_huaman_two";
		inventoryItemString = "inventory_station_entertainment_huaman_two";
		setupAnimationAndImage("station_entertainment1_", 5, true);
		hoverInfo = "Entertainment MKII";
		name = "TV";
		information = "A galaxy of channels and nothing to watch. Quickly entertains a bored crewmen. Req. 2 energy";
		modifier = 0.25f;
		isEntertainment = true;
		
		stationLevel = 2;
		powerCost = 2;
		sounds = new System.Collections.Generic.List<string>(){ "unit_entertainment_02_a", 
			"unit_entertainment_02_b",
			"unit_entertainment_02_c",
			"unit_entertainment_02_d"};
		iconString = "icon_entertainment2";
	}
}
