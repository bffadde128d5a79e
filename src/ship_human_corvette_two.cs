using UnityEngine;

/// <summary>
/// Second human corvette hull: one deck, two rooms, three gun slots; the second human and the
/// terran enemy corvettes build on it.
/// </summary>
public class ship_human_corvette_two : Ship
{
	public ship_human_corvette_two()
	{
		this.setupBaseStats(20f, 60f, 14, 8f, 3.5f, 3);
		this.race = "human";
		this.iconString = "icon_ship_human_corvette_two";
		this.detailScanString = "scan_detailed_milcorv2";
		this.oulineScanString = "scan_outline_milcorv2";
		this.cost = 35000;
		this.shipName = "Human Corvette II";
		this.unknownName = "Unknown corvette";
		this.description = "An improved human corvette with a third gun slot.";
		this.debrisAmount = 9;
		this.scanTime = 40f;
		this.size = 2;
		this.cargoPods = 2;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "human_corvette_two";
		// Interior map: Assets/Resources/Ships/human_corvette_two.tmx, tiles from the human ship tileset.
		this.SetupShipAppearance("Atlases/tileset_humanship", "Ships/", "human_corvette_two.tmx", "ship_human_corvette_two");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine = new ShipEngineEffect();
		engine.SetAsMedium();
		engine.x = 264f;
		engine.y = 48f;
		this.engineeffects.Add(engine);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_human_corvette_two_d1", new Vector2(43f, 40f));
		this.addDestructionGraphic("ship_human_corvette_two_d2", new Vector2(128f, 40f));
		this.addDestructionGraphic("ship_human_corvette_two_d3", new Vector2(213f, 40f));
	}
}
