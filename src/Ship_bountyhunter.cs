using UnityEngine;

/// <summary>
/// The bounty hunters' ship, found after their defeat: an advanced human frigate of two decks. Its
/// art is that of the hunters' enemy frigate.
/// </summary>
public class Ship_bountyhunter : Ship
{
	public Ship_bountyhunter()
	{
		this.setupBaseStats(60f, 120f, 24, 8f, 5f, 4);
		this.race = "human";
		this.iconString = "icon_ship_human_bounty1";
		this.detailScanString = "scan_detailed_bounty1";
		this.oulineScanString = "scan_outline_milfrig2";
		this.cost = 90000;
		this.shipName = "Bounty Hunter";
		this.unknownName = "Unknown frigate";
		this.description = "The bounty hunters' ship. Human design, but very advanced.";
		this.debrisAmount = 10;
		this.scanTime = 60f;
		this.size = 3;
		this.cargoPods = 3;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "ship_bountyhunter";
		// Interior map: Assets/Resources/Ships/bountyhunter.tmx, tiles from the human ship tileset.
		this.SetupShipAppearance("Atlases/tileset_humanship", "Ships/", "bountyhunter.tmx", "ship_bountyhunter");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine1 = new ShipEngineEffect();
		engine1.SetAsMedium();
		engine1.x = 328f;
		engine1.y = 48f;
		this.engineeffects.Add(engine1);
		ShipEngineEffect engine2 = new ShipEngineEffect();
		engine2.SetAsMedium();
		engine2.x = 328f;
		engine2.y = 112f;
		this.engineeffects.Add(engine2);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_bountyhunter_d1", new Vector2(53f, 72f));
		this.addDestructionGraphic("ship_bountyhunter_d2", new Vector2(160f, 72f));
		this.addDestructionGraphic("ship_bountyhunter_d3", new Vector2(267f, 72f));
	}
}
