using UnityEngine;

/// <summary>
/// Human freighter hull: two decks with cargo holds below, joined by an elevator; the shipyard only
/// lists it after the kss event.
/// </summary>
public class Ship_human_Freighter : Ship
{
	public Ship_human_Freighter()
	{
		this.setupBaseStats(10f, 80f, 16, 8f, 2f, 2);
		this.race = "human";
		this.iconString = "icon_ship_human_freighter";
		this.detailScanString = "scan_detailed_civfreighter";
		this.oulineScanString = "scan_outline_civfreighter";
		this.cost = 40000;
		this.shipName = "Human Freighter";
		this.unknownName = "Unknown freighter";
		this.description = "A slow human freighter with plenty of cargo space.";
		this.debrisAmount = 10;
		this.scanTime = 45f;
		this.size = 2;
		this.cargoPods = 6;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "human_freighter";
		// Interior map: Assets/Resources/Ships/human_freighter.tmx, tiles from the human ship tileset.
		this.SetupShipAppearance("Atlases/tileset_humanship", "Ships/", "human_freighter.tmx", "ship_human_freighter");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine1 = new ShipEngineEffect();
		engine1.SetAsMedium();
		engine1.x = 360f;
		engine1.y = 48f;
		this.engineeffects.Add(engine1);
		ShipEngineEffect engine2 = new ShipEngineEffect();
		engine2.SetAsMedium();
		engine2.x = 360f;
		engine2.y = 112f;
		this.engineeffects.Add(engine2);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_human_freighter_d1", new Vector2(59f, 72f));
		this.addDestructionGraphic("ship_human_freighter_d2", new Vector2(176f, 72f));
		this.addDestructionGraphic("ship_human_freighter_d3", new Vector2(293f, 72f));
	}
}
