/*
 * Root HUD container layering the inventory panel (sortZ 10) over an effects layer (9) and the
 * main HUD (6). update runs with the player each call. It closes the inventory on a back-button
 * request, applies heals queued in the status menu, plays the heal effect once the inventory is
 * minimized, and updates the inventory and main HUD. Other methods read or clear request flags
 * held by the inventory and main HUD.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatHud : FContainer {

	public PlatInventory inventory;
	bool healAnim;
	HUDmain main;
	public PlatHud(List<int> guns)
	{
		PUtrade puTrade = new PUtrade();
		PUDialogue puDialogue = new PUDialogue();

		this.inventory = new PlatInventory(guns);
		AddChild(this.inventory);
		this.inventory.MoveToFront();
		// Needed so the sortZ values below set draw order.
		this.shouldSortByZ = true;
		this.inventory.sortZ = 10;

		SpecialFX fx = new SpecialFX();
		AddChild(fx);
		fx.sortZ = 9;

		main = new HUDmain();
		this.AddChild(main);
		main.sortZ = 6;
	}

	public bool clickingHud()
	{
		// An open inventory counts as clicking the HUD anywhere.
		if(!this.inventory.isMinimized || main.clickingMain()) {
			return true;
		} else {
			return false;
		}
	}

	public void InitialEquipmentCheck(crewPlayer player)
	{
		inventory.statusmenu.InitialEquipmentCheck(player);
	}

	public void setName(string str)
	{
		inventory.setName(str);
	}

	public void update(int dy, crewPlayer player)
	{
		if(BackButton.goToMain) {
			BackButton.goToMain = false;
			if(!inventory.isMinimized) {
				this.hideInventory();
			}
		}

		if(inventory.getHealAmount() > 0) {
			healAnim = true;
			player.setHealth(player.getHealth() + inventory.getHealAmount() );
			inventory.clearHeal();
		}

		// healAnim stays set, so the heal effect waits until the inventory is minimized.
		if(healAnim && this.inventory.isMinimized) {
			healAnim = false;
			FXObject fx = new FXObject();
			fx.callHealEffect();
			player.AddChild(fx);
			SpecialFX.runSpecialEffect(fx);
		}

		this.inventory.updateUIElement();
		this.inventory.update();
		this.inventory.updateDY(dy);
		main.update(player);
		main.updateDetails();



		if(PUtrade.pleaseGetShipsItems) {
			PUtrade.pleaseGetShipsItems = false;
		}

		if(PUtrade.active()) {

		}

	}

	public bool swappedEquipment()
	{
		return this.inventory.statusmenu.swappedEquip;
	}
	
	public void unswappedEquipment()
	{
		this.inventory.statusmenu.swappedEquip = false;
	}

	public void ReloadGun()
	{
	}

	public bool pleaseInv()
	{
		return this.main.pleaseInv;
	}

	public void clearplzINv()
	{
		main.pleaseInv = false;
	}

	public bool pleasePod()
	{
		return this.main.pleasePod;
	}

	public void clearPod()
	{
		main.pleasePod = false;
	}

	public bool inventoryIsActive()
	{
		if(this.inventory.isMinimized)
			return false;
		
		return true;
	}

	public void showInventory()
	{
		// Both showInventory and hideInventory call setMinOrMax; they differ only in the sound.
		this.inventory.setMinOrMax();
		FSoundManager.PlaySound("inventoryOpen", 0.2f);
	}

	public void hideInventory()
	{
		this.inventory.setMinOrMax();
		FSoundManager.PlaySound("inventoryClose", 0.2f);
	}
}
