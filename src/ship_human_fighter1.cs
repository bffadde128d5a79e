using UnityEngine;

/// <summary>
/// Human A3 fighter hull: a single cockpit room. The probe builds on it.
/// </summary>
public class ship_human_fighter1 : Ship
{
	public ship_human_fighter1()
	{
		this.setupBaseStats(0f, 15f, 8, 8f, 4f, 3);
		this.race = "human";
		this.iconString = "icon_ship_human_fighter1";
		this.detailScanString = "scan_detailed_milsmall";
		this.oulineScanString = "scan_outline_milsmall";
		this.cost = 15000;
		this.shipName = "Human A3 Fighter";
		this.unknownName = "Unknown fighter";
		this.description = "A small human fighter with a single cabin.";
		this.debrisAmount = 8;
		this.addItemToLootList("inventory_projectile_one", "projectile");
		this.addItemToLootList("armorplates", "repair plates");
		this.scanTime = 23f;
		this.size = 1;
		this.cargoPods = 1;
		// The key ShipGenerator.generateShipByString maps back to this hull.
		this.shipSaveName = "human_fighter1";
		// Interior map: Assets/Resources/Ships/human_fighter1.tmx, tiles from the human ship tileset.
		this.SetupShipAppearance("Atlases/tileset_humanship", "Ships/", "human_fighter1.tmx", "ship_human_fighter1");
		// Engine glow at the stern of each deck; ships face left.
		ShipEngineEffect engine = new ShipEngineEffect();
		engine.SetAsSmall();
		engine.x = 136f;
		engine.y = 48f;
		this.engineeffects.Add(engine);
		// Hull pieces thrown apart when the ship is destroyed.
		this.addDestructionGraphic("ship_human_fighter1_d1", new Vector2(32f, 40f));
		this.addDestructionGraphic("ship_human_fighter1_d2", new Vector2(96f, 40f));
	}
}
