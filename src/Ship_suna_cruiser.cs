using UnityEngine;

/// <summary>
/// Suna cruiser hull: two decks of three rooms joined by an elevator.
/// </summary>
public class Ship_suna_cruiser : Ship
{
	public Ship_suna_cruiser()
	{
		this.setupBaseStats(100f, 90f, 30, 8f, 2f, 3);
		this.race = "suna";
		this.iconString = "icon_ship_suna_cruiser";
		this.detailScanString = "scan_detailed_sunacruiser";
		this.oulineScanString = "scan_outline_sunacruiser";
		this.cost = 120000;
		this.shipName = "Suna Cruiser";
		this.unknownName = "Unknown cruiser";
		this.description = "A heavily shielded Suna cruiser.";
		this.debrisAmount = 12;
		this.scanTime = 90f;
		this.size = 4;
		this.cargoPods = 4;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "suna_cruiser";
		// Interior map: Assets/Resources/Ships/suna_cruiser.tmx, tiles from the suna ship tileset.
		this.SetupShipAppearance("Atlases/tileset_sunaship", "Ships/", "suna_cruiser.tmx", "ship_suna_cruiser");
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
		this.addDestructionGraphic("ship_suna_cruiser_d1", new Vector2(69f, 72f));
		this.addDestructionGraphic("ship_suna_cruiser_d2", new Vector2(208f, 72f));
		this.addDestructionGraphic("ship_suna_cruiser_d3", new Vector2(347f, 72f));
	}
}
