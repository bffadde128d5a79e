/// <summary>
/// Configures a level-1 entertainment station with modifier 0.125 and power cost 1, plus a list of
/// ten sound keys in the sounds field alongside the single soundString; setupAnimationAndImage uses
/// frame 1 as the idle sprite and loops frames 2 to 5 while the station is in use.
/// </summary>
public class STATIONentertainment1_human :Stations
{
	public STATIONentertainment1_human()
	{

		soundString = "tv";
		saveString = "station_entertainment_huaman_one";
		inventoryItemString = "inventory_station_entertainment_huaman_one";
		setupAnimationAndImage("station_entertainment0_", 5, true);
		hoverInfo = "Entertainment";
		sounds = new System.Collections.Generic.List<string>(){ "unit_entertainment_01_a", 
			"unit_entertainment_01_b",
			"unit_entertainment_01_c",
			"unit_entertainment_01_d",
			"unit_entertainment_01_e",
			"unit_entertainment_01_f",
			"unit_entertainment_01_g",
			"unit_entertainment_01_h",
			"unit_entertainment_01_i",
			"unit_entertainment_01_j"};
		name = "Juke Box";

		
		information = "Popular with kids these days. Slowly entertains a bored crewmen. Req. 1 energy";
		modifier = 0.125f;
		isEntertainment = true;
		
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_entertainment1";
	}
}
