using UnityEngine;

/// <summary>
/// Kursha cruiser hull: two decks of three rooms joined by an elevator.
/// </summary>
public class Ship_kursha_cruiser : Ship
{
	public Ship_kursha_cruiser()
	{
		this.setupBaseStats(70f, 110f, 30, 8f, 2.5f, 3);
		this.race = "kursha";
		this.iconString = "icon_ship_kursha_cruiser";
		this.detailScanString = "scan_detailed_kurshacruiser";
		this.oulineScanString = "scan_outline_kurshacruiser";
		this.cost = 120000;
		this.shipName = "Kursha Cruiser";
		this.unknownName = "Unknown cruiser";
		this.description = "A heavily shielded Kursha cruiser.";
		this.debrisAmount = 12;
		this.scanTime = 90f;
		this.size = 4;
		this.cargoPods = 4;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "kursha_cruiser";
		// Interior map: Assets/Resources/Ships/kursha_cruiser.tmx, tiles from the kursha ship tileset.
		this.SetupShipAppearance("Atlases/tileset_kurshaship", "Ships/", "kursha_cruiser.tmx", "ship_kursha_cruiser");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine1 = new ShipEngineEffect();
		engine1.SetAsMedium();
		engine1.x = 424f;
		engine1.y = 48f;
		this.engineeffects.Add(engine1);
		ShipEngineEffect engine2 = new ShipEngineEffect();
		engine2.SetAsMedium();
		engine2.x = 424f;
		engine2.y = 112f;
		this.engineeffects.Add(engine2);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_kursha_cruiser_d1", new Vector2(69f, 72f));
		this.addDestructionGraphic("ship_kursha_cruiser_d2", new Vector2(208f, 72f));
		this.addDestructionGraphic("ship_kursha_cruiser_d3", new Vector2(347f, 72f));
	}
}
