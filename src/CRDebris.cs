/*
 * Spawns a random debris sprite that drifts outward from where it was placed and can carry an item
 * or money. The constructor picks the graphic before the drift vector because the vector subtracts
 * the sprite size. explodeFromCenter is then called each frame until finishedExplode is set.
 */
using System;
using UnityEngine;

public class CRDebris : CRinteractable
{
	float rx;
	float ry;
	public bool finishedExplode;
	string itemString;
	bool hasItem;
	bool hasMoney;
	int amountToGive;
	public int indexOfShip;
	public bool salvaged;
	public bool invulnerable;

	public CRDebris()
	{
		hoverInfo = "debris";
		instantHoverInfoPop = true;
		generateRandomGraphic();
		getExplodeVector();
	}
	
	private void generateRandomGraphic()
	{
		string ss = "debris";
		int r = UnityEngine.Random.Range(1,26);
		ss += r;
		setSprite(ss);
	}

	public string getItemString()
	{
		return itemString;
	}

	public bool hasInventoryItem()
	{
		return hasItem;
	}

	public bool HasMoney()
	{
		return hasMoney;
	}

	public int GetAmount()
	{
		return amountToGive;
	}

	public void setDebrisItem(string str,string hover)
	{

		// An empty item or hover text leaves the debris unchanged and without an item.
		if(str != string.Empty && hover != string.Empty)
		{
			hasItem = true;
			itemString = str;
			hoverInfo = hover;
		}
	}

	public void SetGiveMoney(int i)
	{
		amountToGive = i;
		hasMoney = true;
		// The hover text becomes the amount; for example, 25 shows as $25.
		hoverInfo = "$" + i;

	}

	private void getExplodeVector()
	{
		// Drift shrinks for larger sprites and has a floor: an rx of 5 or less becomes 10, and a
		// ry of 0 or less becomes 10. Each sign is then flipped on a roll of 6 to 9, four times in
		// ten.
		rx = 20 + UnityEngine.Random.Range(0,26) - width;
		ry = 10 + UnityEngine.Random.Range(0,9) - height;
		if(rx <= 5)
		{
			rx = 10;
		}
		if(ry <= 0)
		{
			ry = 10;
		}
		int cc = UnityEngine.Random.Range(0,10);
		int dd = UnityEngine.Random.Range(0,10);
		if(cc > 5)
		{
			rx = rx * -1;
		}
		if(dd > 5)
		{
			ry = ry * -1;
		}
	}

	public void explodeFromCenter()
	{
		if(!finishedExplode)
		{
			// Each step moves a 1/80 share of the remaining distance, so the drift slows toward
			// its end; rx = 40 starts at 0.5 per modspeed-scaled second.
			float xx = rx / 80.0f;
			float yy = ry / 80.0f;
			if(CombatManager.inCombat)
			{
				// In combat the debris is stopped 2 units inside the field's edges, and zeroing
				// the remaining distance on that axis ends its drift there.
				CRobject c = CombatManager.getAndAddField();
				if(x + xx > (c.width /2) - 2)
				{
					this.x = (c.width / 2) - 2;
					xx = 0;
					rx = 0;
				}
				if(y + yy > (c.height / 2) - 2)
				{
					this.y = (c.height / 2) - 2;
					yy = 0;
					ry = 0;
				}
				if(x + xx < (-(c.width / 2) + 2))
				{
					this.x = (-(c.width / 2) + 2);
					xx = 0;
					rx = 0;
				}
				if(y + yy < (-(c.height / 2) + 2))
				{
					this.y = (-(c.height / 2) + 2);
					yy = 0;
					ry = 0;
				}
			}
			x += xx * SettingsManager.modspeed * Time.deltaTime;
			y += yy * SettingsManager.modspeed * Time.deltaTime;
			rx -= xx * SettingsManager.modspeed * Time.deltaTime;
			ry -= yy * SettingsManager.modspeed * Time.deltaTime;
			// The remaining distance only shrinks toward zero, so each axis counts as done once
			// less than one unit is left in either direction.
			if(Mathf.Abs(rx) < 1f && Mathf.Abs(ry) < 1f)
			{
				finishedExplode = true;
			}
		}
	}
}
