/// <summary>
/// Configures a level-1 scanner station with modifier 5 and power cost 1; isScanner makes the base
/// class choose the scan cursor and the scanner icon for it.
/// </summary>
public class STATIONscanner1_human :Stations
{
	public STATIONscanner1_human()
	{

		soundString = "unit_scanner_01";
		saveString = "station_scanner_huaman_one";
		inventoryItemString = "inventory_station_scanner_huaman_one";
		setupAnimationAndImage("station_scanner0_", 5, true);
		hoverInfo = "Scanner";
		name = "Scanner";
		
		information = "Basic sensor. Could make you sterile. Reveals full map during combat, detailed enemy data, and improves starmap data. Increases accuracy by 5%. Req. 1 energy";
		isScanner = true;
		modifier = 5f;
		
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_scanner1";
	}
}
