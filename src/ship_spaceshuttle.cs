using UnityEngine;

/// <summary>
/// Ancient earth space shuttle, found in orbit at Earth: a single cabin, one gun slot.
/// </summary>
public class ship_spaceshuttle : Ship
{
	public ship_spaceshuttle()
	{
		this.setupBaseStats(0f, 10f, 8, 8f, 3f, 1);
		this.race = "human";
		this.iconString = "icon_ship_spaceshuttle";
		this.detailScanString = "scan_detailed_spaceshuttle";
		this.oulineScanString = "scan_outline_spaceshuttle";
		this.cost = 5000;
		this.shipName = "Space Shuttle";
		this.unknownName = "Unknown fighter";
		this.description = "An ancient earth shuttle, still in working order.";
		this.debrisAmount = 5;
		this.scanTime = 20f;
		this.size = 1;
		this.cargoPods = 1;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "spaceshuttle";
		// Interior map: Assets/Resources/Ships/spaceshuttle.tmx, tiles from the human ship tileset.
		this.SetupShipAppearance("Atlases/tileset_humanship", "Ships/", "spaceshuttle.tmx", "ship_spaceshuttle");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine = new ShipEngineEffect();
		engine.SetAsSmall();
		engine.x = 168f;
		engine.y = 48f;
		this.engineeffects.Add(engine);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_spaceshuttle_d1", new Vector2(40f, 40f));
		this.addDestructionGraphic("ship_spaceshuttle_d2", new Vector2(120f, 40f));
	}
}
