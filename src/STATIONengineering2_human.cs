/// <summary>
/// Configures a level-2 engineering station with modifier 2 and power cost 2, using the
/// station_engineering1_ frames; getFullModifiers later adds any crewman modifier to this base of
/// 2.
/// </summary>
public class STATIONengineering2_human :Stations
{
	public STATIONengineering2_human()
	{

		soundString = "engstation";
		saveString = "station_engineering_huaman_two";
		inventoryItemString = "inventory_station_engineering_huaman_two";
		setupAnimationAndImage("station_engineering1_", 5, true);
		hoverInfo = "Engineering MKII";
		name = "Engineering MKII";
		
		information = "Merely a flesh wound! Greatly increases repair speeds, and enables auto repair. Req. 2 energy";
		modifier = 2f;
		
		isEngineering = true;
		
		stationLevel = 2;
		powerCost = 2;
		iconString = "icon_engineering2";
	}
}
