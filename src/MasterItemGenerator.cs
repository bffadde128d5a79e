/*
 * Rebuilds game objects from the text keys stored for them, with one static switch per kind, and
 * each arm constructs a new instance on every call, so two calls never hand back the same object
 * and the class holds no state. The lookups stand alone except for armor: an inventory key with
 * the armor prefix is cut down, passed to generateArmorByString, and the piece found is wrapped in
 * a generic item by GenerateArmorItem. Each switch has its own key space, so one text can name
 * unrelated objects, as "healthpack" does for an inventory item and for a pickup.
 */
using UnityEngine;

/// <summary>
/// Turns the string keys that saves, loot lists, traders, NPCs, map objects and events carry back
/// into game objects. Each key is the one the made class sets on itself (an item's saveName, a
/// gun's or station's saveString, a ship gun's gunString, an armor piece's armorName, a level's
/// saveString), so whatever SaveDataManager writes loads back as the same object. Keys match
/// exactly and are case-sensitive. An unknown key gives null, except for inventory items.
/// </summary>
public class MasterItemGenerator
{
	/// <summary>
	/// An inventory item by its saveName. Ship guns, stations and upgrades hand out the same key
	/// as their inventoryString/inventoryItemString, and a crewman's gun as "inventory_" plus the
	/// gun's saveString; a harvested resource as "inventory_" plus the node's resourceType, and a
	/// piece of armor as "inventory_" plus its armorName. An unknown or null key (a pickup with
	/// nothing to carry, such as ammo or a quest item) gives an empty item with no saveName, which
	/// the callers leave out.
	/// </summary>
	public static CRInventoryItem GenerateInventoryItemByString(string str)
	{
		// A null str matches no case and lands in default without throwing, and the null check
		// there keeps StartsWith from being called on it. A key listed twice would not compile,
		// since C# rejects duplicate case labels.
		switch (str)
		{
			// Ship guns (setupAsGun)
			case "inventory_artillery":
				// Every key in this group is a generateShipGunByString key with "inventory_" in
				// front, so "inventory_missile_two" here pairs with "missile_two" there, and
				// renaming one side breaks that pairing.
				return new CRINVartillery();
			case "inventory_deathbeam":
				return new CRINVdeathbeam();
			case "inventory_disintegrator":
				return new CRINVdisintegrator();
			case "inventory_emp_one":
				return new CRINVemp_human_one();
			case "inventory_ewar_one":
				return new CRINVewar_human_one();
			case "inventory_killswitch":
				return new CRINVkillswitch();
			case "inventory_missile_kaidun":
				return new CRINVmissile_kaidun();
			case "inventory_missile_one":
				return new CRINVmissile_human_one();
			case "inventory_missile_two":
				return new CRINVmissile_human_two();
			case "inventory_nano_Deconstructor":
				return new CRINVnanoDeconstructor();
			case "inventory_nuke":
				return new CRINVnuke();
			case "inventory_overloader":
				return new CRINVoverloader();
			case "inventory_particle_kursha":
				return new CRINVparticle_kursha_one();
			case "inventory_particle_one":
				return new CRINVparticle_human_one();
			case "inventory_particle_two":
				return new CRINVparticle_human_two();
			case "inventory_podone":
				return new CRINVpodone();
			case "inventory_projectile_anoa":
				return new CRINVprojectil_anoa_one();
			case "inventory_projectile_newterra":
				return new CRVINVprojectile_newterra();
			case "inventory_projectile_one":
				return new CRINVprojectile_human_one();
			case "inventory_projectile_two":
				return new CRINVprojectile_human_two();
			// Ship stations (setupAsShipStation)
			case "inventory_station_engineering_huaman_one":
				// These keys are the GenerateStationByString keys with "inventory_" in front, and
				// they keep the "huaman" spelling: "inventory_station_sleep_huaman_three" pairs
				// with "station_sleep_huaman_three".
				return new CRINVengineering_human_one();
			case "inventory_station_engineering_huaman_three":
				return new CRINVengineering_human_three();
			case "inventory_station_engineering_huaman_two":
				return new CRINVengineering_human_two();
			case "inventory_station_entertainment_huaman_one":
				return new CRINVentertainment_human_one();
			case "inventory_station_entertainment_huaman_three":
				return new CRINVentertainment_human_three();
			case "inventory_station_entertainment_huaman_two":
				return new CRINVentertainment_human_two();
			case "inventory_station_food_huaman_one":
				return new CRINVfood_human_one();
			case "inventory_station_food_huaman_three":
				return new CRINVfood_human_three();
			case "inventory_station_food_huaman_two":
				return new CRINVfood_human_two();
			case "inventory_station_medical_huaman_one":
				return new CRINVmedical_human_one();
			case "inventory_station_medical_huaman_three":
				return new CRINVmedical_human_three();
			case "inventory_station_medical_huaman_two":
				return new CRINVmedcial_human_2();
			case "inventory_station_navigation_huaman_one":
				return new CRINVnavigation_human_one();
			case "inventory_station_navigation_huaman_three":
				return new CRINVnavigation_three();
			case "inventory_station_navigation_huaman_two":
				return new CRInvnavigation_human_two();
			case "inventory_station_scanner_huaman_one":
				return new CRINVscanner_human_one();
			case "inventory_station_scanner_huaman_three":
				return new CRINV_scanner_human_three();
			case "inventory_station_scanner_huaman_two":
				return new CRINVscanner_human_two();
			case "inventory_station_sleep_huaman_one":
				return new CRINVsleep_human_one();
			case "inventory_station_sleep_huaman_three":
				return new CRINVsleep_human_three();
			case "inventory_station_sleep_huaman_two":
				return new CRINVsleep_human_two();
			case "inventory_station_tactical_huaman_one":
				return new CRINVtactical_human_one();
			case "inventory_station_tactical_huaman_three":
				return new CRINVtactical_human_3();
			case "inventory_station_tactical_huaman_two":
				return new CRINVtactical_human_two();
			// Crew guns (setupAsPLayerGun)
			case "inventory_gun_ar15":
				// Each key is "inventory_" plus a generatePlayerGunByInt key, e.g.
				// "inventory_gun_gameboy" and "gun_gameboy". The numeric creature keys have no
				// entry here, so "inventory_100" comes out as the empty item.
				return new INVgun_ar15();
			case "inventory_gun_bow":
				return new INVgun_bow();
			case "inventory_gun_conthrow":
				return new INVgun_conthrow();
			case "inventory_gun_flamethrower":
				return new INVgun_flamethrower();
			case "inventory_gun_gameboy":
				return new INVgun_gb();
			case "inventory_gun_googun":
				return new INVgun_googun();
			case "inventory_gun_handcannon":
				return new INVgun_handcannon();
			case "inventory_gun_handgun":
				return new INVgun_standard();
			case "inventory_gun_knife":
				return new INVgun_knife();
			case "inventory_gun_larifle":
				return new INVgun_larifle();
			case "inventory_gun_laspistol":
				return new INVgun_laspistol();
			case "inventory_gun_needlepistol":
				return new INVgun_needlepistol();
			case "inventory_gun_needlerifle":
				return new INVgun_needlerifle();
			case "inventory_gun_oldlasgun":
				return new INVgun_oldlas();
			case "inventory_gun_riotshield":
				return new INVgun_riotshield();
			case "inventory_gun_rocketlauncher":
				return new INVgun_rocketlauncher();
			case "inventory_gun_shotgun":
				return new INVgun_shotgun();
			case "inventory_gun_shrapgun":
				return new INVgun_shrapgun();
			case "inventory_gun_sniper":
				return new INVgun_sniper();
			case "inventory_gun_spear":
				return new INVgun_spear();
			case "inventory_gun_sword":
				return new INVgun_sword();
			// Crew upgrades (setupAsUpgrade)
			case "inventory_hp20":
				// Keys are "inventory_" plus a GenerateUpgradeByString key, so "inventory_psychic"
				// pairs with "psychic". Note that "inventory_krill" gives INVkrill here, while
				// "krill" there gives Upgrade_krill.
				return new INVupgrade_hp20();
			case "inventory_hp50":
				return new invupgrade_hp50();
			case "inventory_krill":
				return new INVkrill();
			case "inventory_psychic":
				return new INVupgrade_psychic();
			case "inventory_shield":
				return new INVupgrade_shield();
			case "inventory_zapzat":
				return new INVupgrade_zapzat();
			// Resources, consumables and keepsakes
			case "armorplates":
				// These keys follow no shared prefix rule with another lookup, and several lack
				// "inventory_" altogether. Each one needs its own case here, since the default
				// resolves only armor keys by prefix.
				return new INVarmorPlates();
			case "dogtreat":
				return new CRINVdogbone();
			case "healthpack":
				return new INVhealthPack();
			case "healthpack20":
				return new INVhealthPack20();
			case "inventory_artifact":
				return new inventory_artifacts();
			case "inventory_data":
				return new inventory_data();
			case "inventory_dna":
				return new inventory_animaldata();
			case "inventory_dynium":
				return new inventory_dynium();
			case "inventory_firestone":
				return new inventory_firestone();
			case "inventory_fruit":
				return new inventory_fruit();
			case "inventory_gas":
				return new inventory_gas();
			case "inventory_gem":
				return new inventory_gem();
			case "inventory_ooze":
				return new inventory_ooze();
			case "inventory_ore":
				return new inventory_ore();
			case "inventory_plant":
				return new inventory_plant();
			case "inventory_puddle":
				return new inventory_puddle();
			case "inventory_pwater":
				return new inventory_pwater();
			case "inventory_scrap":
				return new inventory_scrap();
			case "inventory_snow":
				return new inventory_snow();
			case "inventory_vine":
				return new inventory_vine();
			case "inventory_warrelics":
				return new inventory_warrelics();
			case "pixcoin":
				return new PixCoin();
			default:
				// Armor (setupAsArmor): "inventory_" plus the piece's armorName, the key its
				// getINventoryItemString gives.
				if (str != null && str.StartsWith("inventory_armor_"))
				{
					// Substring drops exactly the ten characters of "inventory_", which leaves the
					// "armor_" prefix the armor lookup expects: "inventory_armor_tau_helmet"
					// becomes "armor_tau_helmet".
					CrewArmor armor = generateArmorByString(str.Substring("inventory_".Length), 0);
					// An armor prefix with a name the armor lookup does not know, such as
					// "inventory_armor_x", gets null back and drops through to the empty item
					// instead of failing.
					if (armor != null)
					{
						// Armor items are assembled from the piece at run time rather than having
						// their own item classes, so any armorName added to generateArmorByString
						// gets an inventory form without a new case here.
						return GenerateArmorItem(armor);
					}
				}
				// Reached by null, by every unlisted key and by an unknown armor name, and each
				// call returns its own new item.
				return new CRInventoryItem();
		}
	}

	/// <summary>
	/// The inventory item a piece of armor turns into when taken off: keyed and drawn by the
	/// piece's inventory string, named after it, flagged for its slot and set up with its
	/// armorName, so that equipping the item gives the same piece back. It does not stack, since
	/// each piece carries its own damage as the item modifier; it costs 100 per point of armor.
	/// </summary>
	static CRInventoryItem GenerateArmorItem(CrewArmor armor)
	{
		// Starts from a plain CRInventoryItem, the same class the empty fallback uses, and gives
		// it every field it needs to act as armor. Nothing here registers the item anywhere.
		CRInventoryItem item = new CRInventoryItem();
		// saveName and sprite both come from the piece's inventory string. For the item to load
		// back, that string has to start with "inventory_armor_", and the rest must be a key
		// generateArmorByString knows, since that is the only route the default branch takes.
		item.saveName = armor.getINventoryItemString();
		item.setSprite(armor.getINventoryItemString());
		// setupAsArmor gets the armorName, which is the key generateArmorByString takes, not the
		// inventory string used for saveName.
		item.setupAsArmor(armor.getArmorName());
		// The three slot flags are copied straight from the piece. This method picks no slot
		// itself, so the item carries whatever combination the piece has set.
		item.isHeadPeice = armor.isHead;
		item.isChestPeice = armor.isTorso;
		item.isLeggings = armor.isLegs;
		// Stat, detail text and price all read armorValueOrig and never armorValue, so armor
		// already taken off the piece does not lower them.
		item.originalItemStat = armor.armorValueOrig;
		// The same name serves as hover text, item name and the start of the detail line: a piece
		// named "Cap" with armorValueOrig 2 shows "Cap. Armor: 2".
		item.hoverInfo = armor.name;
		item.itemName = armor.name;
		item.detailString = armor.name + ". Armor: " + armor.armorValueOrig;
		item.maxStack = 1;
		// With armorValueOrig 3 the cost is 300 and the sell price 150, and a piece with 0 armor
		// costs and sells for 0.
		item.cost = armor.armorValueOrig * 100;
		// Reads item.cost, so it has to follow the cost line; placed earlier, it would halve
		// whatever cost the new item had before this point.
		item.sellCost = item.cost / 2;
		return item;
	}

	/// <summary>
	/// A crewman upgrade by its saveString, which is also the key its inventory item passes to
	/// setupAsUpgrade (stringForItem).
	/// </summary>
	public static CrewmanUpgrade GenerateUpgradeByString(string str)
	{
		// Keys carry no prefix, and GenerateInventoryItemByString's upgrade keys are these with
		// "inventory_" in front, so both lists must change together.
		switch (str)
		{
			case "hp20":
				return new Upgrade_hp20();
			case "hp50":
				return new upgrade_hp50();
			case "krill":
				return new Upgrade_krill();
			case "psychic":
				return new upgrade_psychic();
			case "shield":
				return new Upgrade_shield();
			case "zapzat":
				return new upgrade_zapzat();
			default:
				// Null and unknown keys return null, so a caller has to test the result before
				// using the upgrade.
				return null;
		}
	}

	/// <summary>
	/// An armor piece by its armorName (getArmorName, as saves and NPC map objects hold it). The
	/// modifier is the armor the piece has lost; callers take it off armorValue themselves, so the
	/// piece comes back as its class builds it.
	/// </summary>
	public static CrewArmor generateArmorByString(string str, int modifier)
	{
		// Keys are armor_<set>_<slot>, with the slots spelled helmet, chestpeice, chestpeicetee
		// and leggings exactly as here. GenerateInventoryItemByString passes the part after
		// "inventory_" unchanged, so a respelled key stops matching on both the armor path and the
		// armor-item path.
		switch (str)
		{
			case "armor_blueshorts_leggings":
				return new ARMORblueshorts_legs();
			case "armor_bounty_chestpeice":
				return new ARMORbounty_chest();
			case "armor_bounty_helmet":
				return new ARMORbounty_helmet();
			case "armor_bounty_leggings":
				return new ARMORbounty_legs();
			case "armor_bow_helmet":
				return new ARMORbow();
			case "armor_eyepatch_helmet":
				return new ARMORblackpatch_helmet();
			case "armor_freeze_chestpeice":
				return new ARMORfreeze_chest();
			case "armor_freeze_helmet":
				return new ARMORfreeze_helmet();
			case "armor_freeze_leggings":
				return new ARMORfreeze_legs();
			case "armor_hazmat_chestpeice":
				return new ARMORhazmat_chest();
			case "armor_hazmat_helmet":
				return new AMORhazmat_helmet();
			case "armor_hazmat_leggings":
				return new ARMORhazmat_legs();
			case "armor_holy_chestpeice":
				return new ARMORholy_chest();
			case "armor_holy_helmet":
				return new ARMORholy_helmet();
			case "armor_holy_leggings":
				return new ARMORholy_legs();
			case "armor_klaatu_chestpeice":
				return new ARMORklaatu_chest();
			case "armor_klaatu_helmet":
				return new ARMORklaatu_helmet();
			case "armor_klaatu_leggings":
				return new ARMORklaatu_legs();
			case "armor_mechsuit_chestpeice":
				return new ARMORmechsuit();
			case "armor_piratecoat_chestpeice":
				return new ARMORpiratecoat_chest();
			case "armor_plainblack_leggings":
				return new ARMORplainblack_legs();
			case "armor_plainblue_chestpeicetee":
				return new ARMORplainblue_chesttee();
			case "armor_plainblue_leggings":
				return new ARMORplainblue_legs();
			case "armor_plainbrown_leggings":
				return new ARMORplainbrown_legs();
			case "armor_plaingray_leggings":
				return new ARMORplaingray_legs();
			case "armor_plaingreen_chestpeicetee":
				return new ARMORplaingreen_chesttee();
			case "armor_plainred_chestpeicetee":
				return new ARMORplainred_chesttee();
			case "armor_powerarmor_chestpeice":
				return new ARMORpowerarmor_chest();
			case "armor_redbandana_helmet":
				return new ARMORredbandana_helmet();
			case "armor_scanner_helmet":
				return new ARMORscanner_head();
			case "armor_spacesuit_chestpeice":
				return new ARMORspacesuit_chest();
			case "armor_spacesuit_helmet":
				return new ARMORspacesuit_helmet();
			case "armor_spacesuit_leggings":
				return new ARMORspacesuit_legs();
			case "armor_spelunky_helmet":
				return new ARMORspelunky_hat();
			case "armor_standardarmor_chestpeice":
				return new ARMORstandardarmor_chest();
			case "armor_standardarmor_helmet":
				return new ARMORstandardarmor_helmet();
			case "armor_standardarmor_leggings":
				return new ARMORstandardarmor_legs();
			case "armor_tau_chestpeice":
				return new ARMORtau_chest();
			case "armor_tau_helmet":
				return new ARMORtau_helmet();
			case "armor_tau_leggings":
				return new ARMORtau_legs();
			case "armor_tribal_chestpeice":
				return new ARMORtribal_chest();
			case "armor_tribal_helmet":
				return new ARMORtribal_helmet();
			case "armor_tribal_leggings":
				return new ARMORtribal_legs();
			case "armor_wildarmor_chestpeice":
				return new ARMORwildarmor_chest();
			case "armor_wildarmor_helmet":
				return new ARMORwildarmor_helmet();
			case "armor_wildarmor_leggings":
				return new ARMORwildarmor_legs();
			case "armor_zero_helmet":
				return new ARMORzerohelmet();
			default:
				// Also reached from GenerateInventoryItemByString's armor branch, which turns this
				// null into an empty item rather than passing it on.
				return null;
		}
	}

	/// <summary>
	/// A pickup by its saveString, the name a map object, loot list or dialogue choice gives.
	/// The coin keys give a Coin of that metal. Unknown names give null, which the callers skip.
	/// </summary>
	public static DroppableItem generateDropItemByString(string str)
	{
		// Declared once ahead of the switch because all case sections share one scope, so a
		// declaration in each coin arm would clash; each arm assigns it before use.
		Coin coin;
		// Null or an unknown name returns null. A key is never trimmed or lower-cased, so "Coin"
		// or "coin " will not match.
		switch (str)
		{
			case "coin":
				// The plain "coin" key returns a Coin untouched by any SetAs call, so its metal is
				// whatever the Coin constructor leaves.
				return new Coin();
			case "ccoin":
				// Copper, silver and gold coins are the same class, set up after construction and
				// before return, so for these keys the caller never sees a coin in its constructed
				// state.
				coin = new Coin();
				coin.SetAsCopper();
				return coin;
			case "scoin":
				coin = new Coin();
				coin.SetAsSilver();
				return coin;
			case "gcoin":
				coin = new Coin();
				coin.SetAsGold();
				return coin;
			case "ammo":
				return new ammo();
			case "drop_ar15":
				return new DROPar15();
			case "drop_archer":
				return new DROPgunbow();
			case "drop_bhkey":
				return new DROPreekompensa();
			case "drop_bo":
				return new DROPbo();
			case "drop_bounty_chest":
				return new DROPbountychest();
			case "drop_bounty_head":
				return new DROPbountyhead();
			case "drop_bounty_legs":
				return new DROPbountylegs();
			case "drop_brain":
				return new DROPbrain();
			case "drop_brandkey":
				return new DROPkey_brand();
			case "drop_charm":
				return new DROPcharm();
			case "drop_comic":
				return new DROPComic();
			case "drop_dogtreat":
				return new DROPdogtreat();
			case "drop_dynamite":
				return new DROPkeydynamite();
			case "drop_eng":
				return new DROPhumaneng();
			case "drop_flamethrower":
				return new DROPflamethrower();
			case "drop_floppy":
				return new DROPfloppy();
			case "drop_freeze_helmet":
				// Armor pickup keys follow no single pattern (drop_freeze_helmet,
				// drop_freezechest, drop_holyhead, drop_klaatuhelmet), so each key has to be
				// copied exactly rather than built from the armor name.
				return new DROPhelmet_freeze();
			case "drop_freeze_legs":
				return new DROPlegs_freeze();
			case "drop_freezechest":
				return new DROPfreeze_chest();
			case "drop_gameboy":
				return new DROPgameboy();
			case "drop_googun":
				return new DROPgoogun();
			case "drop_handcannon":
				return new DROPbountygun();
			case "drop_hazmat_chest":
				return new DROPchest_hazmat();
			case "drop_hazmat_helmet":
				return new DROPhelmet_hazmat();
			case "drop_hazmat_legs":
				return new DROPpants_hazmat();
			case "drop_healthpack20":
				return new DROPhealthpack20();
			case "drop_holychest":
				return new DROPchest_holy();
			case "drop_holyhead":
				return new DROPhelmet_holy();
			case "drop_holylegs":
				return new DROPlegs_holy();
			case "drop_hp20":
				return new DROPhp20();
			case "drop_hp50":
				return new DROPhp50();
			case "drop_klaatuchest":
				return new DROPchest_klaatu();
			case "drop_klaatuhelmet":
				return new DROPhelmet_klaatu();
			case "drop_klaatulegs":
				return new DROPpants_klaatu();
			case "drop_krill":
				return new DROPkrill();
			case "drop_larifle":
				return new DROPlarifle();
			case "drop_lasp":
				return new DROPlaserpistol();
			case "drop_mask":
				return new DROPmask();
			case "drop_mechsuit":
				return new DROPmechsuit();
			case "drop_nav":
				return new DROPhumannav();
			case "drop_needlepistol":
				return new DROPneedlePistol();
			case "drop_oldlas":
				return new DROPoldlas();
			case "drop_paper":
				return new DROPpaper();
			case "drop_penny":
				return new drop_penny();
			case "drop_pin":
				return new Droppin();
			case "drop_powerarmor":
				return new DROParmor_powerarmor();
			case "drop_psychic":
				return new DROPpsychic();
			case "drop_redtee":
				return new DROPredtee();
			case "drop_repplates":
				return new DROPrepairplate();
			case "drop_riotshield":
				return new DROPshield();
			case "drop_rocketlauncher":
				return new DROProcketlauncher();
			case "drop_scan":
				return new DROPhumanscan();
			case "drop_scanarmor":
				return new DROPscanarm();
			case "drop_shield":
				return new DROPshield1();
			case "drop_shrapgun":
				return new DROPshrapgun();
			case "drop_skkey":
				return new DROPkey_sakari();
			case "drop_skull":
				return new DROPskull();
			case "drop_sniper":
				return new DROPsniperRifle();
			case "drop_spacesuit_chest":
				return new DROPchestpeice_spacesuit();
			case "drop_spacesuit_head":
				return new DROPhelmet_spacesuit();
			case "drop_spacesuit_legs":
				return new DROPpants_spacesuit();
			case "drop_spear":
				return new DROPspear();
			case "drop_standardarmor_chest":
				return new DROPchest_standardarmor();
			case "drop_standardarmor_head":
				return new DROPhelmet_standardarmor();
			case "drop_standardarmor_legs":
				return new DROPpants_standardarmor();
			case "drop_stove":
				return new DROPstove();
			case "drop_sword":
				return new DROPsword();
			case "drop_tau_chest":
				return new DROPchest_tau();
			case "drop_tau_head":
				return new DROPhelmet_tau();
			case "drop_tau_legs":
				return new DROPpants_tau();
			case "drop_ticket":
				return new DropTicket();
			case "drop_tribal_chest":
				return new DROPchest_tribal();
			case "drop_tribal_head":
				return new DROPhelmet_tribal();
			case "drop_tribal_legs":
				return new DROPlegs_tribal();
			case "drop_wanted":
				return new DROPwanted();
			case "drop_wd":
				return new DROPworrydoll();
			case "drop_wildarmor_chest":
				return new DROPchest_wildarmor();
			case "drop_wildarmor_head":
				return new DROPhelmet_wildarmor();
			case "drop_wildarmor_legs":
				return new DROPpants_wildarmor();
			case "drop_zapzat":
				return new DROPzapzat();
			case "drop_zero":
				return new DROPzero();
			case "dropitem_cassette":
				return new DROPcassette();
			case "dropitem_oloke":
				return new DROPkey_oloke();
			case "dropitem_ottkey":
				return new DROPottcard();
			case "healthpack":
				// The pickup for "healthpack" is a healthPack, a different class from the
				// INVhealthPack the inventory lookup builds from the same text.
				return new healthPack();
			case "interstellaria1":
				return new interstellaria1();
			case "xiwang_note":
				return new drop_xiwang_finalNote();
			default:
				return null;
		}
	}

	/// <summary>
	/// A crewman's or creature's gun by its saveString: "gun_..." for crew guns (the key their
	/// inventory item passes to setupAsPLayerGun) and the numbers 100 to 103 for creature attacks.
	/// "102" and "103" are also set by kickPush and Exploder; the key gives Pusha and SnakeBite.
	/// </summary>
	public static PlayerGun generatePlayerGunByInt(string str)
	{
		// Keys are compared as text and never parsed as numbers, so "100" matches while "0100" or
		// " 100" does not.
		switch (str)
		{
			// Creature attacks share this switch with the crew guns, so a new crew gun key must
			// not reuse "100" to "103".
			case "100":
				return new SmallBite();
			case "101":
				return new MinorBuster();
			case "102":
				return new Pusha();
			case "103":
				return new SnakeBite();
			// Crew gun keys are the inventory keys without "inventory_": "inventory_gun_sniper"
			// there pairs with "gun_sniper" here.
			case "gun_ar15":
				return new Ar15();
			case "gun_bow":
				return new GUNbow();
			case "gun_conthrow":
				return new Conthrow();
			case "gun_flamethrower":
				return new Flamethrower();
			case "gun_gameboy":
				return new GBgun();
			case "gun_googun":
				return new GooGun();
			case "gun_handcannon":
				return new HandCannon();
			case "gun_handgun":
				return new HandGun();
			case "gun_knife":
				return new Knife();
			// "gun_krill" has no "inventory_gun_krill" counterpart, and "inventory_krill" in the
			// inventory lookup gives an upgrade item, not this gun.
			case "gun_krill":
				return new Krill();
			case "gun_larifle":
				return new LeverActionRifle();
			case "gun_laspistol":
				return new LasPistol();
			case "gun_needlepistol":
				return new NeedlePistol();
			case "gun_needlerifle":
				return new NeedleRifle();
			case "gun_oldlasgun":
				return new OldLasGun();
			case "gun_riotshield":
				return new RiotShield();
			case "gun_rocketlauncher":
				return new RocketLauncher();
			case "gun_shotgun":
				return new Shotgun();
			case "gun_shrapgun":
				return new ShrapGun();
			case "gun_sniper":
				return new SniperRifle();
			case "gun_spear":
				return new Spear();
			case "gun_sword":
				return new Sword();
			default:
				// Null and unknown keys return null, and there is no fallback gun.
				return null;
		}
	}

	/// <summary>
	/// A ship gun by its gunString, which saves write and its inventory item passes to setupAsGun.
	/// </summary>
	public static ShipGun generateShipGunByString(string str)
	{
		// Keys are the inventory ship gun keys minus "inventory_", including the capital D of
		// "nano_Deconstructor", which must match case for case.
		switch (str)
		{
			case "artillery":
				return new GUNArtillery();
			case "deathbeam":
				return new GUNdeathbeam();
			case "disintegrator":
				return new GUNdisintegrator();
			case "emp_one":
				return new GUNempclassone();
			case "ewar_one":
				return new GUNewarclassone();
			case "killswitch":
				return new GUNkillswitch();
			case "missile_kaidun":
				return new GUNmissileKaidun();
			case "missile_one":
				return new GUNmissileClassOne();
			case "missile_two":
				return new GunMissileClassTwo();
			case "nano_Deconstructor":
				return new GUNnanodeconstructor();
			case "nuke":
				return new GUNnuke();
			case "overloader":
				return new GUNoverloader();
			case "particle_kursha":
				return new GUNparticleKursha();
			case "particle_one":
				return new GUNparticleClassOne();
			case "particle_two":
				return new GUNparticleclasstwo();
			case "podone":
				return new GUNpod_one();
			case "projectile_anoa":
				return new GUNprojectileANOA();
			case "projectile_newterra":
				return new GUNprojectile_newterra();
			case "projectile_one":
				return new GUNprojectileClassOne();
			case "projectile_two":
				return new GUNprojectileClassTWo();
			default:
				return null;
		}
	}

	/// <summary>
	/// A ship station by its saveString, which saves write and its inventory item passes to
	/// setupAsShipStation.
	/// </summary>
	public static Stations GenerateStationByString(string str)
	{
		// Keys follow station_<role>_huaman_<one|two|three>, and the tier word is what is stored.
		// So "station_engineering_huaman_three" gives STATIONengineering3, even though the tier
		// one and two classes end in _human.
		switch (str)
		{
			case "station_engineering_huaman_one":
				return new STATIONengineering1_human();
			case "station_engineering_huaman_three":
				return new STATIONengineering3();
			case "station_engineering_huaman_two":
				return new STATIONengineering2_human();
			case "station_entertainment_huaman_one":
				return new STATIONentertainment1_human();
			case "station_entertainment_huaman_three":
				return new STATIONentertainment3();
			case "station_entertainment_huaman_two":
				return new STATIONentertainment2_human();
			case "station_food_huaman_one":
				return new STATIONfood1_human();
			case "station_food_huaman_three":
				return new STATIONfood3();
			case "station_food_huaman_two":
				return new STATIONfood2_human();
			case "station_medical_huaman_one":
				return new STATIONmedical_human();
			case "station_medical_huaman_three":
				return new STATIONmedical3();
			case "station_medical_huaman_two":
				return new STATIONmedical_human2();
			case "station_navigation_huaman_one":
				return new STATIONnavigation1_human();
			case "station_navigation_huaman_three":
				return new STATIONnavigation3();
			case "station_navigation_huaman_two":
				return new STATIONnavigation2_human();
			case "station_scanner_huaman_one":
				return new STATIONscanner1_human();
			case "station_scanner_huaman_three":
				return new STATIONscanner3();
			case "station_scanner_huaman_two":
				return new STATIONscanner2_human();
			case "station_sleep_huaman_one":
				return new STATIONsleep1_human();
			case "station_sleep_huaman_three":
				return new STATION_sleep3();
			case "station_sleep_huaman_two":
				return new STATIONsleep2_human();
			case "station_tactical_huaman_one":
				return new STATIONtactical1_human();
			case "station_tactical_huaman_three":
				return new STATIONtactical3();
			case "station_tactical_huaman_two":
				return new STATIONtactical2_human();
			default:
				return null;
		}
	}

	/// <summary>
	/// A planet or station level by its saveString, as the star map's drop zones, explorable
	/// events and saves name it (e.g. "tutorialLevel" for Trenzalore).
	/// </summary>
	public static PlanetMap generatePlanetLevelByString(string str)
	{
		// Many keys differ from their class names, e.g. "finale" gives Zoo_end, "wiegre" gives
		// station_wiegre and "pixcoin" gives Robar. So a level has to be looked up by the key
		// stored for it, never by its class name.
		switch (str)
		{
			case "aibit_main":
				return new Aibit_caverns();
			case "aibit_nest":
				return new Aibit_Nest();
			case "ark1":
				return new ark1();
			case "asteroidFive":
				return new asteroid_5();
			case "asteroidFour":
				return new asteroid_4();
			case "asteroidOne":
				return new asteroid_1();
			case "asteroidSix":
				return new asteroid_6();
			case "asteroidThree":
				return new asteroid_3();
			case "asteroidTwo":
				return new asteroid_2();
			case "ayudar":
				return new ayudar();
			case "brand_field":
				return new Brand_field();
			case "brand_settlement":
				return new Brand_settlement();
			case "brand_warehouse":
				return new Brand_warehouse();
			case "cylus_hills":
				return new Cylus_hills();
			case "cylus_temple":
				return new Cylus_temple();
			case "eshou":
				return new Eshou();
			case "finale":
				return new Zoo_end();
			case "gadaad":
				return new Gadaad_Facility();
			case "ghfi_caves":
				return new Ghfi_cave();
			case "ghfi_city":
				return new Ghfi_city();
			case "ghfi_factory":
				return new Ghfi_factory();
			case "ghfi_valley":
				return new Ghfi_valley();
			case "herafor":
				return new Herafor();
			case "homebase":
				return new HomeBase();
			case "horizon":
				return new Horizon();
			case "humanderelict1":
				return new derelict_1();
			case "humanderelict2":
				return new derelict_2();
			case "kibou":
				return new Kibou();
			case "kuten":
				return new Kuten();
			case "newterra_hermit":
				return new Newterra_hermit();
			case "newterra_village":
				return new Newterra_village();
			case "oloke_city":
				return new Oloke_City();
			case "oloke_jungle":
				return new Oloke_Jungle();
			case "ott_cave":
				return new ott_cave();
			case "ott_facility":
				return new ott_hideout();
			case "ott_trenches":
				return new ott_trenches();
			case "pixcoin":
				return new Robar();
			case "reekompensa":
				return new Reekompensa();
			case "sakari_colonya":
				return new Sakari_coloyA();
			case "sakari_colonyb":
				return new Sakari_colonyB();
			case "sakari_home":
				return new Sakari_Home();
			case "sakari_home2":
				return new Sakari_home2();
			case "sakari_plains":
				return new Sakari_plains();
			case "stadam":
				return new Stadam();
			case "station_anoa":
				return new station_anoa();
			case "station_casino":
				return new station_casino();
			case "station_cyla":
				return new station_cyla();
			case "station_delna":
				return new station_delna();
			case "station_eshk":
				return new station_eshk();
			case "station_ongmon":
				return new station_ongmon();
			case "station_paren":
				return new station_paren();
			case "station_yunqi":
				return new station_yunqi();
			case "tsaaraa":
				return new Tsaaraa();
			case "tutorialLevel":
				return new Trenzalore();
			case "ulu":
				return new Ulu();
			case "wiegre":
				return new station_wiegre();
			case "xiwang_caves":
				return new Xiwang_Caves();
			case "xiwang_hills":
				return new Xiwang_overworld();
			case "xiwang_underground":
				return new Xiwang_undergound();
			case "zephyr":
				return new Zephyr_colony();
			case "zoo":
				return new Zoo_zoo();
			default:
				return null;
		}
	}
}
