/// <summary>
/// Heavy abductor ship whose race, abductors, matches no branch in getCurrentComms, so a fleet it
/// leads has no comms. Its swapsTargets flag makes generateNewEncounter set cycles for its
/// encounter. Guns fill five slots: artillery in 0 and 1, GUNprojectileClassTWo in 2 and 3, and a
/// nuke in 4, all powered and auto-firing. The nuke's chargeTime is set to 100 before updateGuns,
/// while both artillery charge times are halved after it. Its loot is four repair-plate entries
/// only.
/// </summary>
public class Enemy_abductors : Ship
{
	public Enemy_abductors()
	{
		hasTactical = true;
		setupBaseStats (1500, 75, 24, 8, 4, 4);

		race = "abductors";
		iconString = "icon_ship_abductors";
		detailScanString = "scan_detailed_abductors";
		oulineScanString = "scan_outline_abductors";
		cost = 15000;
		shipName = "Unknown Vessel";
		unknownName = "Unknown Frigate";
		debrisAmount = 9;
        swapsTargets = true;
        scanTime = 90;

        addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");

        addGunToShip(new GUNArtillery(), 0);
        addGunToShip(new GUNArtillery(), 1);
        addGunToShip(new GUNprojectileClassTWo(), 2);
        addGunToShip(new GUNprojectileClassTWo(), 3);

        addGunToShip(new GUNnuke(), 4);
        getGuns()[4].chargeTime = 100;

        weaponEnergy = 999;
        updateGuns ();

        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[0].chargeTime = getGuns()[0].chargeTime / 2;

        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        getGuns()[1].chargeTime = getGuns()[1].chargeTime / 2;

        getGuns() [2].isPowered = true;
		getGuns () [2].autoFire = true;
		getGuns () [3].isPowered = true;
		getGuns () [3].autoFire = true;
        getGuns() [4].isPowered = true;
        getGuns() [4].autoFire = true;

        baseAccuracy = 100;
		shipSaveName = "enemy_abductors";
		size = 50;
	}
}
