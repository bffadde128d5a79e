/// <summary>
/// Boss ship built on the second human frigate hull. generateNewEncounter looks for its save name,
/// enemy_experiment, on the lead ship to make an encounter final. In that encounter updateShips
/// keeps this ship's armor at 1 or more and ends combat once armor is at most 50, so its 300 armor
/// must drop by 250. It sets shields to 250, topSpeed to 14, engineering to 30 and weaponEnergy to
/// 12, and powers a nuke, a GUNdeathbeam and a GUNkillswitch in slots 0 to 2. baseAccuracy ends at
/// 0, the later of its two assignments.
/// </summary>
public class Enemy_experimental : ship_human_frigate_two
{
	public Enemy_experimental(){

		topSpeed = 14;
		shields = 250;
		shieldOrig = shields;
		hasTactical = true;

		armor = 300;
		armorOrig = 300;

		addItemToLootList ("inventory_artillery", "Artillery");
		addItemToLootList ("inventory_nuke", "nuke");
		addItemToLootList ("inventory_station_engineering_huaman_three", "engineering");
		addItemToLootList ("inventory_station_entertainment_huaman_three", "Entertainment");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");

		addGunToShip (new GUNnuke (), 0);
        addGunToShip(new GUNdeathbeam(), 1);
        addGunToShip(new GUNkillswitch(), 2);
        hasEngineering = true;
        engAMT = 30;
        weaponEnergy = 12;
		updateGuns ();
		swapsTargets = true;
        baseAccuracy = 40;
        getGuns ()[0].isPowered = true;
		getGuns () [0].autoFire = true;

        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        getGuns()[2].isPowered = true;
        getGuns()[2].autoFire = true;


        baseAccuracy = 0;
		iconString = "icon_ship_human_experimental";
		detailScanString = "scan_detailed_experimental";
		oulineScanString = "scan_outline_experimental";
		shipSaveName = "enemy_experiment";
		shipName = "Experimental";
	}
}
