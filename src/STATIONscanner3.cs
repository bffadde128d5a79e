/// <summary>
/// Configures a scanner station with modifier 20, stationLevel 2 and power cost 2, sets
/// givesFleetBonus, and loads its looping frames from the station_scan3_ atlas prefix.
/// </summary>
public class STATIONscanner3 :Stations
{
	public STATIONscanner3()
	{

		soundString = "unit_scanner_02";
		saveString = "station_scanner_huaman_three";
		inventoryItemString = "inventory_station_scanner_huaman_three";
		setupAnimationAndImage("station_scan3_", 5, true);
		hoverInfo = "Scanner MKIII";
		givesFleetBonus = true;
		name = "Scanner MKIII";
		
		information = "Could make you sterile. Reveals full map during combat, detailed enemy data, and improves starmap data. Increases entire fleet accuracy by 20%. Req. 2 energy";
		isScanner = true;
		modifier = 20f;
		
		stationLevel = 2;
		powerCost = 2;
		iconString = "icon_scanner3";
	}
}
