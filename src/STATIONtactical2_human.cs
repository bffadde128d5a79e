/// <summary>
/// Configures a level-2 tactical station with modifier 10 and power cost 2, looping the
/// station_tactical1_ frames and using the shared tacticalStationSound key.
/// </summary>
public class STATIONtactical2_human : Stations
{
	public STATIONtactical2_human()
	{

		soundString = "tacticalStationSound";
		inventoryItemString = "inventory_station_tactical_huaman_two";
		saveString = "station_tactical_huaman_two";
		setupAnimationAndImage("station_tactical1_", 5, true);
		hoverInfo = "Tactical MKII";
		name = "Tactical MKII";
		
		information = "Cool name. Allows guns to fire, +10% weapon damage. Req. 2 energy";
		modifier = 10f;
		
		isTactical = true;
		
		stationLevel = 2;
		powerCost = 2;
		iconString = "icon_tactical2";
	}
}
