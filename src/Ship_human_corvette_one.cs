using UnityEngine;

/// <summary>
/// Human corvette hull: one deck with a bridge and quarters. The starting ship when the tutorial is
/// skipped, the tutorial's repair ship, and the base of the human enemy corvette.
/// </summary>
public class Ship_human_corvette_one : Ship
{
	public Ship_human_corvette_one()
	{
		this.setupBaseStats(10f, 40f, 12, 8f, 3f, 2);
		this.race = "human";
		this.iconString = "icon_ship_human_corvette_one";
		this.detailScanString = "scan_detailed_milcorv";
		this.oulineScanString = "scan_outline_milcorv";
		this.cost = 25000;
		this.shipName = "Human Corvette";
		this.unknownName = "Unknown corvette";
		this.description = "A dependable human corvette with room for a small crew.";
		this.debrisAmount = 9;
		this.scanTime = 35f;
		this.size = 2;
		this.cargoPods = 2;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "human_corvette_one";
		// Interior map: Assets/Resources/Ships/human_corvette_one.tmx, tiles from the human ship tileset.
		this.SetupShipAppearance("Atlases/tileset_humanship", "Ships/", "human_corvette_one.tmx", "ship_human_corvette_one");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine = new ShipEngineEffect();
		engine.SetAsMedium();
		engine.x = 264f;
		engine.y = 48f;
		this.engineeffects.Add(engine);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_human_corvette_one_d1", new Vector2(43f, 40f));
		this.addDestructionGraphic("ship_human_corvette_one_d2", new Vector2(128f, 40f));
		this.addDestructionGraphic("ship_human_corvette_one_d3", new Vector2(213f, 40f));
	}
}
