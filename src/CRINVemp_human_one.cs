/*
 * Defines the small EMP generator item, equippable and stacking to four; its gun key "emp_one" and
 * save name match GUNempclassone's gunString and inventoryString.
 */
using UnityEngine;

public class CRINVemp_human_one : CRInventoryItem
{
	public CRINVemp_human_one ()
	{
		this.saveName = "inventory_emp_one";
		this.setupAsGun("emp_one");
		this.setSprite("emp1");
		this.hoverInfo = "emp";
		this.isEquip = true;
		this.maxStack = 4;
		this.detailString = "Low yield EMP. Disables enemy weapons " +
			"and engines for a very short time. Req. 2 energy";
		this.itemName = "Small EMP Generator";
		cost = 1800;
		this.sellCost = 450;
	}
}
