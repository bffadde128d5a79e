/// <summary>
/// Configures a level-2 food station with modifier 0.25 and power cost 2, looping the five
/// station_food1_ frames and playing the unit_food_02 sound key.
/// </summary>
public class STATIONfood2_human :Stations
{
	public STATIONfood2_human()
	{

		soundString = "unit_food_02";
		saveString = "station_food_huaman_two";
		inventoryItemString = "inventory_station_food_huaman_two";
		setupAnimationAndImage("station_food1_", 5, true);
		hoverInfo = "Food MKII";
		name = "Stove";
		information = "Caution: hot!  Quickly feeds a hungry crewmen. Req. 2 energy";
		modifier = 0.25f;
		isFood = true;
		
		stationLevel = 2;
		powerCost = 2;
		iconString = "icon_food2";
	}
}
