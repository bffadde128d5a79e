using UnityEngine;

/// <summary>
/// Suna corvette hull: one deck, two rooms; the Suna enemy corvette builds on it.
/// </summary>
public class ship_suna_corvette : Ship
{
	public ship_suna_corvette()
	{
		this.setupBaseStats(35f, 25f, 12, 8f, 3f, 2);
		this.race = "suna";
		this.iconString = "icon_ship_suna_corvette";
		this.detailScanString = "scan_detailed_sunacorvette";
		this.oulineScanString = "scan_outline_sunacorvette";
		this.cost = 30000;
		this.shipName = "Suna Corvette";
		this.unknownName = "Unknown corvette";
		this.description = "A well shielded Suna corvette.";
		this.debrisAmount = 9;
		this.scanTime = 35f;
		this.size = 2;
		this.cargoPods = 2;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "suna_corvette";
		// Interior map: Assets/Resources/Ships/suna_corvette.tmx, tiles from the suna ship tileset.
		this.SetupShipAppearance("Atlases/tileset_sunaship", "Ships/", "suna_corvette.tmx", "ship_suna_corvette");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine = new ShipEngineEffect();
		engine.SetAsMedium();
		engine.x = 264f;
		engine.y = 48f;
		this.engineeffects.Add(engine);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_suna_corvette_d1", new Vector2(43f, 40f));
		this.addDestructionGraphic("ship_suna_corvette_d2", new Vector2(128f, 40f));
		this.addDestructionGraphic("ship_suna_corvette_d3", new Vector2(213f, 40f));
	}
}
