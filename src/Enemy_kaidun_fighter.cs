/// <summary>
/// Kaidun fighter built on the plain Ship class; its race, kaidun, gives KaidunComm from
/// getCurrentComms. A GUNprojectileClassOne is always mounted in slot 0, and values 51 to 99 of
/// Range(0, 100), 49 in 100, add a second one in slot 1. Each gun is powered and set to auto-fire
/// as it is added, and updateGuns runs after both. weaponEnergy is 2, and engineering is on with
/// engAMT 5.
/// </summary>
public class Enemy_kaidun_fighter: Ship {
	public Enemy_kaidun_fighter(){

		setupBaseStats (0, 15, 8, 8, 2, 2);
		race = "kaidun";
		hasTactical = true;
		iconString = "icon_ship_kaidun_fighter";
		detailScanString = "scan_detailed_kaidunfighter";
		oulineScanString = "scan_outline_kaidunfighter";
		cost = 15000;
		shipName = "Kaidun Miner Craft";
		unknownName = "Unknown fighter";
		debrisAmount = 8;
		scanTime = 30;


        addItemToLootList("inventory_projectile_one", "projectile");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");


        addGunToShip (new GUNprojectileClassOne(), 0);

        int rand = UnityEngine.Random.Range (0, 100);
		weaponEnergy = 2;

		getGuns () [0].isPowered = true;
		getGuns () [0].autoFire = true;
		if (rand > 50) {
            addGunToShip (new GUNprojectileClassOne(), 1);

			getGuns () [1].isPowered = true;
			getGuns () [1].autoFire = true;
		}


		updateGuns ();

		baseAccuracy = 15;
		shipSaveName = "enemy_kaidun_fighter";

        hasEngineering = true;
        engAMT = 5;
    }
}
