/// <summary>
/// Configures a level-1 medical station with modifier 0.002 and power cost 1; unlike the higher
/// medical levels it leaves coversPlayer and idlePlayer at their false defaults.
/// </summary>
public class STATIONmedical_human :Stations
{
	public STATIONmedical_human()
	{

		soundString = "unit_medical_01";
		saveString = "station_medical_huaman_one";
		inventoryItemString = "inventory_station_medical_huaman_one";
		setupAnimationAndImage("station_medical0_", 5, true);
		hoverInfo = "Medical";
		name = "Med Box";
		
		information = "Basic first aid. Slowly heals a hurt crewmen. Req. 1 energy";
		modifier = 0.002f;
		isMedical = true;
		
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_medical1";
	}
}
