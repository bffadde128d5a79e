using UnityEngine;

/// <summary>
/// Suna pod hull: a single cockpit room.
/// </summary>
public class ship_suna_fighter : Ship
{
	public ship_suna_fighter()
	{
		this.setupBaseStats(15f, 5f, 8, 8f, 2f, 1);
		this.race = "suna";
		this.iconString = "icon_ship_suna_fighter";
		this.detailScanString = "scan_detailed_sunafighter";
		this.oulineScanString = "scan_outline_sunafighter";
		this.cost = 5000;
		this.shipName = "Suna Pod";
		this.unknownName = "Unknown fighter";
		this.description = "A small Suna pod.";
		this.debrisAmount = 4;
		this.scanTime = 25f;
		this.size = 1;
		this.cargoPods = 1;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "suna_fighter";
		// Interior map: Assets/Resources/Ships/suna_fighter.tmx, tiles from the suna ship tileset.
		this.SetupShipAppearance("Atlases/tileset_sunaship", "Ships/", "suna_fighter.tmx", "ship_suna_fighter");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine = new ShipEngineEffect();
		engine.SetAsSmall();
		engine.x = 136f;
		engine.y = 48f;
		this.engineeffects.Add(engine);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_suna_fighter_d1", new Vector2(32f, 40f));
		this.addDestructionGraphic("ship_suna_fighter_d2", new Vector2(96f, 40f));
	}
}
