using UnityEngine;

/// <summary>
/// Suna frigate hull: two decks of two rooms joined by an elevator; the Suna enemy frigate builds
/// on it.
/// </summary>
public class ship_suna_frigate : Ship
{
	public ship_suna_frigate()
	{
		this.setupBaseStats(60f, 50f, 20, 8f, 2.5f, 2);
		this.race = "suna";
		this.iconString = "icon_ship_suna_frigate";
		this.detailScanString = "scan_detailed_sunafrigate";
		this.oulineScanString = "scan_outline_sunafrigate";
		this.cost = 60000;
		this.shipName = "Suna Frigate";
		this.unknownName = "Unknown frigate";
		this.description = "A two deck Suna frigate.";
		this.debrisAmount = 10;
		this.scanTime = 45f;
		this.size = 3;
		this.cargoPods = 3;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "suna_frigate";
		// Interior map: Assets/Resources/Ships/suna_frigate.tmx, tiles from the suna ship tileset.
		this.SetupShipAppearance("Atlases/tileset_sunaship", "Ships/", "suna_frigate.tmx", "ship_suna_frigate");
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
		this.addDestructionGraphic("ship_suna_frigate_d1", new Vector2(53f, 72f));
		this.addDestructionGraphic("ship_suna_frigate_d2", new Vector2(160f, 72f));
		this.addDestructionGraphic("ship_suna_frigate_d3", new Vector2(267f, 72f));
	}
}
