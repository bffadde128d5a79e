using UnityEngine;

/// <summary>
/// Kaidun frigate hull: two decks of two rooms joined by an elevator, four gun slots. The tutorial
/// ship and the Kaidun enemy frigate build on it; its lower floor sits one row up to fit the
/// tutorial's station heights.
/// </summary>
public class ship_kaidun_frigate : Ship
{
	public ship_kaidun_frigate()
	{
		this.setupBaseStats(15f, 80f, 20, 8f, 2.5f, 4);
		this.race = "kaidun";
		this.iconString = "icon_ship_kaidun_frigate";
		this.detailScanString = "scan_detailed_kaidunfrigate";
		this.oulineScanString = "scan_outline_kaidunfrigate";
		this.cost = 55000;
		this.shipName = "Kaidun Frigate";
		this.unknownName = "Unknown frigate";
		this.description = "A two deck Kaidun frigate.";
		this.debrisAmount = 10;
		this.scanTime = 73f;
		this.size = 3;
		this.cargoPods = 3;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "kaidun_frigate";
		// Interior map: Assets/Resources/Ships/kaidun_frigate.tmx, tiles from the kaidun ship tileset.
		this.SetupShipAppearance("Atlases/tileset_kaidunship", "Ships/", "kaidun_frigate.tmx", "ship_kaidun_frigate");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine1 = new ShipEngineEffect();
		engine1.SetAsMedium();
		engine1.x = 328f;
		engine1.y = 64f;
		this.engineeffects.Add(engine1);
		ShipEngineEffect engine2 = new ShipEngineEffect();
		engine2.SetAsMedium();
		engine2.x = 328f;
		engine2.y = 128f;
		this.engineeffects.Add(engine2);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_kaidun_frigate_d1", new Vector2(53f, 88f));
		this.addDestructionGraphic("ship_kaidun_frigate_d2", new Vector2(160f, 88f));
		this.addDestructionGraphic("ship_kaidun_frigate_d3", new Vector2(267f, 88f));
	}
}
