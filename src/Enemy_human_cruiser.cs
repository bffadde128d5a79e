/// <summary>
/// Enemy version of the human cruiser hull with thirteen loot entries: artillery, engineering and
/// entertainment stations, plus ten repair plates. It mounts a GUNmissileClassOne, a GUNArtillery
/// and a GUNoverloader in slots 0 to 2, and sets slots 0 and 1 to powered and auto-firing.
/// Engineering is on with engAMT 25, and baseAccuracy is 5.
/// </summary>
public class Enemy_human_cruiser : Ship_human_cruiser { 

	public Enemy_human_cruiser(){
		hasTactical = true;
		addItemToLootList ("inventory_artillery", "Artillery");

		addItemToLootList ("inventory_station_engineering_huaman_three", "engineering");
		addItemToLootList ("inventory_station_entertainment_huaman_three", "Entertainment");

		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");
		addItemToLootList ("armorplates", "repair plates");


		addGunToShip (new GUNmissileClassOne(), 0);
        addGunToShip(new GUNArtillery(), 1);
        addGunToShip(new GUNoverloader(), 2);
        weaponEnergy = 999;
        updateGuns ();
        hasEngineering = true;
        engAMT = 25;
        getGuns () [0].isPowered = true;
		getGuns () [0].autoFire = true;

		getGuns () [1].isPowered = true;
		getGuns () [1].autoFire = true;

        baseAccuracy = 5;
		shipSaveName = "enemy_human_cruiser";
	}
}
