/*
 * Sets up a two-handed bow that shoots "bulletarrow" at speed 14.5, with power 3, 12 arrows and a
 * 14 cooldown.
 */
using Rewired;
using UnityEngine;

public class GUNbow : PlayerGun
{
	public GUNbow()
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("archer"), 1);
		power = 3f;
		cooldownOrig = 14f;
		isTwoHanded = true;
		sound = "needlePistolShot";
		// fire picks one of weapon_needle_01 to 05 at random, so the single sound is not used
		// while this list exists.
		sounds = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 5; i++)
		{
			sounds.Add("weapon_needle_0" + (i + 1));
		}
		range = 100f;
		ammoString = "bulletarrow";
		currentAmmo = 12f;
		maxAmmo = 12f;
		speed = 14.5f;
		name = "Bow";
		offSprite = "spearOFF";
		onSprite = "spearON";
		saveString = "gun_bow";
		statusSprite = "status_archur";
		accuracy = 0f;
	}
}
