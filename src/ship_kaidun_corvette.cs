using UnityEngine;

/// <summary>
/// Kaidun corvette hull: one deck, two rooms; the Kaidun enemy corvette builds on it.
/// </summary>
public class ship_kaidun_corvette : Ship
{
	public ship_kaidun_corvette()
	{
		this.setupBaseStats(10f, 45f, 12, 8f, 2.5f, 2);
		this.race = "kaidun";
		this.iconString = "icon_ship_kaidun_corvette";
		this.detailScanString = "scan_detailed_kaiduncorvette";
		this.oulineScanString = "scan_outline_kaiduncorvette";
		this.cost = 30000;
		this.shipName = "Kaidun Corvette";
		this.unknownName = "Unknown corvette";
		this.description = "A Kaidun corvette.";
		this.debrisAmount = 9;
		this.scanTime = 53f;
		this.size = 2;
		this.cargoPods = 2;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "kaidun_corvette";
		// Interior map: Assets/Resources/Ships/kaidun_corvette.tmx, tiles from the kaidun ship tileset.
		this.SetupShipAppearance("Atlases/tileset_kaidunship", "Ships/", "kaidun_corvette.tmx", "ship_kaidun_corvette");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine = new ShipEngineEffect();
		engine.SetAsMedium();
		engine.x = 264f;
		engine.y = 48f;
		this.engineeffects.Add(engine);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_kaidun_corvette_d1", new Vector2(43f, 40f));
		this.addDestructionGraphic("ship_kaidun_corvette_d2", new Vector2(128f, 40f));
		this.addDestructionGraphic("ship_kaidun_corvette_d3", new Vector2(213f, 40f));
	}
}
