/*
 * Shows an equipment panel of weapon slots and tracks which slot's gun is active.
 * populateEquipmentSlot builds one PlatEquipmentSlot per type, stacks up to six in a column and
 * equips the first. After that, update watches for left-button releases, and equipWeapon switches
 * to any clicked slot. currentSlotIndex lets the next switch deequip the old slot, and
 * swappedWeapon is raised on each player-driven switch.
 */
using UnityEngine;
using System.Collections.Generic;

public class HudEquipment : CRobject
{
	/// <summary>
	/// Slots are kept in creation order; currentSlotIndex indexes into this list.
	/// </summary>
	public List<PlatEquipmentSlot> equipment;
	/// <summary>
	/// The list is cleared before each add, so after any equip it holds only the active gun.
	/// </summary>
	public List<PlayerGun> currentWeapon;
	public bool swappedWeapon;
	public int currentSlotIndex;
	public string imageString;
	
	public HudEquipment(): base()
	{
		this.equipment = new List<PlatEquipmentSlot>();
		
		this.setSprite("inventoryequipment");
		//set up the text
		this.currentWeapon = new List<PlayerGun>();
		
		FLabel temp = new FLabel("emulogic","equipment");
		temp.scale=.5f;
		temp.x=-width/2+42;
		temp.y= height/2-8;	
		this.AddChild (temp);
	}
	
	/// <summary>
	/// This equips without deequipping, since no slot is active yet, and it leaves imageString
	/// unchanged.
	/// </summary>
	private void equipFirstWeapoin(PlatEquipmentSlot slot)
	{
		this.currentWeapon.Clear();
		this.currentWeapon.Add(slot.slotsGun);
		slot.firstEquip();
		this.swappedWeapon = true;
		this.currentSlotIndex = this.equipment.IndexOf(slot);
		
	}
	
	public void equipWeapon(PlatEquipmentSlot slot)
	{
		// The slot at currentSlotIndex is deequipped first, even when the same slot is clicked
		// again.
		deequipWeapon();
		
		this.currentWeapon.Clear();
		this.currentWeapon.Add(slot.slotsGun);
		slot.equip();
		this.swappedWeapon = true;
		this.currentSlotIndex = this.equipment.IndexOf(slot);
		
		this.imageString=slot.imageString;
	}
	
	private void deequipWeapon()
	{
		PlatEquipmentSlot temp = this.equipment[this.currentSlotIndex];
		temp.deequip();
	}
	
	public void update()
	{
		if(Input.GetMouseButtonUp(0))
		{
			
			Vector2 temp = this.GetLocalMousePosition();
			checkSlotForClick(temp);
		}
	}
	
	/// <summary>
	/// Each slot whose clickBox holds the panel-local click gets equipped in turn, so with
	/// overlapping boxes the last one in the list stays active.
	/// </summary>
	private void checkSlotForClick(Vector2 v)
	{
		for(int i=0;i<this.equipment.Count;i++)
		{
			if(this.equipment[i].clickBox().Contains(v))
			{
				equipWeapon(this.equipment[i]);
			}
		}
	}
	
	/// <summary>
	/// Only the first six slots are positioned and added as children. At least one slot must exist,
	/// because the method ends by equipping equipment[0].
	/// </summary>
	public void populateEquipmentSlot(List<int> types)
	{
		for(int i=0;i<types.Count;i++)
		{
			PlatEquipmentSlot temp = new PlatEquipmentSlot();
			temp.setWeaponType(types[i]);
			this.equipment.Add(temp);
		}
		
		int count = this.equipment.Count;
		Vector2 lastAdded = new Vector2(0,0);
		
		if(count>0)
		{
			
			PlatEquipmentSlot s0 = this.equipment[0];
			// The first slot goes at the panel's top-left: the left edge plus half the chip width
			// and half the image width, and one and a half chip heights below the top.
			s0.x=-this.width/2+s0.chip.width/2+ s0.image.width/2-1;
			s0.y= this.height/2-s0.chip.height -s0.chip.height/2+1;
			this.AddChild(s0);
			
			lastAdded.x = s0.x;
			lastAdded.y = s0.y;
		}
		
		if(count>1)
		{
			// Each later slot keeps the x of the one above and drops by its chip height plus 3; if
			// every chip is 20 high, slot 2 sits 46 below slot 0.
			PlatEquipmentSlot s1 = this.equipment[1];
			s1.x=lastAdded.x;
			s1.y= lastAdded.y-s1.chip.height-3;
			this.AddChild(s1);
			
			lastAdded.x = s1.x;
			lastAdded.y = s1.y;
		}
		
		if(count>2)
		{
			PlatEquipmentSlot s2 = this.equipment[2];
			s2.x=lastAdded.x;
			s2.y= lastAdded.y-s2.chip.height-3;
			this.AddChild(s2);
			
			lastAdded.x = s2.x;
			lastAdded.y = s2.y;
		}
		
		if(count>3)
		{
			PlatEquipmentSlot s3 = this.equipment[3];
			s3.x=lastAdded.x;
			s3.y= lastAdded.y-s3.chip.height-3;
			this.AddChild(s3);
			
			lastAdded.x = s3.x;
			lastAdded.y = s3.y;
		}
		
		if(count>4)
		{
			PlatEquipmentSlot s4 = this.equipment[4];
			s4.x=lastAdded.x;
			s4.y= lastAdded.y-s4.chip.height-3;
			this.AddChild(s4);
			
			lastAdded.x = s4.x;
			lastAdded.y = s4.y;
		}
		
		if(count>5)
		{
			PlatEquipmentSlot s5 = this.equipment[5];
			s5.x=lastAdded.x;
			s5.y= lastAdded.y-s5.chip.height-3;
			this.AddChild(s5);
			
			lastAdded.x = s5.x;
		}
		
		this.equipFirstWeapoin(this.equipment[0]);
		// This is cleared so the initial equip is not reported as a swap; only equipWeapon leaves
		// it raised.
		this.swappedWeapon = false;
	}
	
}
