/// <summary>
/// Enemy version of the second human frigate hull with eleven loot entries, in which the
/// engineering station is added twice. A GunMissileClassTwo in slot 0 and a GUNprojectileClassOne
/// in slot 1 are powered and auto-fire on weaponEnergy 999, and baseAccuracy is 10.
/// </summary>
public class Enemy_human_frigate2 : ship_human_frigate_two
{
	public Enemy_human_frigate2(){
		hasTactical = true;

		addItemToLootList ("inventory_station_tactical_huaman_two", "tactical");
		addItemToLootList ("inventory_station_scanner_huaman_two", "scanner");
		addItemToLootList ("inventory_station_navigation_huaman_two", "navigation");
		addItemToLootList ("inventory_station_engineering_huaman_two", "navigation");
		addItemToLootList ("inventory_station_engineering_huaman_two", "navigation");
		addItemToLootList ("inventory_missile_two", "missile");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");

		addGunToShip (new GunMissileClassTwo(), 0);
        addGunToShip(new GUNprojectileClassOne(), 1);
        weaponEnergy = 999;
        updateGuns ();
		getGuns () [0].isPowered = true;
		getGuns () [0].autoFire = true;
		getGuns () [1].isPowered = true;
		getGuns () [1].autoFire = true;

		baseAccuracy = 10;
		shipSaveName = "enemy_human_frigate2";
	}
}
