using UnityEngine;

/// <summary>
/// Kursha fighter hull: a single cockpit room.
/// </summary>
public class Ship_kursha_fighter : Ship
{
	public Ship_kursha_fighter()
	{
		this.setupBaseStats(10f, 4f, 8, 8f, 4f, 1);
		this.race = "kursha";
		this.iconString = "icon_ship_kursha_fighter";
		this.detailScanString = "scan_detailed_kurshafighter";
		this.oulineScanString = "scan_outline_kurshafighter";
		this.cost = 15000;
		this.shipName = "Kursha Fighter";
		this.unknownName = "Unknown fighter";
		this.description = "A small, shielded Kursha fighter.";
		this.debrisAmount = 4;
		this.scanTime = 25f;
		this.size = 1;
		this.cargoPods = 1;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "kursha_fighter";
		// Interior map: Assets/Resources/Ships/kursha_fighter.tmx, tiles from the kursha ship tileset.
		this.SetupShipAppearance("Atlases/tileset_kurshaship", "Ships/", "kursha_fighter.tmx", "ship_kursha_fighter");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine = new ShipEngineEffect();
		engine.SetAsSmall();
		engine.x = 136f;
		engine.y = 48f;
		this.engineeffects.Add(engine);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_kursha_fighter_d1", new Vector2(32f, 40f));
		this.addDestructionGraphic("ship_kursha_fighter_d2", new Vector2(96f, 40f));
	}
}
