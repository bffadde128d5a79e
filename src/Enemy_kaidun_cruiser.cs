/// <summary>
/// Enemy version of the Kaidun cruiser hull with eleven loot entries, eight of them repair plates.
/// Its only weapon is a nuke in slot 0, powered and auto-firing on weaponEnergy 999. It also turns
/// on engineering with engAMT 25 and has accuracy 20.
/// </summary>
public class Enemy_kaidun_cruiser: Ship_kaidun_cruiser
{
	public Enemy_kaidun_cruiser(){

		addItemToLootList ("inventory_station_food_huaman_three", "Food");
		addItemToLootList ("inventory_station_navigation_huaman_three", "Food");

        addItemToLootList("inventory_nuke", "nuke");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");

		hasTactical = true;

		addGunToShip (new GUNnuke(), 0);

		weaponEnergy = 999;
		updateGuns ();
        hasEngineering = true;
        engAMT = 25;
        getGuns () [0].isPowered = true;
		getGuns () [0].autoFire = true;

		baseAccuracy = 20;
		shipSaveName = "enemy_kaidun_cruiser";
	}
}
