/*
 * Sets up a two-handed goo gun with power 0, range 250 and 40 rounds, whose condition stops
 * movement.
 */
using Rewired;
using UnityEngine;

public class GooGun : PlayerGun
{
	public GooGun()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("googun"), 1);
		power = 0f;
		speed = 9f;
		cooldownOrig = 3f;
		isTwoHanded = true;
		sound = "googun";
		sounds = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 3; i++)
		{
			sounds.Add("googun_" + (i + 1));
		}
		range = 250f;
		ammoString = "goo";
		currentAmmo = 40f;
		maxAmmo = 40f;
		hasStatusCondition = true;
		// The condition template is cantMove for cooldown 20, placed at the bottom with the
		// googround sprite and the gooeffect sound.
		condition = new StatusCondition();
		condition.posIsBottom = true;
		condition.cantMove = true;
		condition.cooldown = 20f;
		condition.effectSound = "gooeffect";
		condition.effectSprite = "googround";
		condition.name = "ggfreeze";
		name = "goo gun";
		onSprite = "googunON";
		offSprite = "googunOFF";
		saveString = "gun_googun";
		statusSprite = "status_googun";
		accuracy = 0f;
	}
}
