using UnityEngine;

/// <summary>
/// An item in cargo or a crewman's hands, shown by its icon sprite. A subclass sets its names,
/// prices and stack size and calls one setupAs* method to say what the item turns into: a ship gun,
/// a crewman's gun, a ship station, a crew upgrade or a piece of armor (stringForItem gives that
/// thing's key; armor also sets its slot flag). Items of one kind stack up to maxStack; the count
/// shows on the icon.
/// </summary>
public class CRInventoryItem : CRInfoObject
{
	/// <summary>
	/// Key the item is saved and generated under.
	/// </summary>
	public string saveName = string.Empty;

	public string itemName = string.Empty;

	public int cost;

	public int sellCost;

	public int maxStack = 1;

	/// <summary>
	/// Slot the item sits in (gun and armor slots use small numbers); callers set it.
	/// </summary>
	public int inventorySlot;

	/// <summary>
	/// Which cargo area holds the item; callers set it.
	/// </summary>
	public int cargoPodIndex;

	/// <summary>
	/// A ship gun, fitted in a ship's gun slots.
	/// </summary>
	public bool isEquip;

	public bool isPlayerGun;

	public bool isUpgrade;

	public bool isHeadPeice;

	public bool isChestPeice;

	public bool isLeggings;

	/// <summary>
	/// Used on the ship only (such as armor plates), never by a crewman.
	/// </summary>
	public bool isSpaceShipOnly;

	public bool heals;

	public float healAmount;

	/// <summary>
	/// The full value of the stat the modifier is taken from (an armor piece's original armor),
	/// so callers can tell how worn the item is.
	/// </summary>
	public float originalItemStat;

	private int stackCount = 1;

	private bool isStation;

	/// <summary>
	/// Key of the gun, station or upgrade the item stands for.
	/// </summary>
	private string itemString = string.Empty;

	/// <summary>
	/// Damage or spent ammo carried by the item while it is not equipped: armor lost, or ammo
	/// used.
	/// </summary>
	private float itemModifier;

	private FLabel stackLabel;

	public CRInventoryItem()
	{
	}

	/// <summary>
	/// How many of the item this stack holds; the icon shows the count when it is above one.
	/// </summary>
	public int numberInStack
	{
		get
		{
			return stackCount;
		}
		set
		{
			stackCount = value;
			showStackCount();
		}
	}

	/// <summary>
	/// Adds amount (negative to take away) to the stack.
	/// </summary>
	public void updateStacks(int amount)
	{
		numberInStack = stackCount + amount;
	}

	private void showStackCount()
	{
		if (stackCount > 1)
		{
			if (stackLabel == null)
			{
				stackLabel = new FLabel("emulogic", string.Empty);
				stackLabel.scale = 0.5f;
				stackLabel.alignment = FLabelAlignment.Right;
				AddChild(stackLabel);
			}
			stackLabel.text = stackCount.ToString();
			stackLabel.x = width / 2f;
			stackLabel.y = -(height / 2f) + 2f;
			stackLabel.sortZ = 10f;
			stackLabel.MoveToFront();
			stackLabel.isVisible = true;
		}
		else if (stackLabel != null)
		{
			stackLabel.isVisible = false;
		}
	}

	/// <summary>
	/// A ship gun; gunString is the gun's key.
	/// </summary>
	public void setupAsGun(string gunString)
	{
		itemString = gunString;
		isEquip = true;
	}

	/// <summary>
	/// A crewman's gun; gunString is the gun's key.
	/// </summary>
	public void setupAsPLayerGun(string gunString)
	{
		itemString = gunString;
		isPlayerGun = true;
	}

	/// <summary>
	/// A ship station; stationString is the station's key.
	/// </summary>
	public void setupAsShipStation(string stationString)
	{
		itemString = stationString;
		isStation = true;
	}

	/// <summary>
	/// A one-time crew upgrade; upgradeString is the upgrade's key.
	/// </summary>
	public void setupAsUpgrade(string upgradeString)
	{
		itemString = upgradeString;
		isUpgrade = true;
	}

	/// <summary>
	/// A piece of armor; armorString is the armor's key. The slot is given by isHeadPeice,
	/// isChestPeice or isLeggings.
	/// </summary>
	public void setupAsArmor(string armorString)
	{
		itemString = armorString;
	}

	public string stringForItem()
	{
		return itemString;
	}

	public bool isaStation()
	{
		return isStation;
	}

	/// <summary>
	/// Ship equipment: a ship gun.
	/// </summary>
	public bool isEquipment()
	{
		return isEquip;
	}

	public bool getIsArmor()
	{
		return isHeadPeice || isChestPeice || isLeggings;
	}

	/// <summary>
	/// Items for the ship only: ship guns, stations and ship-only items.
	/// </summary>
	public bool isSpaceOnly()
	{
		return isEquip || isStation || isSpaceShipOnly;
	}

	public float getItemModifier()
	{
		return itemModifier;
	}

	public void alterItemModifier(float amount)
	{
		itemModifier = amount;
	}
}
