/// <summary>
/// Configures a level-1 tactical station with modifier 0 and power cost 1; isTactical is checked
/// first in SetIcon, so it gets the tactical icon over any other flag.
/// </summary>
public class STATIONtactical1_human : Stations
{
	public STATIONtactical1_human()
	{

		soundString = "tacticalStationSound";
		saveString = "station_tactical_huaman_one";
		inventoryItemString = "inventory_station_tactical_huaman_one";
		setupAnimationAndImage("station_tactical0_", 5, true);
		hoverInfo = "Tactical";
		name = "Tactical";
		
		information = "Basic combat calculations.  Allows guns to fire. Req. 1 energy";
		modifier = 0f;
		
		isTactical = true;
		
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_tactical1";
	}
}
