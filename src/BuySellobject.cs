using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of the trade screen's list: an item, a ship or a crewman for hire, with its name (and
/// stack size) on the left and its price on the right. Rows on the trader's side (isBuy) show what
/// it costs, rows on the player's side what it sells for. The row's x is its left edge and y its
/// middle, as PUtrade lays the list out. It turns lime under the pointer and yellow once clicked.
/// </summary>
public class BuySellobject : CRobject
{
	public bool isBuy;

	private CRInventoryItem item;
	private Ship ship;
	private Crewmen crewman;

	private bool showsPrice;
	private bool selected;
	private FLabel nameLabel;
	private FLabel priceLabel;
	private float rowWidth;
	private float rowHeight = 8f;

	public BuySellobject(CRInventoryItem i, bool showPrice, bool buying) : base()
	{
		item = i;
		setupRow(showPrice, buying);
	}

	public BuySellobject(Ship s, bool showPrice, bool buying) : base()
	{
		ship = s;
		setupRow(showPrice, buying);
	}

	public BuySellobject(Crewmen c, bool showPrice, bool buying) : base()
	{
		crewman = c;
		setupRow(showPrice, buying);
	}

	private void setupRow(bool showPrice, bool buying)
	{
		showsPrice = showPrice;
		isBuy = buying;

		nameLabel = new FLabel("emulogic", string.Empty);
		nameLabel.scale = 0.5f;
		nameLabel.alignment = FLabelAlignment.Left;
		AddChild(nameLabel);

		priceLabel = new FLabel("emulogic", string.Empty);
		priceLabel.scale = 0.5f;
		priceLabel.alignment = FLabelAlignment.Right;
		priceLabel.isVisible = showsPrice;
		AddChild(priceLabel);

		updateLabels();
	}

	public CRInventoryItem getItem()
	{
		return item;
	}

	public Ship getShip()
	{
		return ship;
	}

	public Crewmen getCrewman()
	{
		return crewman;
	}

	/// <summary>
	/// Puts a fresh copy in the row after the old one was bought.
	/// </summary>
	public void resetItem(CRInventoryItem i)
	{
		item = i;
		updateLabels();
	}

	public void resetShip(Ship s)
	{
		ship = s;
		updateLabels();
	}

	/// <summary>
	/// Call after the item's stack has changed.
	/// </summary>
	public void updateLabelWithNewStack()
	{
		updateLabels();
	}

	/// <summary>
	/// Price to buy one.
	/// </summary>
	public int cost()
	{
		if (item != null)
		{
			return item.cost;
		}
		if (ship != null)
		{
			return ship.cost;
		}
		if (crewman != null)
		{
			return crewman.cost;
		}
		return 0;
	}

	/// <summary>
	/// What amount of these fetch. An item sells for its sellCost plus wanted, the bonus a trader
	/// pays for an item it asks for; ships and crewmen have no sale price of their own and go for
	/// half their cost.
	/// </summary>
	public int getSellPrice(int amount, float wanted)
	{
		int each = 0;
		if (item != null)
		{
			each = item.sellCost + (int)wanted;
		}
		else if (ship != null)
		{
			each = ship.cost / 2;
		}
		else if (crewman != null)
		{
			each = crewman.cost / 2;
		}
		return each * amount;
	}

	/// <summary>
	/// Text for the details box when a row on the trader's side is picked.
	/// </summary>
	public List<string> Buydetails()
	{
		List<string> list = new List<string>();
		if (item != null)
		{
			list.Add(item.itemName);
			list.Add(item.detailString);
			list.Add("Price: $" + cost());
		}
		else if (ship != null)
		{
			list.Add(ship.shipName);
			list.Add(ship.description + " " + ship.statstring);
			list.Add("Price: $" + cost());
		}
		else if (crewman != null)
		{
			list.AddRange(crewman.details());
			list.Add("Hire: $" + cost());
		}
		return list;
	}

	/// <summary>
	/// Text for the details box when a row on the player's side is picked. demand is the overstock
	/// penalty in percent and wanted the in-demand bonus; the price is worked out as the sale pays
	/// it, the penalty floored off the price with the bonus.
	/// </summary>
	public List<string> details(float demand, float wanted)
	{
		List<string> list = new List<string>();
		int price = getSellPrice(1, wanted);
		if (demand > 0)
		{
			price -= (int)Mathf.Floor(price * (0.01f * (int)demand));
		}
		if (item != null)
		{
			list.Add(item.itemName);
			list.Add(item.detailString);
		}
		else if (ship != null)
		{
			list.Add(ship.shipName);
			list.Add(ship.description + " " + ship.statstring);
		}
		else if (crewman != null)
		{
			list.AddRange(crewman.details());
		}
		list.Add("Sells for: $" + price);
		return list;
	}

	/// <summary>
	/// The row's rectangle in its container's space: from its left edge as wide as the list
	/// column, and at least as wide as its text.
	/// </summary>
	public new Rect boundingBox()
	{
		return new Rect(x, y - rowHeight / 2f, rowWidth, rowHeight);
	}

	/// <summary>
	/// Called each frame for the rows on show: lime under the pointer, with the hover sound as it
	/// turns.
	/// </summary>
	public void CheckHover()
	{
		if (selected || !isVisible || container == null)
		{
			return;
		}
		if (boundingBox().Contains(container.GetLocalMousePosition()))
		{
			if (nameLabel.color != HexToColor(DBlime()))
			{
				CRSoundManager.playSoundEffect("hoveroption");
				setLabelColor(HexToColor(DBlime()));
			}
		}
		else if (nameLabel.color != Color.white)
		{
			setLabelColor(Color.white);
		}
	}

	public void clicked()
	{
		selected = true;
		setLabelColor(HexToColor(DByellow()));
	}

	public void clear()
	{
		selected = false;
		setLabelColor(Color.white);
	}

	private void setLabelColor(Color c)
	{
		nameLabel.color = c;
		priceLabel.color = c;
	}

	private void updateLabels()
	{
		string rowName = string.Empty;
		if (item != null)
		{
			rowName = item.itemName;
			if (item.numberInStack > 1)
			{
				rowName += " x" + item.numberInStack;
			}
		}
		else if (ship != null)
		{
			rowName = ship.shipName;
		}
		else if (crewman != null)
		{
			rowName = (crewman.firstName + " " + crewman.lastName).Trim();
		}
		nameLabel.text = rowName;

		if (isBuy)
		{
			priceLabel.text = "$" + cost();
		}
		else
		{
			priceLabel.text = "$" + getSellPrice(1, 0);
		}

		// The list column runs from the row's left edge to just short of the buy button, 80 points
		// narrower than the trade screen.
		float textWidth = nameLabel.textRect.width * nameLabel.scale + 10f;
		if (showsPrice)
		{
			textWidth += priceLabel.textRect.width * priceLabel.scale;
		}
		rowWidth = Mathf.Max(PUtrade.wwidth - 80f, textWidth);
		priceLabel.x = rowWidth;
	}
}
