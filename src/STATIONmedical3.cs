/// <summary>
/// Configures a level-3 medical station with modifier 0.01 and power cost 2; it covers and idles
/// its user, which the base class exposes through covers and idlesPlayer.
/// </summary>
public class STATIONmedical3 :Stations
{
	public STATIONmedical3()
	{

		soundString = "unit_medical_03";
		saveString = "station_medical_huaman_three";
		inventoryItemString = "inventory_station_medical_huaman_three";
		setupAnimationAndImage("station_medical3_", 5, true);
		hoverInfo = "Medical MKIII";
		name = "Med Vat";
		
		information = "Experimental Technology. Almost instantly heals hurt crewmen. Req. 2 energy";
		modifier = 0.01f;
		isMedical = true;
		
		stationLevel = 3;
		powerCost = 2;
		coversPlayer = true;
		idlePlayer = true;
		iconString = "icon_medical3";

	}
}
