/// <summary>
/// Bashien hauler built on the plain Ship class; its race, bashien, gives BashienComm from
/// getCurrentComms. It has five loot entries, four of them repair plates, a GUNprojectileClassOne
/// in slot 0 that is powered and auto-fires, and a GUNoverloader in slot 1. Its accuracy is 60 and
/// its debrisAmount is 9.
/// </summary>
public class Enemy_bashien_corvette: Ship {
	public Enemy_bashien_corvette(){

		setupBaseStats (0, 30, 6, 8, 1, 1);
		hasTactical = true;
		race = "bashien";
		iconString = "icon_ship_bashien_corvette";
		detailScanString = "scan_detailed_bashiencorvette";
		oulineScanString = "scan_outline_bashiencorvette";
		cost = 5000;
		shipName = "Bashien Hauler";
		unknownName = "Unknown corvette";
		debrisAmount = 9;
		scanTime = 48;

		addItemToLootList ("inventory_projectile_one", "projectile");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");

		addGunToShip (new GUNprojectileClassOne (), 0);
		addGunToShip (new GUNoverloader (), 1);

		weaponEnergy = 999;
		updateGuns ();
		getGuns () [0].isPowered = true;
		getGuns () [0].autoFire = true;
		baseAccuracy = 60;
		shipSaveName = "enemy_bashien_corvette";
	}
}
