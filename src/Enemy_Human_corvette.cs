/// <summary>
/// Enemy version of the first human corvette hull; the base constructor runs first and this one
/// builds on it. It adds seven loot entries, four of them repair plates, and a
/// GUNprojectileClassOne in slots 0 and 1. Both guns are powered and auto-firing after updateGuns,
/// with weaponEnergy 999, scanTime 35 and accuracy 20.
/// </summary>
public class Enemy_Human_corvette : Ship_human_corvette_one
{
	public Enemy_Human_corvette(){

		scanTime = 35;
		hasTactical = true;
		addItemToLootList ("inventory_station_tactical_huaman_one", "tactical");
		addItemToLootList ("inventory_station_scanner_huaman_one", "scanner");
		addItemToLootList ("inventory_station_navigation_huaman_one", "navigation");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");

        addGunToShip (new GUNprojectileClassOne (), 0);
        addGunToShip(new GUNprojectileClassOne (), 1);
		weaponEnergy = 999;
		updateGuns ();
		getGuns () [0].isPowered = true;
		getGuns () [0].autoFire = true;

		getGuns () [1].isPowered = true;
		getGuns () [1].autoFire = true;


		baseAccuracy = 20;
		shipSaveName = "enemy_human_corvette";
	}
}
