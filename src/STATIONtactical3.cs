/// <summary>
/// Configures a tactical station with modifier 25, stationLevel 2 and power cost 2, sets
/// givesFleetBonus, and loads its looping frames from the station_tactical3_ atlas prefix.
/// </summary>
public class STATIONtactical3 :Stations
{
	public STATIONtactical3()
	{

		soundString = "tacticalStationSound";
		inventoryItemString = "inventory_station_tactical_huaman_three";
		saveString = "station_tactical_huaman_three";
		givesFleetBonus = true;
		setupAnimationAndImage("station_tactical3_", 5, true);
		hoverInfo = "Tactical";
		givesFleetBonus = true;
		name = "Tactical MKIII";
		
		information = "Insanely deady. Allows guns to fire, +25% weapon damage for the entire fleet. Req. 2 energy";
		modifier = 25f;
		
		isTactical = true;
		
		stationLevel = 2;
		powerCost = 2;
		iconString = "icon_tactical3";
	}
}
