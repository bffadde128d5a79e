using UnityEngine;

/// <summary>
/// Anoa corvette hull: one deck, two rooms; the Anoa enemy corvette builds on it.
/// </summary>
public class Ship_anoa_corvette : Ship
{
	public Ship_anoa_corvette()
	{
		this.setupBaseStats(5f, 50f, 12, 8f, 2.5f, 2);
		this.race = "anoa";
		this.iconString = "icon_ship_anoa_corvette";
		this.detailScanString = "scan_detailed_anoacorvette";
		this.oulineScanString = "scan_outline_anoacorvette";
		this.cost = 30000;
		this.shipName = "Anoa Corvette";
		this.unknownName = "Unknown corvette";
		this.description = "A sturdy Anoa corvette.";
		this.debrisAmount = 9;
		this.scanTime = 52f;
		this.size = 2;
		this.cargoPods = 2;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "anoa_corvette";
		// Interior map: Assets/Resources/Ships/anoa_corvette.tmx, tiles from the anoa ship tileset.
		this.SetupShipAppearance("Atlases/tileset_anoaship", "Ships/", "anoa_corvette.tmx", "ship_anoa_corvette");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine = new ShipEngineEffect();
		engine.SetAsMedium();
		engine.x = 264f;
		engine.y = 48f;
		this.engineeffects.Add(engine);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_anoa_corvette_d1", new Vector2(43f, 40f));
		this.addDestructionGraphic("ship_anoa_corvette_d2", new Vector2(128f, 40f));
		this.addDestructionGraphic("ship_anoa_corvette_d3", new Vector2(213f, 40f));
	}
}
