/// <summary>
/// Human fighter built on the plain Ship class, with race human, so a fleet it leads gets HumanComm
/// from getCurrentComms. It has six loot entries, four of them repair plates, and a single
/// GUNempclassone in slot 0 that is powered and auto-fires. With debrisAmount 8, four of its debris
/// pieces cannot be destroyed before the tutorial is complete.
/// </summary>
public class Enemy_Human_fighter1: Ship
{
	public Enemy_Human_fighter1(){

		setupBaseStats (0, 15, 8, 8, 4, 3);
		cargoPods = 1;
		hasTactical = true;
		race = "human";
		iconString = "icon_ship_human_fighter1";
		detailScanString = "scan_detailed_milsmall";
		oulineScanString = "scan_outline_milsmall";
		cost = 15000;
		shipName = "Human A3 Fighter";
		unknownName = "Unknown fighter";
		debrisAmount = 8;
		scanTime = 23;
        addItemToLootList("inventory_station_tactical_huaman_two", "tactical");

        addItemToLootList ("inventory_missile_one", "missile");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");


        int rand = UnityEngine.Random.Range(0, 100);

        addGunToShip(new GUNempclassone(), 0);

       
        weaponEnergy = 999;
        updateGuns ();

        getGuns () [0].isPowered = true;
        getGuns () [0].autoFire = true;

        baseAccuracy = 15;
        shipSaveName = "enemy_human_fighter1";
	}
}
