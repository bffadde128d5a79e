/// <summary>
/// Configures a level-1 food station with modifier 0.125 and power cost 1; isFood makes the base
/// class select the eat cursor and food icon.
/// </summary>
public class STATIONfood1_human :Stations
{
	public STATIONfood1_human()
	{

		soundString = "unit_food_01";
		saveString = "station_food_huaman_one";
		inventoryItemString = "inventory_station_food_huaman_one";
		setupAnimationAndImage("station_food0_", 5, true);
		hoverInfo = "Food";
		name = "Fridge";
		
		information = "TV Dinners! Slowly feeds a hungry crewmen. Req. 1 energy";
		modifier = 0.125f;
		isFood = true;
		
		stationLevel = 1;
		powerCost = 1;
		iconString = "icon_food1";
	}
}
