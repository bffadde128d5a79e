using UnityEngine;

/// <summary>
/// Human frigate hull: two decks of two rooms joined by an elevator; the enemy frigate, the bounty
/// hunter and the experimental ship build on it.
/// </summary>
public class ship_human_frigate_two : Ship
{
	public ship_human_frigate_two()
	{
		this.setupBaseStats(30f, 90f, 20, 8f, 3f, 3);
		this.race = "human";
		this.iconString = "icon_ship_human_frigate_two";
		this.detailScanString = "scan_detailed_milfrig2";
		this.oulineScanString = "scan_outline_milfrig2";
		this.cost = 60000;
		this.shipName = "Human Frigate II";
		this.unknownName = "Unknown frigate";
		this.description = "A two deck human frigate.";
		this.debrisAmount = 10;
		this.scanTime = 60f;
		this.size = 3;
		this.cargoPods = 3;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "human_frigate_two";
		// Interior map: Assets/Resources/Ships/human_frigate_two.tmx, tiles from the human ship tileset.
		this.SetupShipAppearance("Atlases/tileset_humanship", "Ships/", "human_frigate_two.tmx", "ship_human_frigate_two");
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
		this.addDestructionGraphic("ship_human_frigate_two_d1", new Vector2(53f, 72f));
		this.addDestructionGraphic("ship_human_frigate_two_d2", new Vector2(160f, 72f));
		this.addDestructionGraphic("ship_human_frigate_two_d3", new Vector2(267f, 72f));
	}
}
