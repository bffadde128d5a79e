/// <summary>
/// Anoa fighter built on the plain Ship class; its race, anoa, makes getCurrentComms return
/// AnoaComm when it leads a fleet. Its loot is six repair-plate entries. A single GUNprojectileANOA
/// in slot 0 is powered and auto-fires, running on weaponEnergy 2 rather than 999.
/// </summary>
public class Enemy_anoa_fighter : Ship {
	public Enemy_anoa_fighter(){

		setupBaseStats (0, 15, 8, 8, 1, 1);
		hasTactical = true;
		race = "anoa";
		iconString = "icon_ship_anoa_fighter";
		detailScanString = "scan_detailed_anoafighter";
		oulineScanString = "scan_outline_anoafighter";
		cost = 15000;
		shipName = "Anoa Torch fighter";
		unknownName = "Unknown fighter";
		debrisAmount = 8;
		scanTime = 30;
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");


		addGunToShip (new GUNprojectileANOA (), 0);

		weaponEnergy = 2 ;
		updateGuns ();

		getGuns () [0].isPowered = true;
		getGuns () [0].autoFire = true;
		baseAccuracy = 10;
		shipSaveName = "enemy_anoa_fighter";
	}
}
