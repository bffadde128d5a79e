/// <summary>
/// Enemy version of the Kaidun corvette hull, built on top of the base constructor. It adds seven
/// loot entries, four of them repair plates, a GUNmissileKaidun in slot 0 and a
/// GUNprojectileClassOne in slot 1, both powered and auto-firing. It also turns on engineering with
/// engAMT 10 and sets scanTime 53 and accuracy 30.
/// </summary>
public class Enemy_Kaidun_corvette : ship_kaidun_corvette
{
	public Enemy_Kaidun_corvette(){
		addItemToLootList ("inventory_station_entertainment_huaman_one", "Entertainment");
		addItemToLootList ("inventory_station_navigation_huaman_two", "Navigation");
		addItemToLootList ("inventory_missile_kaidun", "missile");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");

		hasTactical = true;
		scanTime = 53;
		addGunToShip (new GUNmissileKaidun (), 0);
        addGunToShip(new GUNprojectileClassOne(), 1);
        weaponEnergy = 999;
		updateGuns ();

		getGuns () [0].isPowered = true;
		getGuns () [0].autoFire = true;

        getGuns () [1].isPowered = true;
        getGuns() [1].autoFire = true;

        baseAccuracy = 30;
		shipSaveName = "enemy_kaidun_corvette";

        hasEngineering = true;
        engAMT = 10;
    }
}
