/// <summary>
/// Configures a level-2 medical station with modifier 0.005 and power cost 2, and sets coversPlayer
/// and idlePlayer so covers and idlesPlayer report true for it.
/// </summary>
public class STATIONmedical_human2 :Stations
{
	public STATIONmedical_human2()
	{

		soundString = "unit_medical_02";
		saveString = "station_medical_huaman_two";
		inventoryItemString = "inventory_station_medical_huaman_two";
		setupAnimationAndImage("station_medical1_", 5, true);
		hoverInfo = "Medical MKII";
		name = "Med Bay";

		
		information = "Advanced Alien technology. Quickly heals a hurt crewmen. Req. 2 energy";
		modifier = 0.005f;
		isMedical = true;
		
		stationLevel = 2;
		powerCost = 2;
		coversPlayer = true;
		idlePlayer = true;
		iconString = "icon_medical2";
	}
}
