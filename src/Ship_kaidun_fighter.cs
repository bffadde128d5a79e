using UnityEngine;

/// <summary>
/// Kaidun miner craft hull: a single cockpit room.
/// </summary>
public class Ship_kaidun_fighter : Ship
{
	public Ship_kaidun_fighter()
	{
		this.setupBaseStats(0f, 15f, 8, 8f, 2f, 2);
		this.race = "kaidun";
		this.iconString = "icon_ship_kaidun_fighter";
		this.detailScanString = "scan_detailed_kaidunfighter";
		this.oulineScanString = "scan_outline_kaidunfighter";
		this.cost = 15000;
		this.shipName = "Kaidun Miner Craft";
		this.unknownName = "Unknown fighter";
		this.description = "A small Kaidun mining craft.";
		this.debrisAmount = 8;
		this.scanTime = 30f;
		this.size = 1;
		this.cargoPods = 1;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "kaidun_fighter";
		// Interior map: Assets/Resources/Ships/kaidun_fighter.tmx, tiles from the kaidun ship tileset.
		this.SetupShipAppearance("Atlases/tileset_kaidunship", "Ships/", "kaidun_fighter.tmx", "ship_kaidun_fighter");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine = new ShipEngineEffect();
		engine.SetAsSmall();
		engine.x = 136f;
		engine.y = 48f;
		this.engineeffects.Add(engine);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_kaidun_fighter_d1", new Vector2(32f, 40f));
		this.addDestructionGraphic("ship_kaidun_fighter_d2", new Vector2(96f, 40f));
	}
}
