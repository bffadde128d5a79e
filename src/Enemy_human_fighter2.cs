/// <summary>
/// Human fighter built on the plain Ship class; its race, human, gives HumanComm from
/// getCurrentComms. Slot 0 is random: values 51 to 99 of Range(0, 100), 49 in 100, mount a
/// GUNewarclassone and the rest mount a GUNempclassone. Slot 1 always holds a
/// GUNprojectileClassOne, and both guns are powered and auto-fire. It has six loot entries and
/// debrisAmount 7, so three pieces cannot be destroyed before the tutorial is complete.
/// </summary>
public class Enemy_human_fighter2: Ship {
	public Enemy_human_fighter2(){

		setupBaseStats (0, 6, 8, 8, 3, 3);
		race = "human";
		hasTactical = true;
		iconString = "icon_ship_human_fighter2";
		detailScanString = "scan_detailed_milsmall2";
		oulineScanString = "scan_outline_milsmall2";
		cost = 15000;
		shipName = "Human Ewar Fighter";
		unknownName = "Unknown fighter";
		debrisAmount = 7;
		scanTime = 25;
		addItemToLootList ("inventory_ewar_one", "ewar");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		int rand = UnityEngine.Random.Range (0, 100);
		if (rand > 50) {
			addGunToShip (new GUNewarclassone (), 0);
		} else {
			addGunToShip (new GUNempclassone (), 0);
		}
        addGunToShip(new GUNprojectileClassOne(), 1);
        weaponEnergy = 999;
		updateGuns ();
		getGuns () [0].isPowered = true;
		getGuns () [0].autoFire = true;
		getGuns () [1].isPowered = true;
		getGuns () [1].autoFire = true;

		baseAccuracy = 15;
		shipSaveName = "enemy_human_fighter2";
	}
}
