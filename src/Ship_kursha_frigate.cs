using UnityEngine;

/// <summary>
/// Kursha frigate hull: two decks of two rooms joined by an elevator; the Kursha enemy frigate
/// builds on it.
/// </summary>
public class Ship_kursha_frigate : Ship
{
	public Ship_kursha_frigate()
	{
		this.setupBaseStats(40f, 60f, 20, 8f, 3f, 3);
		this.race = "kursha";
		this.iconString = "icon_ship_kursha_frigate";
		this.detailScanString = "scan_detailed_kurshafrigate";
		this.oulineScanString = "scan_outline_kurshafrigate";
		this.cost = 60000;
		this.shipName = "Kursha Frigate";
		this.unknownName = "Unknown frigate";
		this.description = "A two deck Kursha frigate.";
		this.debrisAmount = 10;
		this.scanTime = 45f;
		this.size = 3;
		this.cargoPods = 3;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "kursha_frigate";
		// Interior map: Assets/Resources/Ships/kursha_frigate.tmx, tiles from the kursha ship tileset.
		this.SetupShipAppearance("Atlases/tileset_kurshaship", "Ships/", "kursha_frigate.tmx", "ship_kursha_frigate");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine1 = new ShipEngineEffect();
		engine1.SetAsMedium();
		engine1.x = 328f;
		engine1.y = 48f;
		this.engineeffects.Add(engine1);
		ShipEngineEffect engine2 = new ShipEngineEffect();
		engine2.SetAsMedium();
		engine2.x = 328f;
		engine2.y = 112f;
		this.engineeffects.Add(engine2);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_kursha_frigate_d1", new Vector2(53f, 72f));
		this.addDestructionGraphic("ship_kursha_frigate_d2", new Vector2(160f, 72f));
		this.addDestructionGraphic("ship_kursha_frigate_d3", new Vector2(267f, 72f));
	}
}
