/*
 * Configures the small EMP with no direct damage, an 80 charge time and an energy cost of 2, plus
 * an EMP condition with cooldown 40 and the fixed name emp1.
 */
using UnityEngine;

public class GUNempclassone : ShipGun
{
	public GUNempclassone()
	{
		FXObject xObject = new FXObject ();
		xObject.calleffectEMPExplode ();
		SetupShipGun ("emp", "Small EMP", 0f, 80f, 4f, 2, false, 0f, xObject, "emp");
		hasCondition = true;
		condition = new ShipConditions ();
		condition.isEMP = true;
		condition.cooldown = 40f;
		condition.imageString = "enemyEMPicon";
		condition.hoverInfo = "No power";
		condition.name = "emp1";
		this.bulletSpeed = 0.016f;
		this.gunString = "emp_one";
		this.inventoryString = "inventory_emp_one";
		this.onScreenString = "empa";
	}
}
