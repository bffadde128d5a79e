using UnityEngine;

/// <summary>
/// Anoa torch fighter hull: a single cockpit room.
/// </summary>
public class Ship_anoa_fighter : Ship
{
	public Ship_anoa_fighter()
	{
		this.setupBaseStats(0f, 15f, 8, 8f, 1f, 1);
		this.race = "anoa";
		this.iconString = "icon_ship_anoa_fighter";
		this.detailScanString = "scan_detailed_anoafighter";
		this.oulineScanString = "scan_outline_anoafighter";
		this.cost = 15000;
		this.shipName = "Anoa Torch fighter";
		this.unknownName = "Unknown fighter";
		this.description = "A small Anoa fighter.";
		this.debrisAmount = 8;
		this.scanTime = 30f;
		this.size = 1;
		this.cargoPods = 1;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "anoa_fighter";
		// Interior map: Assets/Resources/Ships/anoa_fighter.tmx, tiles from the anoa ship tileset.
		this.SetupShipAppearance("Atlases/tileset_anoaship", "Ships/", "anoa_fighter.tmx", "ship_anoa_fighter");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine = new ShipEngineEffect();
		engine.SetAsSmall();
		engine.x = 136f;
		engine.y = 48f;
		this.engineeffects.Add(engine);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_anoa_fighter_d1", new Vector2(32f, 40f));
		this.addDestructionGraphic("ship_anoa_fighter_d2", new Vector2(96f, 40f));
	}
}
