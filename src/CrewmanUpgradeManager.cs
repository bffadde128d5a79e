/*
 * Keeps the item upgrades fitted to one crewman and a cached summary of them. Each CrewmanUpgrade
 * subclass fills in its fields in its constructor. addUpgrade appends one upgrade and rescans the
 * whole list to rebuild the four flags and the summed HP boost, and the getters just return that
 * cache.
 */
using System.Collections.Generic;


/// <summary>
/// Works just like traits but is for items rather than traits
/// </summary>
public class CrewmanUpgrade:FNode
{
	public string name;
	public string description;
	public string saveString;
	public float modifier;
	public string inventoryString;
	public string spriteString;
	public bool isKrill;
	public bool isZapZat;
	public bool isShield;
	public bool isPsychic;
	public int hpBoost;
	public CRInfoObject sprite;
	public string hoverString = string.Empty;

	public CrewmanUpgrade()
	{

	}

}
public class CrewmanUpgradeManager:FNode
{
	bool hasShield = false;
	bool hasZapZat = false;
	float hpBoost = 0;
	bool hasKrill = false;
	bool hasPsychic = false;

	/// <summary>
	/// There is no duplicate check, so fitting upgrade_hp50 twice counts 50 twice.
	/// </summary>
	List<CrewmanUpgrade> traits = new  List<CrewmanUpgrade>();

	public List<CrewmanUpgrade> GetAllUpgrades()
	{
		return traits;
	}

	public bool IsPsychic()
	{
		return hasPsychic;
	}

	public bool HasShield()
	{
		return hasShield;
	}

	public bool HasZapZat()
	{
		return hasZapZat;
	}

	public bool HasKrill()
	{
		return hasKrill;
	}

	public void addUpgrade(CrewmanUpgrade t)
	{
		// These are cleared first because the loop rebuilds them from every fitted upgrade; adding
		// hp20 and then hp50 gives 70.
		hasShield = false;
		hpBoost = 0;
		hasZapZat = false;
		hasKrill = false;
		hasPsychic = false;
		traits.Add(t);
        foreach (CrewmanUpgrade upgrade in traits)
        {
            // Only positive boosts are summed into the float total.
            if (upgrade.hpBoost > 0)
            {
                   hpBoost += upgrade.hpBoost;
            }
            if (upgrade.isShield)
            {
                hasShield = true;
            }
            if (upgrade.isZapZat)
            {
                hasZapZat = true;
            }
            if (upgrade.isKrill)
            {
                hasKrill = true;
            }
            if (upgrade.isPsychic)
            {
                hasPsychic = true;
            }
        }
	}

	public float GetHpBoost()
	{
		return hpBoost;
	}
}
