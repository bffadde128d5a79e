/*
 * Builds a repair panel with two priced buttons and a DY meter beside it, and spends DY on repairs
 * when a button is clicked. showOptions shows the buttons and caches the ship's index and armor.
 * update then refreshes the meter and handles clicks. Each paid repair adds to repairedArmor,
 * which this class only accumulates.
 */
using UnityEngine;

public class SMrepairOptions : CRobject
{
	private FLabel repairTen;

	private FLabel repairAll;

	private CRobject repairTenBTN;

	private CRobject repairAllBTN;

	public float repairedArmor;

	private float currentArmor;

	private float maxArmor;

	private int dy;

	public FLabel dyLabel;

	private CRobject dymenu;

	/// <summary>
	/// 99 stands for no ship selected, and neither repair path does anything while it holds.
	/// </summary>
	public int currentIndex = 99;

	public SMrepairOptions()
	{
		setSprite("repairScreen");
		repairTen = new FLabel("emulogic", "Repair 10 armor - $80");
		repairTen.scale = 0.5f;
		repairTen.alignment = FLabelAlignment.Left;
		// Sets the label 7 units in from the sprite's left edge, since positions are measured from
		// the centre.
		repairTen.x = -(width / 2f) + 7f;
		repairTen.y = 16f;
		AddChild(repairTen);
		repairAll = new FLabel("emulogic", "Repair all armor - ");
		repairAll.scale = 0.5f;
		repairAll.alignment = FLabelAlignment.Left;
		repairAll.x = repairTen.x;
		repairAll.y = 1f;
		AddChild(repairAll);
		repairTenBTN = new CRobject();
		repairTenBTN.setSprite("repairscreenBTN");
		repairTenBTN.y = repairTen.y;
		repairTenBTN.x = width / 2f - repairTenBTN.width + 4f;
		AddChild(repairTenBTN);
		repairAllBTN = new CRobject();
		repairAllBTN.setSprite("repairscreenBTN");
		repairAllBTN.y = repairAll.y;
		repairAllBTN.x = repairTenBTN.x;
		AddChild(repairAllBTN);
		dymenu = new CRobject();
		dymenu.setSprite("handingDYmeter");
		// Places the meter's left edge 5 units right of the panel, with its top level with the
		// panel's top.
		float num = height / 2f;
		dymenu.y = num;
		dymenu.x = width / 2f + 5f + dymenu.width / 2f;
		dymenu.y -= dymenu.height / 2f;
		AddChild(dymenu);
		dyLabel = new FLabel("emulogic", "$" + dy + "dy");
		dyLabel.scale = 0.5f;
		dyLabel.alignment = FLabelAlignment.Right;
		dyLabel.x = dymenu.width / 2f - 5f;
		dyLabel.y -= 2f;
		dymenu.AddChild(dyLabel);
	}

	public void hideOptions()
	{
		repairTen.isVisible = false;
		repairAll.isVisible = false;
		repairAllBTN.isVisible = false;
		repairTenBTN.isVisible = false;
	}

	public void showOptions(Ship ship)
	{
		repairTen.isVisible = true;
		repairAll.isVisible = true;
		repairAllBTN.isVisible = true;
		repairTenBTN.isVisible = true;
		currentArmor = ship.armor;
		maxArmor = ship.armorOrig;
		// Price is five DY per missing point, rounded down. For example, armorOrig 100 and armor
		// 73.5 give 26.5 × 5 = 132.5, shown as $132.
		repairAll.text = "repair all armor - $" + (int)Mathf.Floor((ship.armorOrig - ship.armor) * 5f);
		currentIndex = ship.currentIndex;
	}

	public void update()
	{
		// Relabels only when the balance changes, so the text isn't rebuilt on every call.
		if (dy != StatsAndModiferManager.getDY())
		{
			dy = StatsAndModiferManager.getDY();
			dyLabel.text = "$" + dy + "dy";
		}
		// A click counts on release of the left button and is hit-tested in this panel's local
		// coordinates.
		if (!Input.GetMouseButtonUp(0))
		{
			return;
		}
		Vector2 localMousePosition = GetLocalMousePosition();
		if (repairTenBTN.isVisible)
		{
			if (repairTenBTN.boundingBox().Contains(localMousePosition))
			{
				// Armor is read live from ShipManager here. Ten points are credited for a flat $80
				// even when fewer are missing.
				if (currentIndex != 99 && ShipManager.getShipByIndex(currentIndex).armor < ShipManager.getShipByIndex(currentIndex).armorOrig)
				{
					if (StatsAndModiferManager.getDY() >= 80)
					{
						repairedArmor += 10f;
						StatsAndModiferManager.removeDY(80);
						TextFX follower = new TextFX("-$80", dyLabel.GetPosition(), HexToColor(DBred()));
						dymenu.AddChild(follower);
						SpecialFX.runTextEffect(follower);
						TextAlertManager.newShipScreenString("repaired 10 armor");
						CRSoundManager.playSoundEffect("repair");
					}
					else
					{
						TextAlertManager.newShipScreenString("not enough DY");
					}
				}
				// Any hit on this button ends the call, so the repair-all button is never tested
				// on the same click.
				return;
			}
		}
		if (!repairAllBTN.isVisible || !repairAllBTN.boundingBox().Contains(localMousePosition) || currentIndex == 99 || !(ShipManager.getShipByIndex(currentIndex).armor < ShipManager.getShipByIndex(currentIndex).armorOrig))
		{
			return;
		}
		// Uses the armor cached by showOptions rather than the live ship values checked just
		// above, so the price matches the panel text.
		int num = (int)Mathf.Floor((maxArmor - currentArmor) * 5f);
		if (StatsAndModiferManager.getDY() >= num)
		{
			// This adds the missing point count, not the price, to repairedArmor.
			repairedArmor += (maxArmor - currentArmor);
			StatsAndModiferManager.removeDY(num);
			TextFX follower2 = new TextFX("-$" + num, dyLabel.GetPosition(), HexToColor(DBred()));
			dymenu.AddChild(follower2);
			SpecialFX.runTextEffect(follower2);
			TextAlertManager.newShipScreenString("repaired " + (maxArmor - currentArmor) + " armor");
			CRSoundManager.playSoundEffect("repair");
		}
		else
		{
			TextAlertManager.newShipScreenString("not enough DY");
		}
	}
}
