/// <summary>
/// Enemy version of the Anoa corvette hull with seven loot entries and a GUNprojectileANOA in slot
/// 0. Slot 1 is random: Range(0, 100) gives 0 to 99, so values 51 to 99, 49 in 100, mount a second
/// GUNprojectileANOA and the rest mount a GUNoverloader. Both guns are powered and auto-fire.
/// </summary>
public class Enemy_anoa_corvette : Ship_anoa_corvette
{
	public Enemy_anoa_corvette(){
		hasTactical = true;
		addItemToLootList ("inventory_station_engineering_huaman_one", "Engineering");
		addItemToLootList ("inventory_station_scanner_huaman_one", "scanner");
		addItemToLootList ("inventory_projectile_anoa", "projectile");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		scanTime = 52;
		addGunToShip (new GUNprojectileANOA (), 0);
		if (UnityEngine.Random.Range (0, 100) > 50) {
			addGunToShip (new GUNprojectileANOA (), 1);
		} else {
			addGunToShip (new GUNoverloader (), 1);
		}
		weaponEnergy = 999;
		updateGuns ();

		getGuns () [0].isPowered = true;
		getGuns () [0].autoFire = true;

		getGuns () [1].isPowered = true;
		getGuns () [1].autoFire = true;

		baseAccuracy = 18;
		shipSaveName = "enemy_anoa_corvette";
	}
}
