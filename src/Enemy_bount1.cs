/// <summary>
/// Bounty variant of the second human frigate hull. Its race is set to hunters, which
/// getCurrentComms matches only in this lower-case form, giving HunterComm. topSpeed, shieldOrig
/// and shields are raised from the base hull's values, and nine loot entries are added. The loadout
/// is random: values 51 to 99 of Range(0, 100), 49 in 100, give a GunMissileClassTwo, a
/// GUNoverloader and a GUNprojectileClassTWo in slots 0 to 2; otherwise it gets a GUNArtillery and
/// a GUNoverloader in slots 0 and 1, all powered and auto-firing. Either way swapsTargets is set,
/// so its encounter cycles targets.
/// </summary>
public class Enemy_bount1 : ship_human_frigate_two
{
	public Enemy_bount1(){

		race = "hunters";
        hasTactical = true;

        addItemToLootList("inventory_station_tactical_huaman_two", "tactical");
        addItemToLootList("inventory_station_scanner_huaman_two", "scanner");
        addItemToLootList("inventory_station_navigation_huaman_two", "navigation");
        addItemToLootList("inventory_missile_two", "missile");
        addItemToLootList("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");

        topSpeed += 1;
        shieldOrig += 10;
        shields += 10;

        int rand = UnityEngine.Random.Range(0, 100);
        if (rand > 50)
        {
            addGunToShip(new GunMissileClassTwo(), 0);
            addGunToShip(new GUNoverloader(), 1);
            addGunToShip(new GUNprojectileClassTWo(), 2);

            weaponEnergy = 999;
            updateGuns();
            swapsTargets = true;
            getGuns()[0].isPowered = true;
            getGuns()[0].autoFire = true;

            getGuns()[1].isPowered = true;
            getGuns()[1].autoFire = true;
            getGuns()[2].isPowered = true;
            getGuns()[2].autoFire = true;
        }
        else
        {
            addGunToShip(new GUNArtillery(), 0);
            addGunToShip(new GUNoverloader(), 1);

            weaponEnergy = 999;

            updateGuns();
            swapsTargets = true;
            getGuns()[0].isPowered = true;
            getGuns()[0].autoFire = true;

            getGuns()[1].isPowered = true;
            getGuns()[1].autoFire = true;


        }

        baseAccuracy = 40;
		shipSaveName = "enemy_human_bounty1";
		detailScanString = "scan_detailed_bounty1";
		iconString = "icon_ship_human_bounty1";
		size = 50;
	}
}
