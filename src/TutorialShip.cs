/*
 * Sets up a fixed preset ship for the tutorial. The constructor sets energy, shields and other
 * stats, and loadTutorialStations fits three guns into slots 0, 1 and 3 plus seven powered
 * stations at fixed positions.
 */
using UnityEngine;

public class TutorialShip : ship_kaidun_frigate
{
    public TutorialShip()
    {
        currentEnergy = 24;
        energyMax = 24;
        engineEnergy = 8;
        shieldOrig = 10;
        shields = 10;
        shipSaveName = "tutorial";
        weaponEnergy = 8;
        shipName = "Cpt. Edward's Ship";
        id = "tutorialShip";
        cargoPods = 3;
        baseAccuracy = 90;
    }

    /// <summary>
    /// Each station takes one unit of power: currentEnergy drops by one and systemEnergy rises by
    /// one per station. Starting from the constructor's 24, one call leaves currentEnergy at 17.
    /// The method is meant to be called once, since each call adds another set of guns and
    /// stations.
    /// </summary>
    public void loadTutorialStations()
    {
        //add some guns


        addGunToShip(new GUNmissileKaidun(), 0);
        addGunToShip(new GUNprojectileANOA(), 1);
        addGunToShip(new GUNparticleClassOne(), 3);

        //add some stations
        STATIONmedical_human medical = new STATIONmedical_human();
        medical.id = "med1";
        medical.powerUp();
        currentEnergy--;
        systemEnergy++;
        medical.powerCost = 1;
        medical.x = 280;
        medical.y = 64;
        addStationToList(medical);

        STATIONsleep1_human sleep = new STATIONsleep1_human();
        sleep.id = "slp2";
        sleep.powerCost = 1;
        sleep.powerUp();
        currentEnergy--;
        systemEnergy++;
        sleep.x = 216;
        sleep.y = 56;

        addStationToList(sleep);
        STATIONtactical1_human tactical1 = new STATIONtactical1_human();
        tactical1.id = "tact1";
        tactical1.powerCost = 1;
        tactical1.powerUp();
        currentEnergy--;
        systemEnergy++;
        tactical1.x = 40;
        tactical1.y = 120;
        addStationToList(tactical1);

            STATIONengineering2_human eng = new STATIONengineering2_human();
            eng.id = "eng1";
            eng.powerCost = 1;
            eng.powerUp();
            currentEnergy--;
            systemEnergy++;
            eng.x = 232;
            eng.y = 120;
            addStationToList(eng);

            STATIONtactical2_human tactical2 = new STATIONtactical2_human();
            tactical2.id = "tact2";
            tactical2.powerCost = 1;
            tactical2.powerUp();
            currentEnergy--;
            systemEnergy++;
            tactical2.x = 24;
            tactical2.y = 120;
            addStationToList(tactical2);

            STATIONscanner2_human scanner = new STATIONscanner2_human();
            scanner.id = "scn1";
            scanner.powerCost = 1;
            scanner.powerUp();
            currentEnergy--;
            systemEnergy++;
            scanner.x = 56;
            scanner.y = 120;
            addStationToList(scanner);

            STATIONnavigation2_human nav = new STATIONnavigation2_human();
            nav.id = "nav1";
            nav.powerCost = 1;
            nav.powerUp();
            currentEnergy--;
            systemEnergy++;
            nav.x = 88;
            nav.y = 120;
            addStationToList(nav);

            // Replaces the running total from the seven increments above with a fixed 12.
            systemEnergy = 12;
    }
}
