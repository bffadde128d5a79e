/// <summary>
/// Weaker abductor ship with the same setupBaseStats call, art, race and target swapping as
/// Enemy_abductors, so it also gives no comms and sets cycles. Shields and armor are set to 10
/// after setupBaseStats, so those are the values that remain. It carries three
/// GUNprojectileClassTWo guns in slots 0 to 2, all powered and auto-firing, four repair-plate loot
/// entries and accuracy 64.
/// </summary>
public class Enemy_abductors_weak : Ship
{
    public Enemy_abductors_weak()
    {
        hasTactical = true;
        setupBaseStats(1500, 75, 24, 8, 4, 4);
        shields = 10;
        armor = 10;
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

        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");

        addGunToShip(new GUNprojectileClassTWo(), 0);
        addGunToShip(new GUNprojectileClassTWo(), 1);
        addGunToShip(new GUNprojectileClassTWo(), 2);


        weaponEnergy = 999;
        updateGuns();

        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        getGuns()[2].isPowered = true;
        getGuns()[2].autoFire = true;


        baseAccuracy = 64;
        shipSaveName = "enemy_abductors_weak";
        size = 50;
    }
}
