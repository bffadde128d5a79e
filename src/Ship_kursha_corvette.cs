using UnityEngine;

/// <summary>
/// Kursha corvette hull: one deck, two rooms; the Kursha enemy corvette builds on it.
/// </summary>
public class Ship_kursha_corvette : Ship
{
	public Ship_kursha_corvette()
	{
		this.setupBaseStats(25f, 30f, 12, 8f, 3.5f, 2);
		this.race = "kursha";
		this.iconString = "icon_ship_kursha_corvette";
		this.detailScanString = "scan_detailed_kurshacorvette";
		this.oulineScanString = "scan_outline_kurshacorvette";
		this.cost = 30000;
		this.shipName = "Kursha Corvette";
		this.unknownName = "Unknown corvette";
		this.description = "A fast, shielded Kursha corvette.";
		this.debrisAmount = 9;
		this.scanTime = 48f;
		this.size = 2;
		this.cargoPods = 2;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "kursha_corvette";
		// Interior map: Assets/Resources/Ships/kursha_corvette.tmx, tiles from the kursha ship tileset.
		this.SetupShipAppearance("Atlases/tileset_kurshaship", "Ships/", "kursha_corvette.tmx", "ship_kursha_corvette");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine = new ShipEngineEffect();
		engine.SetAsMedium();
		engine.x = 264f;
		engine.y = 48f;
		this.engineeffects.Add(engine);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_kursha_corvette_d1", new Vector2(43f, 40f));
		this.addDestructionGraphic("ship_kursha_corvette_d2", new Vector2(128f, 40f));
		this.addDestructionGraphic("ship_kursha_corvette_d3", new Vector2(213f, 40f));
	}
}
