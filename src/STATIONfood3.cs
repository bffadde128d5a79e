/// <summary>
/// Configures a food station at level 3 with modifier 0.5 and power cost 2, sharing the
/// unit_food_02 sound key with the level-2 food station.
/// </summary>
public class STATIONfood3 :Stations
{
	public STATIONfood3()
	{

		soundString = "unit_food_02";
		saveString = "station_food_huaman_three";
		inventoryItemString = "inventory_station_food_huaman_three";
		setupAnimationAndImage("station_food3_", 5, true);
		hoverInfo = "Food mkIII";
		name = "Kitchenette";
		
		information = "All the name brand appliances! Almost instantly feeds a crewmen. Req. 2 energy";
		modifier = 0.5f;
		isFood = true;
		
		stationLevel = 3;
		powerCost = 2;
		iconString = "icon_food3";
	}
}
