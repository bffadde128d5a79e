/*
 * A harvestable map node. Its constructor picks random base and overlay sprite variants and, from
 * the type string, sets display text, harvest sound, output resource and meter rate. Callers
 * harvest by calling updateMeter repeatedly; the meter shows on use and sets pleaseTakeItem once
 * complete. hideMeter hides the meter, and getInventoryItem builds the reward from resourceType.
 */
using System;
using Rewired;
using UnityEngine;

public class ResourceNode : CRinteractable
{
	private meter takeMeter;

	protected string resourceType;

	public string name;

	public bool pleaseTakeItem;

	public bool isObjective;

	public bool usesRandomSound;

	public bool collided;

	public bool unreachable;

	public Vector2 oPos = new Vector2(0f, 0f);

	/// <summary>
	/// The default meter rate for types that don't set their own, such as ore, dynium and
	/// firestone.
	/// </summary>
	public float updateAmount = 0.4f;

	public ResourceNode(string baseImage, string type)
	{
		soundString = string.Empty;
		isAttention = true;
		isHarvestable = true;
		// The integer Random.Range excludes its maximum, so variant runs 1 to 4.
		int variant = UnityEngine.Random.Range(0, 4);
		variant++;
		if (variant > 4)
		{
			variant = 4;
		}
		// Fruit nodes reuse the vine base sprite but still get a fruit overlay.
		if (baseImage != "fruit")
		{
			setSprite("resource_base_" + baseImage + variant);
		}
		else
		{
			setSprite("resource_base_vine" + variant);
		}
		resourceType = type;
		variant = UnityEngine.Random.Range(0, 4);
		variant++;
		if (variant > 4)
		{
			variant = 4;
		}
		FSprite fSprite = null;
		// Gas and war relic nodes get no overlay, which leaves fSprite null.
		if (baseImage != "gas" && baseImage != "warrelics")
		{
			fSprite = new FSprite("resource_mod_" + baseImage + variant);
			AddChild(fSprite);
		}
		setupOutline();
		setOutlineColor(Color.blue);
		setID(type);
		// The meter sits 32 above the node and stays hidden until the first updateMeter call.
		takeMeter = new meter();
		takeMeter.y = 32f;
		AddChild(takeMeter);
		takeMeter.isVisible = false;
		// A type that matches no branch keeps name null, soundString empty and the 0.4 rate. Vine
		// and bluevine both give resourceType "vine", and guano and singingbeetles give "dna".
		if (type == "ore")
		{
			name = "precious ore";
			detailString = "This rock might contain valuable ore";
			resourceType = "ore";
			soundString = "harvest_ore_";
			usesRandomSound = true;
		}
		else if (type == "plant")
		{
			name = "Rare plants";
			detailString = "This plant might contain rare herbs";
			updateAmount = 0.6f;
			resourceType = "plant";
			soundString = "harvest_plant_";
			usesRandomSound = true;
		}
		else if (type == "vine" || type == "bluevine")
		{
			name = "Valuable roots";
			detailString = "These vines look like they can be taken";
			// 500 is 1250 times the default 0.4, so each updateMeter call moves the meter that
			// much further.
			updateAmount = 500f;
			resourceType = "vine";
			soundString = "harvest_plant_";
			usesRandomSound = true;
		}
		else if (type == "scrap")
		{
			name = "Scrap Parts";
			detailString = "This pile might contain valuable scrap";
			updateAmount = 0.6f;
			soundString = "harvest_scrap_";
			usesRandomSound = true;
			resourceType = "scrap";
		}
		else if (type == "data")
		{
			name = "data";
			detailString = "There might be valuable data here";
			updateAmount = 0.5f;
			resourceType = "data";
			soundString = "harvest_data_";
			usesRandomSound = true;
		}
		else if (type == "guano" || type == "singingbeetles")
		{
			name = "DNA";
			detailString = "There might be intersting animal data here";
			updateAmount = 0.6f;
			if (type == "guano")
			{
				setAbsoluteBaseSpritePositionIncontainter(0f, -3f);
				fSprite.y = -3f;
			}
			if (type == "singingbeetles")
			{
				updateAmount = 500f;
			}
			resourceType = "dna";
			soundString = "harvest_goo_";
			usesRandomSound = true;
		}
		else if (type == "artifact")
		{
			resourceType = "artifact";
			name = "Artifacts";
			detailString = "This oddity might have some value";
			updateAmount = 0.3f;
			// Artifact and gas nodes leave usesRandomSound false, so "mine" plays with no number
			// appended.
			soundString = "mine";
		}
		else if (type == "ooze")
		{
			name = "The Ooze";
			detailString = "This pile of ooze needs to be cleaned up.";
			updateAmount = 500f;
			resourceType = "ooze";
			soundString = "harvest_goo_";
			usesRandomSound = true;
		}
		else if (type == "snow")
		{
			name = "Snow";
			detailString = "A pile of snow. Could be picked up and stored";
			updateAmount = 500f;
			soundString = "harvest_snow_";
			usesRandomSound = true;
			resourceType = "snow";
			setAbsoluteBaseSpritePositionIncontainter(0f, -3f);
			if (fSprite != null)
			{
				fSprite.y = -3f;
			}
		}
		else if (type == "fruit")
		{
			name = "Fruit";
			detailString = "These seem edible, and ready to be picked!";
			updateAmount = 500f;
			soundString = "harvest_plant_";
			usesRandomSound = true;
			resourceType = "fruit";
		}
		else if (type == "dynium")
		{
			name = "Raw Dynium";
			detailString = "There appears to be raw dynium between these rocks";
			resourceType = "dynium";
			soundString = "harvest_ore_";
			usesRandomSound = true;
		}
		else if (type == "pwater")
		{
			name = "water";
			detailString = "There seems to be purified water here";
			updateAmount = 0.8f;
			resourceType = "pwater";
			soundString = "harvest_water_";
			usesRandomSound = true;
		}
		else if (type == "firestone")
		{
			name = "Fire Stone";
			detailString = "There is a strange firey stone here.";
			resourceType = "firestone";
			soundString = "harvest_ore_";
			usesRandomSound = true;
		}
		else if (type == "gas")
		{
			name = "Gas";
			detailString = "These gas deposits could be very valuable.";
			resourceType = "gas";
			updateAmount = 0.8f;
			soundString = "mine";
		}
		else if (type == "warrelics")
		{
			name = "War Relic";
			detailString = "There might be valuable relics here.";
			resourceType = "warrelics";
			updateAmount = 0.6f;
			soundString = "harvest_scrap_";
			usesRandomSound = true;
		}
		addSelector();
		giveSelectorText("click");
	}

	public void adjustVolume(float vol)
	{
		takeMeter.volume = vol;
	}

	private string getRandomScrap()
	{
		int roll = UnityEngine.Random.Range(0, 2);
		if (roll == 0)
		{
			return "gear";
		}
		if (roll == 1)
		{
			return "pipes";
		}
		if (roll == 2)
		{
			return "screen";
		}
		return "gear";
	}

	private string getRandomGem()
	{
		int roll = UnityEngine.Random.Range(0, 4);
		if (roll == 0)
		{
			return "gold";
		}
		if (roll == 1)
		{
			return "silver";
		}
		if (roll == 2)
		{
			return "emerald";
		}
		if (roll == 3)
		{
			return "ruby";
		}
		if (roll == 4)
		{
			return "sapphire";
		}
		return "sapphire";
	}

	public void getAlert()
	{
	}

	public void updateMeter(float extra)
	{
		string sound = soundString;
		if (usesRandomSound)
		{
			// Appends 01 to 05, so "harvest_ore_" becomes, for example, "harvest_ore_03".
			int variant = UnityEngine.Random.Range(0, 5);
			variant++;
			if (variant > 5)
			{
				variant = 5;
			}
			sound += ("0" + variant);
		}
		// Progress is scaled by modspeed and frame time; a negative extra larger than updateAmount
		// is clamped to zero instead of draining the meter.
		float progress = (updateAmount + extra) * SettingsManager.modspeed * Time.deltaTime;
		if (progress < 0f)
		{
			progress = 0f;
		}
		takeMeter.updateMeter(progress, sound);
		if (!takeMeter.isVisible)
		{
			takeMeter.isVisible = true;
		}
		if (takeMeter.isComplete)
		{
			takeMeter.isVisible = false;
			pleaseTakeItem = true;
		}
	}

	public void hideMeter()
	{
		if (takeMeter.isVisible)
		{
			takeMeter.isVisible = false;
		}
	}

	public CRInventoryItem getInventoryItem()
	{
		// For a guano node this looks up "inventory_dna", the same string inventory_animaldata
		// uses as its saveName.
		CRInventoryItem cRInventoryItem = MasterItemGenerator.GenerateInventoryItemByString("inventory_" + resourceType);
		return cRInventoryItem;
	}

	protected void setID(string prefix)
	{
		// Appends three numbers from 0 to 99 to the prefix, so "ore" with 5, 42 and 7 gives
		// "ore5427".
		id = string.Concat(prefix, UnityEngine.Random.Range(0, 100), UnityEngine.Random.Range(0, 100), UnityEngine.Random.Range(0, 100));
	}
}
